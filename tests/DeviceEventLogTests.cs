/*
 * Checks each static builder under EventLog/Events/Device; each one turns something a device does
 * into a WcfEventLog record. The covered events include unlocking, drawers, audits, power,
 * calibration, service access, tool confirmation, sync and training. Many builders read the device
 * location, acting employee and open session from an EventLogInfo, so LoggedIn builds that shared
 * state and InSession checks the session fields a record should copy from it. Other builders take
 * the same values as plain arguments. Record checks the four fields asserted for every record,
 * with defaults that match LoggedIn.
 */
using System;
using ToolControlOperations.EventLog.Events.Device;
using ToolControlSystem;
using ToolControlSystem.Enums;
using ToolControlSystem.LocalizedText;
using ToolControlSystem.Wcf;
using Xunit;

namespace Tests
{
    /// <summary>The builders in EventLog/Events/Device, one test per file.</summary>
    public class DeviceEventLogTests
    {
        /// <summary>
        /// One UTC time serves as the event time for every builder that takes one.
        /// </summary>
        private static readonly DateTime Time = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);

        /// <summary>A device with employee 7 logged in and a session open at location 30 (parent 31).</summary>
        private static EventLogInfo LoggedIn()
        {
            // DeviceLocationId 10 becomes each record's source and device ID, parent 11 becomes
            // its parent source, and employee 7 is the default acting employee.
            var info = new EventLogInfo { DeviceLocationId = 10, DeviceParentLocationId = 11, CurrentEmployeeId = 7 };
            // StartSession supplies destination 30 with parent 31, generic 32, work order WO-1,
            // and a session ID that the tests read back from info.
            info.StartSession(31, new WcfLocation { Id = 30 }, new WcfLocationGeneric { Id = 32 }, "WO-1");
            return info;
        }

        /// <summary>
        /// The defaults mirror LoggedIn (source 10, employee 7, no text), so each call passes only
        /// what differs.
        /// </summary>
        private static void Record(WcfEventLog e, LogActions action, int? source = 10, int? employee = 7, string data = null)
        {
            Assert.Equal(action, e.Action);
            Assert.Equal(source, e.LocationSourceID);
            Assert.Equal(employee, e.EmployeeId);
            Assert.Equal(data, e.Data);
        }

        /// <summary>
        /// Checks the fields copied from LoggedIn's session. EventTime is compared as well, so this
        /// suits only records built with Time.
        /// </summary>
        private static void InSession(WcfEventLog e, EventLogInfo info)
        {
            Assert.Equal(Time, e.EventTime);
            Assert.Equal(11, e.ParentSourceID);
            Assert.Equal(30, e.LocationDestID);
            Assert.Equal(31, e.ParentDestID);
            Assert.Equal(32, e.LocationGenericID);
            Assert.Equal("WO-1", e.WorkOrder);
            Assert.Equal(info.SessionID, e.SessionID);
            Assert.Equal(10, e.DeviceID);
        }

