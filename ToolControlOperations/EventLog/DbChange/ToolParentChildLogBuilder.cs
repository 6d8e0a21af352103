/*
 * Builds added and removed event-log records for a child tool attached to a parent tool. The
 * parent goes in ToolId and the child in DataIDIs, and DataType Tools marks DataIDIs as a tool id.
 * The location fields come from the tool's home location and that location's parent. An employeeId
 * of -1 becomes a null EmployeeId, as in the master-tool builder.
 */
using System;
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;

namespace ToolControlOperations.EventLog.DbChange
{
    public static class ToolParentChildLogBuilder
    {
        public static WcfEventLog Added( DateTime? eventTime, int employeeId, int parentId, int childId,
            int toolHomeLocationId, int toolHomeParentId )
        {
            return new WcfEventLog
            {
                Action = LogActions.DbChangeToolChildToolAdded,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId == -1 ? (int?)null : employeeId,
                LocationSourceID = toolHomeLocationId,
                ParentSourceID = toolHomeParentId,
                ToolId = parentId,
                DataType = EventLogDataTypes.Tools,
                DataIDIs = childId,
            };
        }

        public static WcfEventLog Removed( DateTime? eventTime, int employeeId, int parentId, int childId, 
            int toolHomeLocationId, int toolHomeParentId )
        {
            return new WcfEventLog
            {
                Action = LogActions.DbChangeToolChildToolRemoved,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId == -1 ? (int?)null : employeeId,
                LocationSourceID = toolHomeLocationId,
                ParentSourceID = toolHomeParentId,
                ToolId = parentId,
                DataType = EventLogDataTypes.Tools,
                DataIDIs = childId,
            };
        }
    }
}
