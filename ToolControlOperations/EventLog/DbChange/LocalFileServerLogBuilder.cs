/*
 * Builds WcfEventLog entries for adding, deleting and editing a local file server in the global
 * configuration. Each of the four static methods sets the action, time, acting employee,
 * LocalFileServers data type and server id, and puts one text value in Data. Each also stamps
 * ParentSourceID with EventLog.ROOT_LOCATION_ID, so these events attach to the root location
 * rather than a specific one.
 */
using System;
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;

namespace ToolControlOperations.EventLog.DbChange
{
    public static class LocalFileServerLogBuilder
    {
        public static WcfEventLog Added(DateTime? eventTime, int employeeId, int localFileServerId, string localFileServerPath)
        {
            return new WcfEventLog
            {
                Action = LogActions.ConfigGlobalLocalFileServerAdded,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ParentSourceID = EventLog.ROOT_LOCATION_ID,
                DataType = EventLogDataTypes.LocalFileServers,
                DataIDIs = localFileServerId,
                Data = localFileServerPath
            };
        }

        /// <summary>
        /// Stores the path in Data just as Added does, so the deletion entry still names the path
        /// of the server being removed.
        /// </summary>
        public static WcfEventLog Deleted(DateTime? eventTime, int employeeId, int localFileServerId, string localFileServerPath)
        {
            return new WcfEventLog
            {
                Action = LogActions.ConfigGlobalLocalFileServerDeleted,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ParentSourceID = EventLog.ROOT_LOCATION_ID,
                DataType = EventLogDataTypes.LocalFileServers,
                DataIDIs = localFileServerId,
                Data = localFileServerPath,
            };
        }

        /// <summary>
        /// NotesChanged and PathChanged keep only the new value in Data. Neither takes the previous
        /// value, so the entry alone cannot show what was replaced, and a null new value is stored
        /// as null.
        /// </summary>
        public static WcfEventLog NotesChanged(DateTime? eventTime, int employeeId, int localFileServerId, string notesIs)
        {
            return new WcfEventLog
            {
                Action = LogActions.ConfigGlobalLocalFileServerNotesChanged,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ParentSourceID = EventLog.ROOT_LOCATION_ID,
                DataType = EventLogDataTypes.LocalFileServers,
                DataIDIs = localFileServerId,
                Data = notesIs
            };
        }

        public static WcfEventLog PathChanged(DateTime? eventTime, int employeeId, int localFileServerId, string localFileServerPathIs)
        {
            return new WcfEventLog
            {
                Action = LogActions.ConfigGlobalLocalFileServerPathChanged,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ParentSourceID = EventLog.ROOT_LOCATION_ID,
                DataType = EventLogDataTypes.LocalFileServers,
                DataIDIs = localFileServerId,
                Data = localFileServerPathIs
            };
        }
    }
}
