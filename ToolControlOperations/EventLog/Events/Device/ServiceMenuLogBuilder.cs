/*
 * Builds service-menu records: access, a failed password, and lockout being enabled or disabled.
 * Each method constructs the WcfEventLog directly from a source location and an employee id, with
 * no device info. Each uses DateTime.UtcNow when eventTime is null.
 */
using System;
using ToolControlSystem;
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;

namespace ToolControlOperations.EventLog.Events.Device
{
    public static class ServiceMenuLogBuilder
    {
        /// <summary>
        /// employeeId may be null, in which case the record has no acting employee.
        /// </summary>
        public static WcfEventLog Accessed(DateTime? eventTime, int locationSourceId, int? employeeId)
        {
            return new WcfEventLog
            {
                Action = LogActions.ServiceMenuAccessedLog,
                EventTime = eventTime ?? DateTime.UtcNow,
                LocationSourceID = locationSourceId,
                EmployeeId = employeeId
            };
        }

        /// <summary>
        /// Sets the same fields as Accessed; only the action differs.
        /// </summary>
        public static WcfEventLog FailedPassword(DateTime? eventTime, int locationSourceId
            , int? employeeId)
        {
            return new WcfEventLog
            {
                Action = LogActions.ServiceMenuFailedPasswordLog,
                EventTime = eventTime ?? DateTime.UtcNow,
                LocationSourceID = locationSourceId,
                EmployeeId = employeeId
            };
        }

        /// <summary>
        /// The enabled case accepts a null employee, while LockoutDisabled below takes a plain int,
        /// so a disable record always names an employee.
        /// </summary>
        public static WcfEventLog LockoutEnabled(DateTime? eventTime
            , int locationSourceId, int? employeeId)
        {
            return new WcfEventLog
            {
                Action = LogActions.ServiceMenuLockoutEnabled,
                EventTime = eventTime ?? DateTime.UtcNow,
                LocationSourceID = locationSourceId,
                EmployeeId = employeeId
            };
        }

        public static WcfEventLog LockoutDisabled(DateTime? eventTime
            , int locationSourceId, int employeeId)
        {
            return new WcfEventLog
            {
                Action = LogActions.ServiceMenuLockoutDisabled,
                EventTime = eventTime ?? DateTime.UtcNow,
                LocationSourceID = locationSourceId,
                EmployeeId = employeeId
            };
        }

    }
}