        [Fact]
        public void Access()
        {
            var info = LoggedIn();
            var started = AccessLogBuilder.UnlockedStarted(info, Time);
            Record(started, LogActions.UnlockedStartedLog);
            InSession(started, info);
            Record(AccessLogBuilder.UnlockedCompleted(info, Time), LogActions.UnlockedCompletedLog);
            // The spontaneous, lock, door and attendant builders take no time argument.
            Record(AccessLogBuilder.UnlockedStartedSpontaneous(info), LogActions.UnlockedStartedSpontaneousLog);
            Record(AccessLogBuilder.UnlockedCompletedSpontaneous(info), LogActions.UnlockedCompletedSpontaneousLog);
            Record(AccessLogBuilder.LockFailedLock(info), LogActions.LockFailedLockLog);
            Record(AccessLogBuilder.LockFailedUnlock(info), LogActions.LockFailedUnlockLog);
            Record(AccessLogBuilder.UnlockedCompletedAutoLogout(info), LogActions.UnlockedCompletedAutoLogoutLog);
            Record(AccessLogBuilder.DoorStarted(info), LogActions.DoorStartedLog);
            Record(AccessLogBuilder.DoorCompleted(info), LogActions.DoorCompletedLog);
            // Drawer builders take the drawer number before the info and store it in Drawer.
            Assert.Equal(3, AccessLogBuilder.DrawerOpen(3, info).Drawer);
            Assert.Equal(LogActions.DrawerCloseLog, AccessLogBuilder.DrawerClose(4, info).Action);
            Assert.Equal(5, AccessLogBuilder.DrawerFailedBadScan(5, info).Drawer);
            Assert.Equal(6, AccessLogBuilder.DrawerFailedIncompleteScan(Time, 6, info).Drawer);
            // Session builders take the affected employee as their second argument.
            Assert.Equal(40, AccessLogBuilder.SessionStarted(info, 40).AffectedEmployeeId);
            Assert.Equal(LogActions.SessionCompletedLog, AccessLogBuilder.SessionCompleted(info, 40).Action);
            Record(AccessLogBuilder.ToolCribAttendantLogin(info), LogActions.ToolCribAttendantLoginLog);
            Record(AccessLogBuilder.ToolCribAttendantLogout(info), LogActions.ToolCribAttendantLogoutLog);

            // No session belongs to an unauthorized user: the record carries the badge only.
            var refused = AccessLogBuilder.UnlockedFailedUnauthorizedUser(info, null, "BADGE-9", Time);
            // The employee comes from the null argument rather than from info's employee 7.
            Record(refused, LogActions.UnlockedFailedUnauthorizedUserLog, employee: null, data: "BADGE-9");
            Assert.Null(refused.SessionID);
            Assert.Null(refused.LocationDestID);
        }

        [Fact]
        public void Audit()
        {
            var info = LoggedIn();
            var audit = new WcfAuditType { Id = 5, Name = "Weekly" };
            Record(AuditLogBuilder.Started(info), LogActions.StartedLog);
            Record(AuditLogBuilder.Completed(info), LogActions.CompletedLog);
            Record(AuditLogBuilder.Failed(info, "camera"), LogActions.FailedLog, data: "camera");
            Assert.Equal(8, AuditLogBuilder.SecondUser(info, 8).AffectedEmployeeId);

            // Tool confirmations take their own source 20 and parent 21 in place of the device's
            // 10 and 11. They also take affected employee 9, destination 30 and 31, generic 32,
            // the work order, drawer 2 and the audit type. DeviceID still comes from info.
            var confirmed = AuditLogBuilder.ToolConfirmed(info, 100, 20, 21, 9, 30, 31, 32, "WO-1", 2, audit);
            // The text is the localized audit-type label, then ": " and the audit name. The audit
            // type's Id 5 becomes the data ID.
            Record(confirmed, LogActions.ToolConfirmed, source: 20, data: GUIStrings.AuditType + ": Weekly");
            Assert.Equal(new int?[] { 100, 21, 9, 30, 31, 32, 2, 5, 10 }, new[] { confirmed.ToolId, confirmed.ParentSourceID, confirmed.AffectedEmployeeId, confirmed.LocationDestID, confirmed.ParentDestID, confirmed.LocationGenericID, confirmed.Drawer, confirmed.DataIDIs, confirmed.DeviceID });
            Assert.Equal(EventLogDataTypes.AuditType, confirmed.DataType);
            Assert.Equal(info.SessionID, confirmed.SessionID);
            Assert.Equal(LogActions.ToolDeclined, AuditLogBuilder.ToolDeclined(info, 100, 20, 21, 9, 30, 31, 32, "WO-1", 2, audit).Action);

            // Drawer confirmations keep the device as the source and record drawer 3 with the same
            // audit text and data ID.
            var drawer = AuditLogBuilder.DrawerConfirmed(info, 3, audit, Time);
            Record(drawer, LogActions.DrawerConfirmed, data: GUIStrings.AuditType + ": Weekly");
            Assert.Equal(3, drawer.Drawer);
            Assert.Equal(5, drawer.DataIDIs);
            Assert.Equal(EventLogDataTypes.AuditType, drawer.DataType);
            Assert.Equal(LogActions.DrawerDeclined, AuditLogBuilder.DrawerDeclined(info, 3, audit).Action);
        }

