/*
 * Builds system-wide records that are not tied to a device: admin-applied employee lockouts,
 * general errors and custom sound file uploads. Each method constructs the WcfEventLog directly
 * and uses DateTime.UtcNow when eventTime is null. Each sets ParentSourceID to the
 * ROOT_LOCATION_ID constant and sets no DeviceID.
 */
using System;
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;

namespace ToolControlOperations.EventLog.Events
{
    public static class SystemLogBuilder
    {
        /// <summary>
        /// Records only the locked-out employee and sets no acting employee, whereas the disable
        /// builder below records both.
        /// </summary>
        public static WcfEventLog EmployeeLockoutAdminEnabled(DateTime? eventTime, int lockedoutEmployeeId)
        {
            return new WcfEventLog
            {
                Action = LogActions.EmployeeLockoutAdminEnabledLog,
                EventTime = eventTime ?? DateTime.UtcNow,
                AffectedEmployeeId = lockedoutEmployeeId,
                ParentSourceID = EventLog.ROOT_LOCATION_ID
            };
        }

        public static WcfEventLog EmployeeLockoutAdminDisabled(DateTime? eventTime, int employeeId, int lockedoutEmployeeId)
        {
            return new WcfEventLog
            {
                Action = LogActions.EmployeeLockoutAdminDisabledLog,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                AffectedEmployeeId = lockedoutEmployeeId,
                ParentSourceID = EventLog.ROOT_LOCATION_ID
            };
        }

        /// <summary>
        /// employeeId may be null, and the problem text goes into Data unchanged.
        /// </summary>
        public static WcfEventLog Error(DateTime? eventTime, int? employeeId, string problemText)
        {
            return new WcfEventLog
            {
                Action = LogActions.ErrorLog,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                Data = problemText,
                ParentSourceID = EventLog.ROOT_LOCATION_ID
            };
        }
        /// <summary>
        /// The uploader is recorded as EmployeeId and the file name goes into Data, under the root
        /// location.
        /// </summary>
        public static WcfEventLog CustomSoundFileUploaded(DateTime? eventTime, int employeeId, string fileName)
        {
            return new WcfEventLog
            {
                Action = LogActions.CustomSoundFileUploaded,
                EventTime = eventTime ?? DateTime.UtcNow,
                EmployeeId = employeeId,
                Data = fileName,
                ParentSourceID = EventLog.ROOT_LOCATION_ID
            };
        }
    }
}
