/*
 * Builds confirm and decline records for returning another person's tool and for tool
 * verification. Each method constructs the WcfEventLog directly from explicit ids rather than
 * device info, so no session or device id is set. A null eventTime becomes DateTime.UtcNow. The
 * destination and generic locations are optional nullable ids, and the work order string is stored
 * as passed.
 */
using System;
using ToolControlSystem;
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;

namespace ToolControlOperations.EventLog.Events.Device
{
    public static class ToolConfirmationLogBuilder
    {
        /// <summary>
        /// The acting employee goes into EmployeeId, and no AffectedEmployeeId is set.
        /// </summary>
        public static WcfEventLog ReturnOthersToolConfirmed(DateTime? eventTime, int locationSourceId
            , int employeeId, int toolId, int? locationDestId, int? locationGenericId, string workOrder)
        {
            return new WcfEventLog
            {
                Action = LogActions.ReturnOthersToolConfirmed,
                EventTime = eventTime ?? DateTime.UtcNow,
                LocationSourceID = locationSourceId,
                EmployeeId = employeeId,
                ToolId = toolId,
                LocationDestID = locationDestId,
                LocationGenericID = locationGenericId,
                WorkOrder = workOrder
            };
        }

        /// <summary>
        /// Mirrors ReturnOthersToolConfirmed field for field, with the declined action.
        /// </summary>
        public static WcfEventLog ReturnOthersToolDeclined(DateTime? eventTime, int locationSourceId
            , int employeeId, int toolId, int? locationDestId, int? locationGenericId, string workOrder)
        {
            return new WcfEventLog
            {
                Action = LogActions.ReturnOthersToolDeclined,
                EventTime = eventTime ?? DateTime.UtcNow,
                LocationSourceID = locationSourceId,
                EmployeeId = employeeId,
                ToolId = toolId,
                LocationDestID = locationDestId,
                LocationGenericID = locationGenericId,
                WorkOrder = workOrder
            };
        }


        /// <summary>
        /// This is the only builder here with a second employee, stored in AffectedEmployeeId;
        /// passing null leaves that field without a value. The parameter order differs from the
        /// return builders: secondEmployeeId sits between employeeId and toolId, so positional
        /// calls must follow that order.
        /// </summary>
        public static WcfEventLog ToolVerificationConfirmed(DateTime? eventTime
            , int locationSourceId, int employeeId, int? secondEmployeeId, int toolId
            , int? locationDestId, int? locationGenericId, string workOrder)
        {
            return new WcfEventLog
            {
                Action = LogActions.ToolVerificationConfirmed,
                EventTime = eventTime ?? DateTime.UtcNow,
                LocationSourceID = locationSourceId,
                EmployeeId = employeeId,
                AffectedEmployeeId = secondEmployeeId,
                ToolId = toolId,
                LocationDestID = locationDestId,
                LocationGenericID = locationGenericId,
                WorkOrder = workOrder
            };
        }

        /// <summary>
        /// Takes no second employee, so a declined verification records only the acting employee
        /// and does not set AffectedEmployeeId.
        /// </summary>
        public static WcfEventLog ToolVerificationDeclined(DateTime? eventTime, int locationSourceId
            , int employeeId, int toolId, int? locationDestId, int? locationGenericId, string workOrder)
        {
            return new WcfEventLog
            {
                Action = LogActions.ToolVerificationDeclined,
                EventTime = eventTime ?? DateTime.UtcNow,
                LocationSourceID = locationSourceId,
                EmployeeId = employeeId,
                ToolId = toolId,
                LocationDestID = locationDestId,
                LocationGenericID = locationGenericId,
                WorkOrder = workOrder
            };
        }

    }
}