        [Fact]
        public void Battery()
        {
            var info = LoggedIn();
            // Battery records carry the battery label as text.
            Record(BatteryLogBuilder.Ejected(Time, "B-1", info), LogActions.BatteryEjectedLog, data: "B-1");
            Record(BatteryLogBuilder.Inserted(Time, "B-2", info), LogActions.BatteryInsertedLog, data: "B-2");
        }

        [Fact]
        public void Calibration()
        {
            // Calibration builders take the device location (10) directly and name no employee.
            var started = CalibrationLogBuilder.Started(Time, 10, "full");
            Record(started, LogActions.CalibrationStartedLog, employee: null, data: "full");
            Assert.Equal(Time, started.EventTime);
            // Completed and Canceled are given null as their first argument and still record
            // source 10.
            Record(CalibrationLogBuilder.Completed(null, 10), LogActions.CalibrationCompletedLog, employee: null);
            Record(CalibrationLogBuilder.Canceled(null, 10), LogActions.CalibrationCanceledLog, employee: null);
        }

        [Fact]
        public void Configuration()
        {
            // Configuration builders take only the time and the device location.
            Record(ConfigurationLogBuilder.Started(Time, 10), LogActions.ConfigurationStartedLog, employee: null);
            Record(ConfigurationLogBuilder.Completed(Time, 10), LogActions.ConfigurationCompletedLog, employee: null);
            Record(ConfigurationLogBuilder.Canceled(Time, 10), LogActions.ConfigurationCanceledLog, employee: null);
        }

        [Fact]
        public void Power()
        {
            var info = LoggedIn();
            // The power-up record has no employee and no session, even though info has both.
            var started = PowerLogBuilder.Started(info, Time);
            Record(started, LogActions.PowerStartedLog, employee: null);
            Assert.Null(started.SessionID);
            // The later power builders take the employee (4) as an argument, and info's employee 7
            // is not used.
            Record(PowerLogBuilder.Completed(info, 4), LogActions.PowerCompletedLog, employee: 4);
            Record(PowerLogBuilder.CompletedWindowsSession(info, 4), LogActions.PowerCompletedWindowsSessionLog, employee: 4);
            Record(PowerLogBuilder.CompletedLowBattery(info, 4), LogActions.BatteryCompletedLowPowerLog, employee: 4);
            Record(PowerLogBuilder.FailedImproper(info, null), LogActions.PowerFailedImproperLog, employee: null);
            var emergency = PowerLogBuilder.FailedEmergencyBattery(info, 4, Time);
            Record(emergency, LogActions.BatteryFailedEmergencyStopLog, employee: 4);
            // The emergency stop keeps info's session.
            Assert.Equal(info.SessionID, emergency.SessionID);
        }

        [Fact]
        public void ServiceMenu()
        {
            // The arguments are time, source 10 and employee; a null employee is recorded as none.
            Record(ServiceMenuLogBuilder.Accessed(Time, 10, 7), LogActions.ServiceMenuAccessedLog);
            Record(ServiceMenuLogBuilder.FailedPassword(Time, 10, null), LogActions.ServiceMenuFailedPasswordLog, employee: null);
            Record(ServiceMenuLogBuilder.LockoutEnabled(Time, 10, 7), LogActions.ServiceMenuLockoutEnabled);
            Record(ServiceMenuLogBuilder.LockoutDisabled(Time, 10, 7), LogActions.ServiceMenuLockoutDisabled);
        }

