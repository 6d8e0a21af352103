/*
 * Builds WcfEventLog entries for the lifecycle of a location generic: creation, deactivation and
 * reactivation. The three static methods set identical fields apart from Action. Each attaches the
 * event to EventLog.ROOT_LOCATION_ID and identifies the generic through the LocationGenerics data
 * type and DataIDIs, with no Data text.
 */
using System;
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;

namespace ToolControlOperations.EventLog.DbChange
{
    public static class LocationGenericLogBuilder
    {
        public static WcfEventLog Added(DateTime? eventTime, int employeeId, int locationGenericId)
        {
            return new WcfEventLog
            {
                Action = LogActions.LocationGenericAdded,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ParentSourceID = EventLog.ROOT_LOCATION_ID,
                DataType = EventLogDataTypes.LocationGenerics,
                DataIDIs = locationGenericId,
            };
        }

        /// <summary>
        /// Deactivated and Reactivated take only ids, so the log records that the state changed but
        /// not the generic's name or other details. As elsewhere, a null eventTime becomes the
        /// current UTC time.
        /// </summary>
        public static WcfEventLog Deactivated(DateTime? eventTime, int employeeId, int locationGenericId)
        {
            return new WcfEventLog
            {
                Action = LogActions.LocationGenericDeactivated,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId, 
                ParentSourceID = EventLog.ROOT_LOCATION_ID,
                DataType = EventLogDataTypes.LocationGenerics,
                DataIDIs = locationGenericId
            };
        }

        public static WcfEventLog Reactivated(DateTime? eventTime, int employeeId, int locationGenericId)
        {
            return new WcfEventLog
            {
                Action = LogActions.LocationGenericReactivated,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId, 
                ParentSourceID = EventLog.ROOT_LOCATION_ID,
                DataType = EventLogDataTypes.LocationGenerics,
                DataIDIs = locationGenericId
            };
        }
    }
}
