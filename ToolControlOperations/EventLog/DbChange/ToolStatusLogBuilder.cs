/*
 * Creates audit entries for a status added to or removed from a tool, with the status type id in
 * DataIDIs under the StatusTypes data type. Both methods follow the same steps. A negative
 * acting-employee id is first turned into null. Then optional context from EventLogInfo fills the
 * work order, the generic and work locations, the session and the device.
 */
using System;

using ToolControlSystem;
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;

namespace ToolControlOperations.EventLog.DbChange
{
    public class ToolStatusLogBuilder
    {
        /// <summary>
        /// statusEmployeeId goes to AffectedEmployeeId unchanged, without the negative check that
        /// employeeId gets. If eventTime is omitted, the current UTC time is used.
        /// </summary>
        public static WcfEventLog Added(int? employeeId, int? statusEmployeeId, int toolId, int locationHomeId, int locationHomeParentId, int statusTypeId, EventLogInfo eventLogInfo = null, DateTime? eventTime = null)
        {
            // This is a lifted comparison on int?: null < 0 is false, so null stays null, while -1
            // or any other negative id is stored as no employee.
            if (employeeId < 0)
            {
                employeeId = null;
            }

            // Every EventLogInfo member is read through ?., so passing no eventLogInfo, or one
            // without LocationGeneric or WorkLocation, leaves the matching fields null instead of
            // throwing.
            return new WcfEventLog
            {
                Action = LogActions.ToolStatusAdded,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                AffectedEmployeeId = statusEmployeeId,
                ToolId = toolId,
                LocationSourceID = locationHomeId,
                ParentSourceID = locationHomeParentId,
                WorkOrder = eventLogInfo?.WorkOrder,
                LocationGenericID = eventLogInfo?.LocationGeneric?.Id,
                LocationDestID = eventLogInfo?.WorkLocation?.Id,
                ParentDestID = eventLogInfo?.WorkLocationParentId,
                SessionID = eventLogInfo?.SessionID,
                DeviceID = eventLogInfo?.DeviceLocationId,
                DataType = EventLogDataTypes.StatusTypes,
                DataIDIs = statusTypeId
            };
        }

        /// <summary>
        /// Same as Added apart from the ToolStatusDeleted action, including the rule that turns a
        /// negative employee id into null.
        /// </summary>
        public static WcfEventLog Deleted(int? employeeId, int? statusEmployeeId, int toolId, int locationHomeId, int locationHomeParentId, int statusTypeId, EventLogInfo eventLogInfo = null, DateTime? eventTime = null)
        {
            if (employeeId < 0)
            {
                employeeId = null;
            }

            return new WcfEventLog
            {
                Action = LogActions.ToolStatusDeleted,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                AffectedEmployeeId = statusEmployeeId,
                ToolId = toolId,
                LocationSourceID = locationHomeId,
                ParentSourceID = locationHomeParentId,
                WorkOrder = eventLogInfo?.WorkOrder,
                LocationGenericID = eventLogInfo?.LocationGeneric?.Id,
                LocationDestID = eventLogInfo?.WorkLocation?.Id,
                ParentDestID = eventLogInfo?.WorkLocationParentId,
                SessionID = eventLogInfo?.SessionID,
                DeviceID = eventLogInfo?.DeviceLocationId,
                DataType = EventLogDataTypes.StatusTypes,
                DataIDIs = statusTypeId
            };
        }
    }
}