        [Fact]
        public void ToolConfirmation()
        {
            // These builders take every field as an argument: time, source 10, employee 7, tool
            // 100, destination 30, generic 32 and the work order.
            var confirmed = ToolConfirmationLogBuilder.ReturnOthersToolConfirmed(Time, 10, 7, 100, 30, 32, "WO-1");
            Record(confirmed, LogActions.ReturnOthersToolConfirmed);
            Assert.Equal(new int?[] { 100, 30, 32 }, new[] { confirmed.ToolId, confirmed.LocationDestID, confirmed.LocationGenericID });
            Assert.Equal("WO-1", confirmed.WorkOrder);
            Record(ToolConfirmationLogBuilder.ReturnOthersToolDeclined(Time, 10, 7, 100, 30, 32, "WO-1"), LogActions.ReturnOthersToolDeclined);
            // Only the confirmed verification takes an affected employee (8), placed before the
            // tool ID.
            var verified = ToolConfirmationLogBuilder.ToolVerificationConfirmed(Time, 10, 7, 8, 100, 30, 32, "WO-1");
            Record(verified, LogActions.ToolVerificationConfirmed);
            Assert.Equal(8, verified.AffectedEmployeeId);
            Record(ToolConfirmationLogBuilder.ToolVerificationDeclined(Time, 10, 7, 100, 30, 32, "WO-1"), LogActions.ToolVerificationDeclined);
        }

        [Fact]
        public void ToolSync()
        {
            // Tag conflicts store the first tool (100) as ToolId, the second (101) as a Tools data
            // ID, and the tag as text.
            var conflict = ToolSyncLogBuilder.TagConflict(Time, 10, 7, 100, 101, "TAG-1");
            Record(conflict, LogActions.EventDeviceSyncToolTagConflict, data: "TAG-1");
            Assert.Equal(100, conflict.ToolId);
            Assert.Equal(101, conflict.DataIDIs);
            Assert.Equal(EventLogDataTypes.Tools, conflict.DataType);
            // The drawer variant takes the drawer number last and stores it in Drawer.
            Assert.Equal(2, ToolSyncLogBuilder.InventoryUpdatedDrawer(Time, 10, 7, 2).Drawer);
            Record(ToolSyncLogBuilder.InventoryUpdatedRFID(Time, 10, 7), LogActions.EventDeviceInventoryUpdatedRFID);
        }

        [Fact]
        public void Training()
        {
            // Drawer training records place drawer 2, destination 30 and generic 32, with the
            // training options as text. The completed, failed and new-tools variants carry no
            // text.
            var started = TrainingLogBuilder.DrawerStarted(Time, 10, 7, 2, 30, 32, "WO-1", "options");
            Record(started, LogActions.EventDeviceTrainingDrawerStarted, data: "options");
            Assert.Equal(new int?[] { 2, 30, 32 }, new[] { started.Drawer, started.LocationDestID, started.LocationGenericID });
            Record(TrainingLogBuilder.DrawerCompleted(Time, 10, 7, 2, 30, 32, "WO-1"), LogActions.EventDeviceTrainingDrawerCompleted);
            Record(TrainingLogBuilder.DrawerFailed(Time, 10, 7, 2, 30, 32, "WO-1"), LogActions.EventDeviceTrainingDrawerFailed);
            Record(TrainingLogBuilder.DrawerNewTools(Time, 10, 7, 2, 30, 32, "WO-1"), LogActions.EventDeviceTrainingDrawerNewTools);
            // Tool training takes the tool ID 100 where drawer training takes the drawer.
            var tool = TrainingLogBuilder.ToolStarted(Time, 10, 7, 100, 30, 32, "WO-1");
            Record(tool, LogActions.EventDeviceTrainingToolStarted);
            Assert.Equal(100, tool.ToolId);
            Record(TrainingLogBuilder.ToolCompleted(Time, 10, 7, 100, 30, 32, "WO-1"), LogActions.EventDeviceTrainingToolCompleted);
            Record(TrainingLogBuilder.ToolFailed(Time, 10, 7, 100, 30, 32, "WO-1"), LogActions.EventDeviceTrainingToolFailed);
        }
    }
}
