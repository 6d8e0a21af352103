/*
 * Builds WcfEventLog records for tool status signal actions and recognises them again by their
 * action. Each builder stamps the given time or, when it is null, the current UTC time. The admin
 * set and clear builders also record the employee, the tool and the status type ID under the
 * StatusTypes data type.
 */
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;
using System;

namespace ToolControlOperations.EventLog.Signals
{
    public static class SignalsLogBuilder
    {
        /// <summary>
        /// True exactly for the three actions the builders below produce. Set and clear are told
        /// apart only by Action, because their other fields are filled in the same way.
        /// </summary>
        public static bool IsSignal(WcfEventLog eventLog)
        {
            // can't use SignalToManager.IsSignal because of reference cycle with SignalService.
            return (eventLog.Action == LogActions.ToolStatusSync || eventLog.Action == LogActions.ToolStatusAdminUpdateSet) || (eventLog.Action == LogActions.ToolStatusAdminUpdateClear);
        }

        public static WcfEventLog ToolStatusSync(DateTime? eventTime)
        {
            return new WcfEventLog
            {
                Action = LogActions.ToolStatusSync,
                EventTime = eventTime ?? DateTime.UtcNow
            };
        }

        public static WcfEventLog ToolStatusAdminUpdateSet(DateTime? eventTime, int employeeId, int toolId, int statusTypeId)
        {
            return new WcfEventLog
            {
                Action = LogActions.ToolStatusAdminUpdateSet,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ToolId = toolId,
                DataType = EventLogDataTypes.StatusTypes,
                DataIDIs = statusTypeId
            };
        }

        public static WcfEventLog ToolStatusAdminUpdateClear(DateTime? eventTime, int employeeId, int toolId, int statusTypeId)
        {
            return new WcfEventLog
            {
                Action = LogActions.ToolStatusAdminUpdateClear,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                ToolId = toolId,
                DataType = EventLogDataTypes.StatusTypes,
                DataIDIs = statusTypeId
            };
        }
    }
}
