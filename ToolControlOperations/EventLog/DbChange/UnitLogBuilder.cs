/*
 * Builds audit entries for a unit being added or deleted. The unit is identified by DataIDIs under
 * the Units data type, and the entry is filed at EventLog.ROOT_LOCATION_ID.
 */
using System;

using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;

namespace ToolControlOperations.EventLog.DbChange
{
    public static class UnitLogBuilder
    {
        /// <summary>
        /// Data is built from the language and the unit name, with the language passed first as the
        /// label. No ToolId or LocationSourceID is assigned.
        /// </summary>
        public static WcfEventLog Added(DateTime? eventTime, int employeeId, int unitId, string language, string unitName)
        {
            return new WcfEventLog
            {
                Action = LogActions.UnitAdded,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                DataType = EventLogDataTypes.Units,
                DataIDIs = unitId,
                ParentSourceID = EventLog.ROOT_LOCATION_ID,
                Data = EventLog.FormatDataFieldForNameWithLabel(language, unitName)
            };
        }

        /// <summary>
        /// Writes the same fields as Added under UnitDeleted, so the removed unit's name and
        /// language stay readable in Data.
        /// </summary>
        public static WcfEventLog Deleted(DateTime? eventTime, int employeeId, int unitId, string language, string unitName)
        {
            return new WcfEventLog
            {
                Action = LogActions.UnitDeleted,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                DataType = EventLogDataTypes.Units,
                DataIDIs = unitId,
                ParentSourceID = EventLog.ROOT_LOCATION_ID,
                Data = EventLog.FormatDataFieldForNameWithLabel(language, unitName)
            };
        }
    }
}
