/*
 * Builds WcfEventLog records for access events on a device: unlocking, spontaneous unlocks, lock
 * failures, door and drawer activity, sessions, and tool-crib attendant login and logout. Each
 * method hands a fixed LogActions value and the optional event time to an EventLogInfo helper. It
 * then sets at most one extra field on the returned record. Most methods use CreateEventLogDevice,
 * but the unauthorized-user unlock uses CreateEventLogDeviceLoggedOut. The methods keep no state,
 * so they can be called in any order.
 */
using System;
using ToolControlSystem;
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;

namespace ToolControlOperations.EventLog.Events.Device
{
    public static class AccessLogBuilder
    {
        public static WcfEventLog UnlockedStarted(EventLogInfo deviceInfo, DateTime? eventTime = null)
        {
            return deviceInfo.CreateEventLogDevice(LogActions.UnlockedStartedLog, eventTime);
        }

        public static WcfEventLog UnlockedCompleted(EventLogInfo deviceInfo, DateTime? eventTime = null)
        {
            return deviceInfo.CreateEventLogDevice(LogActions.UnlockedCompletedLog, eventTime);
        }

        /// <summary>
        /// Uses the logged-out helper and passes the badge through it as the extra argument. The
        /// employee id is assigned afterwards and may be null, which is stored as given.
        /// </summary>
        public static WcfEventLog UnlockedFailedUnauthorizedUser(EventLogInfo deviceInfo, int? employeeId, string badge, DateTime? eventTime = null)
        {
            var e = deviceInfo.CreateEventLogDeviceLoggedOut(LogActions.UnlockedFailedUnauthorizedUserLog, eventTime, badge);
            e.EmployeeId = employeeId;

            return e;
        }

        public static WcfEventLog UnlockedStartedSpontaneous(EventLogInfo deviceInfo, DateTime? eventTime = null)
        {
            return deviceInfo.CreateEventLogDevice(LogActions.UnlockedStartedSpontaneousLog, eventTime);
        }

        public static WcfEventLog UnlockedCompletedSpontaneous(EventLogInfo deviceInfo, DateTime? eventTime = null)
        {
            return deviceInfo.CreateEventLogDevice(LogActions.UnlockedCompletedSpontaneousLog, eventTime);
        }

        /// <summary>
        /// LockFailedLock and LockFailedUnlock differ only in the LogActions value they record.
        /// </summary>
        public static WcfEventLog LockFailedLock(EventLogInfo deviceInfo, DateTime? eventTime = null)
        {
            return deviceInfo.CreateEventLogDevice(LogActions.LockFailedLockLog, eventTime);
        }

        public static WcfEventLog LockFailedUnlock(EventLogInfo deviceInfo, DateTime? eventTime = null)
        {
            return deviceInfo.CreateEventLogDevice(LogActions.LockFailedUnlockLog, eventTime);
        }

        public static WcfEventLog UnlockedCompletedAutoLogout(EventLogInfo deviceInfo, DateTime? eventTime = null)
        {
            return deviceInfo.CreateEventLogDevice(LogActions.UnlockedCompletedAutoLogoutLog, eventTime);
        }

        public static WcfEventLog DoorStarted(EventLogInfo deviceInfo, DateTime? eventTime = null)
        {
            return deviceInfo.CreateEventLogDevice(LogActions.DoorStartedLog, eventTime);
        }

        public static WcfEventLog DoorCompleted(EventLogInfo deviceInfo, DateTime? eventTime = null)
        {
            return deviceInfo.CreateEventLogDevice(LogActions.DoorCompletedLog, eventTime);
        }

        /// <summary>
        /// The drawer number is written after the helper returns, so it replaces any Drawer value
        /// the helper may have set. DrawerClose and DrawerFailedBadScan follow the same pattern.
        /// </summary>
        public static WcfEventLog DrawerOpen(int drawer, EventLogInfo deviceInfo, DateTime? eventTime = null)
        {
            var e = deviceInfo.CreateEventLogDevice(LogActions.DrawerOpenLog, eventTime);
            e.Drawer = drawer;

            return e;
        }

        public static WcfEventLog DrawerClose(int drawer, EventLogInfo deviceInfo, DateTime? eventTime = null)
        {
            var e = deviceInfo.CreateEventLogDevice(LogActions.DrawerCloseLog, eventTime);
            e.Drawer = drawer;

            return e;
        }

        public static WcfEventLog DrawerFailedBadScan(int drawer, EventLogInfo deviceInfo, DateTime? eventTime = null)
        {
            var e = deviceInfo.CreateEventLogDevice(LogActions.DrawerFailedBadScanLog, eventTime);
            e.Drawer = drawer;

            return e;
        }

        /// <summary>
        /// Unlike the other drawer builders, eventTime comes first and has no default, so callers
        /// must pass it explicitly, even when it is null.
        /// </summary>
        public static WcfEventLog DrawerFailedIncompleteScan(DateTime? eventTime, int drawer, EventLogInfo deviceInfo)
        {
            var e = deviceInfo.CreateEventLogDevice(LogActions.DrawerFailedIncompleteScanLog, eventTime);
            e.Drawer = drawer;

            return e;
        }

        /// <summary>
        /// The employee goes into AffectedEmployeeId, not EmployeeId, so EmployeeId keeps whatever
        /// the helper set. SessionStarted below does the same.
        /// </summary>
        public static WcfEventLog SessionCompleted(EventLogInfo deviceInfo, int employeeId, DateTime? eventTime = null)
        {
            var e = deviceInfo.CreateEventLogDevice(LogActions.SessionCompletedLog, eventTime);
            e.AffectedEmployeeId = employeeId;

            return e;
        }

        public static WcfEventLog SessionStarted(EventLogInfo deviceInfo, int employeeId, DateTime? eventTime = null)
        {
            var e = deviceInfo.CreateEventLogDevice(LogActions.SessionStartedLog, eventTime);
            e.AffectedEmployeeId = employeeId;

            return e;
        }

        /// <summary>
        /// Reads CurrentEmployeeId.Value, so the device info must have a current employee. If it is
        /// null, Nullable.Value throws InvalidOperationException and no record is built.
        /// </summary>
        public static WcfEventLog ToolCribAttendantLogin(EventLogInfo deviceInfo, DateTime? eventTime = null)
        {
            var e = deviceInfo.CreateEventLogDevice(LogActions.ToolCribAttendantLoginLog, eventTime);
            e.EmployeeId = deviceInfo.CurrentEmployeeId.Value;

            return e;
        }

        /// <summary>
        /// Has the same precondition as the login builder: CurrentEmployeeId must hold a value
        /// before the logout record is created.
        /// </summary>
        public static WcfEventLog ToolCribAttendantLogout(EventLogInfo deviceInfo, DateTime? eventTime = null)
        {
            var e = deviceInfo.CreateEventLogDevice(LogActions.ToolCribAttendantLogoutLog, eventTime);
            e.EmployeeId = deviceInfo.CurrentEmployeeId.Value;

            return e;
        }


    }
}
