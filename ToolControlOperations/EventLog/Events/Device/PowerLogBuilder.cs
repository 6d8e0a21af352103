/*
 * Builds power records for a device: startup, normal and Windows-session shutdown, low-battery
 * completion, emergency battery stop and improper shutdown. All except the emergency builder go
 * through CreateEventLogDeviceLoggedOut. Every method except Started then overwrites EmployeeId
 * with the nullable id the caller passes.
 */
using System;
using ToolControlSystem;
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;

namespace ToolControlOperations.EventLog.Events.Device
{
    public static class PowerLogBuilder
    {
        public static WcfEventLog Started(EventLogInfo deviceInfo, DateTime? eventTime = null)
        {
            return deviceInfo.CreateEventLogDeviceLoggedOut(LogActions.PowerStartedLog, eventTime);
        }

        /// <summary>
        /// The employee id is assigned after the helper returns, so a null argument replaces any
        /// EmployeeId the helper filled in.
        /// </summary>
        public static WcfEventLog Completed(EventLogInfo deviceInfo, int? employeeId, DateTime ? eventTime = null)
        {
            var e = deviceInfo.CreateEventLogDeviceLoggedOut(LogActions.PowerCompletedLog, eventTime);
            e.EmployeeId = employeeId;

            return e;
        }

        public static WcfEventLog CompletedWindowsSession(EventLogInfo deviceInfo, int? employeeId, DateTime? eventTime = null)
        {
            var e = deviceInfo.CreateEventLogDeviceLoggedOut(LogActions.PowerCompletedWindowsSessionLog, eventTime);
            e.EmployeeId = employeeId;

            return e;
        }

        public static WcfEventLog CompletedLowBattery(EventLogInfo deviceInfo, int? employeeId, DateTime? eventTime = null)
        {
            var e = deviceInfo.CreateEventLogDeviceLoggedOut(LogActions.BatteryCompletedLowPowerLog, eventTime);
            e.EmployeeId = employeeId;

            return e;
        }
        /// <summary>
        /// This is the one power builder that uses CreateEventLogDevice rather than the logged-out
        /// helper. It still replaces EmployeeId with the argument.
        /// </summary>
        public static WcfEventLog FailedEmergencyBattery(EventLogInfo deviceInfo, int? employeeId, DateTime? eventTime = null)
        {
            var e = deviceInfo.CreateEventLogDevice(LogActions.BatteryFailedEmergencyStopLog, eventTime);
            e.EmployeeId = employeeId;

            return e;
        }

        public static WcfEventLog FailedImproper(EventLogInfo deviceInfo, int? employeeId, DateTime? eventTime = null)
        {
            var e = deviceInfo.CreateEventLogDeviceLoggedOut(LogActions.PowerFailedImproperLog, eventTime);
            e.EmployeeId = employeeId;

            return e;
        }

    }
}
