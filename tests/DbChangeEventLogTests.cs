/*
 * Checks each static builder under EventLog/DbChange; each one turns a database change into a
 * WcfEventLog record. The tests pin down which LogActions value a record gets, which acting
 * employee, data type and data ID it carries, and which location, tool, session or device field
 * each argument lands in. Text payloads follow a few shapes traced below, mostly "old -> new
 * (label)". Where the builders are given −1 as the employee, the record has no employee.
 */
using System;
using ToolControlOperations.EventLog.DbChange;
using ToolControlSystem;
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;
using Xunit;

namespace Tests
{
    /// <summary>The builders in EventLog/DbChange, one test per file.</summary>
    public class DbChangeEventLogTests
    {
        /// <summary>
        /// One UTC time serves as every event time. Date text is expected in the same format
        /// strings the builders use, so the expected strings hold in any culture.
        /// </summary>
        private static readonly DateTime Time = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);

        /// <summary>
        /// Checks the five fields that every builder here sets; other fields are asserted in the
        /// test for each builder that fills them.
        /// </summary>
        private static void Record(WcfEventLog e, LogActions action, int? employee, EventLogDataTypes dataType, int? dataIs, string data)
        {
            Assert.Equal(action, e.Action);
            Assert.Equal(employee, e.EmployeeId);
            Assert.Equal(dataType, e.DataType);
            Assert.Equal(dataIs, e.DataIDIs);
            Assert.Equal(data, e.Data);
        }

        [Fact]
        public void AuditType()
        {
            var added = AuditTypeLogBuilder.Added(Time, 7, 5, "Weekly");
            Record(added, LogActions.DbChangeAuditTypeAdded, 7, EventLogDataTypes.AuditType, 5, "Weekly");
            // None of the arguments is 1, so the builder supplies ParentSourceID 1 itself.
            Assert.Equal(1, added.ParentSourceID);
            Assert.Equal(Time, added.EventTime);
            Record(AuditTypeLogBuilder.Deleted(Time, 7, 5, "Weekly"), LogActions.DbChangeAuditTypeDeleted, 7, EventLogDataTypes.AuditType, 5, "Weekly");
            // Custom text reads "new (name(language))": Hebdo, Weekly and fr give "Hebdo
            // (Weekly(fr))".
            Record(AuditTypeLogBuilder.CustomTextChanged(Time, 7, 5, "Weekly", "fr", "Hebdo"), LogActions.DbChangeAuditTypeCustomTextChanged, 7, EventLogDataTypes.AuditType, 5, "Hebdo (Weekly(fr))");
            Record(AuditTypeLogBuilder.NameChanged(Time, 7, 5, "Name", "Weekly", "Daily"), LogActions.DbChangeAuditTypeNameChanged, 7, EventLogDataTypes.AuditType, 5, "Weekly -> Daily (Name)");
            // A null old value prints as nothing. The flags value prints the way .NET joins flag
            // names, giving " -> Issued, Statused (Daily)".
            Record(AuditTypeLogBuilder.ToolTypeChanged(Time, 7, 5, "Daily", null, AuditToolTypes.Issued | AuditToolTypes.Statused), LogActions.DbChangeAuditTypeToolTypeChanged, 7, EventLogDataTypes.AuditType, 5, " -> Issued, Statused (Daily)");
            Record(AuditTypeLogBuilder.ConfirmationTypeChanged(Time, 7, 5, "Daily", AuditConfirmationTypes.Tool, AuditConfirmationTypes.Drawer), LogActions.DbChangeAuditTypeConfirmationTypeChanged, 7, EventLogDataTypes.AuditType, 5, "Tool -> Drawer (Daily)");
            // Only the new flag is passed and the old text is its negation, so true yields "False
            // -> True".
            Record(AuditTypeLogBuilder.DualAuditChanged(Time, 7, 5, "Daily", true), LogActions.DbChangeAuditTypeDualAuditChanged, 7, EventLogDataTypes.AuditType, 5, "False -> True (Daily)");
        }

        [Fact]
        public void Badge()
        {
            // Badge records name both the acting employee (7) and the affected one (8, with
            // ParentAffEmpID 20), but have no data type or data ID.
            var added = BadgeLogBuilder.Added(Time, 7, 8, 20, "B-1");
            Record(added, LogActions.DbChangeAffectedPersonnelBadgeAdded, 7, EventLogDataTypes.Empty, null, "B-1");
            Assert.Equal(8, added.AffectedEmployeeId);
            Assert.Equal(20, added.ParentAffEmpID);
            Record(BadgeLogBuilder.Deleted(Time, 7, 8, 20, "B-1"), LogActions.DbChangeAffectedPersonnelBadgeDeleted, 7, EventLogDataTypes.Empty, null, "B-1");
            var end = new DateTime(2024, 6, 1, 12, 0, 0);
            // Temporary badges append the end time in "g" format, tagged as UTC.
            Record(BadgeLogBuilder.TemporaryAdded(Time, 7, 8, 20, "T-1", end), LogActions.DbChangeAffectedPersonnelTemporaryBadgeAdded, 7, EventLogDataTypes.Empty, null, $"T-1 ({end:g} (UTC))");
            Record(BadgeLogBuilder.TemporaryDeleted(Time, 7, 8, 20, "T-1"), LogActions.DbChangeAffectedPersonnelTemporaryBadgeDeleted, 7, EventLogDataTypes.Empty, null, "T-1");
            Record(BadgeLogBuilder.TemporaryAccessTimeChanged(Time, 7, 8, 20, end, end.AddDays(1)), LogActions.DbChangeAffectedPersonnelTemporaryAccessTimeChanged, 7, EventLogDataTypes.Empty, null, $"{end:g} -> {end.AddDays(1):g}");
        }

        [Fact]
        public void Battery()
        {
            // A null employee stays null. The last two arguments become location source 10 and
            // parent source 11.
            var added = BatteryLogBuilder.Added(Time, null, "B-1", 10, 11);
            Record(added, LogActions.DbChangeBatteryAdded, null, EventLogDataTypes.Empty, null, "B-1");
            Assert.Equal(10, added.LocationSourceID);
            Assert.Equal(11, added.ParentSourceID);
            Record(BatteryLogBuilder.Deleted(Time, 7, "B-1", 10, 11), LogActions.DbChangeBatteryDeleted, 7, EventLogDataTypes.Empty, null, "B-1");
        }

        [Fact]
        public void EmailSupport()
        {
            // Error reports take only the message: no time, employee or IDs are passed.
            Record(EmailSupportLogBuilder.ReportError("disk full"), LogActions.DbChangeIssue, null, EventLogDataTypes.Empty, null, "disk full");
        }

        [Fact]
        public void IssuedTool()
        {
            var tool = new WcfIssuedTool { Id = 50, ToolId = 100, EmployeeId = 8, LocationId = 30, GenericId = 32, WorkOrder = "WO-2", Quantity = 5, IssuedTime = Time };
            // After the tool, the arguments are location source 10, parent source 11, parent
            // destination 31 and the removed employee 9. Tool 100, destination 30 and generic 32
            // are read from the tool itself.
            var removed = IssuedToolLogBuilder.EmployeeRemoved(Time, 7, tool, 10, 11, 31, 9);
            Record(removed, LogActions.LocationIssuedToolRemovedEmployee, 7, EventLogDataTypes.IssuedTools, 50, null);
            Assert.Equal(new int?[] { 9, 100, 11, 10, 31, 30, 32 }, new[] { removed.AffectedEmployeeId, removed.ToolId, removed.ParentSourceID, removed.LocationSourceID, removed.ParentDestID, removed.LocationDestID, removed.LocationGenericID });
            Assert.Equal("WO-2", removed.WorkOrder);
            // Adding an employee takes the affected employee from the tool (8), since no employee
            // argument is passed.
            Assert.Equal(8, IssuedToolLogBuilder.EmployeeAdded(Time, 7, tool, 10, 11, 31).AffectedEmployeeId);
            Assert.Equal(LogActions.LocationIssuedToolRemovedGeneric, IssuedToolLogBuilder.GenericRemoved(Time, 7, tool, 10, 11, 31).Action);
            Assert.Equal(LogActions.LocationIssuedToolAddedGeneric, IssuedToolLogBuilder.GenericAdded(Time, 7, tool, 10, 11, 31).Action);
            Assert.Equal(LogActions.LocationIssuedToolInTransitDisabled, IssuedToolLogBuilder.InTransitDisabled(Time, 7, tool, 10, 11, 31).Action);
            // The old issued time comes first and the tool's IssuedTime second, both in default
            // DateTime text, followed by "(UTC: )" with nothing after the colon.
            Record(IssuedToolLogBuilder.IssuedTimeChanged(Time, 7, tool, 10, 11, 31, Time.AddHours(-1)), LogActions.LocationIssuedToolAddedIssuedTime, 7, EventLogDataTypes.IssuedTools, 50, $"{Time.AddHours(-1)} -> {Time} (UTC: )");
            Assert.Equal(LogActions.LocationIssuedToolRemovedLocation, IssuedToolLogBuilder.LocationRemoved(Time, 7, tool, 10, 11, 31).Action);
            Assert.Equal(LogActions.LocationIssuedToolAddedLocation, IssuedToolLogBuilder.LocationAdded(Time, 7, tool, 10, 11, 31).Action);

            var quantity = IssuedToolLogBuilder.QuantityChanged(Time, 7, tool, 10, 11, 31, 2m);
            Record(quantity, LogActions.LocationIssuedToolQuantityChanged, 7, EventLogDataTypes.IssuedTools, 50, "2 -> 5");
            // Quantity holds the change rather than the total: tool quantity 5 minus old quantity
            // 2 gives 3, while the text shows "2 -> 5".
            Assert.Equal(3m, quantity.Quantity);
            Record(IssuedToolLogBuilder.WorkOrderChanged(Time, 7, tool, 10, 11, 31, "WO-1"), LogActions.LocationIssuedToolWorkOrderChanged, 7, EventLogDataTypes.IssuedTools, 50, "WO-1 -> WO-2");

            // Issue records take location source 12 here. The issued quantity 2 goes into both
            // Quantity and the text, and the last two arguments become session 900 and device 10.
            var issued = IssuedToolLogBuilder.Added(Time, 7, tool, 12, 11, 31, 2m, 900, 10);
            Record(issued, LogActions.LocationIssuedToolAdded, 7, EventLogDataTypes.IssuedTools, 50, "2");
            Assert.Equal(new int?[] { 12, 900, 10 }, new[] { issued.LocationSourceID, issued.SessionID, issued.DeviceID });
            Assert.Equal(2m, issued.Quantity);
            // Returns print "returned / second quantity", here 1 and 5, and keep the returned 1 as
            // Quantity.
            var returned = IssuedToolLogBuilder.Returned(Time, 7, tool, 12, 11, 31, 1m, 5m, 900, 10);
            Record(returned, LogActions.LocationIssuedToolReturned, 7, EventLogDataTypes.IssuedTools, 50, "1 / 5");
            Assert.Equal(1m, returned.Quantity);
            var bad = IssuedToolLogBuilder.BadStatus(Time, 7, tool, 12, 11, 31, 900, 10);
            Record(bad, LogActions.LocationIssuedToolSetBadStatus, 7, EventLogDataTypes.IssuedTools, 50, null);
            Assert.Equal(900, bad.SessionID);
        }

        [Fact]
        public void LocalFileServer()
        {
            // File-server records use the server ID (3) as the data ID and carry the path or the
            // notes as text.
            Record(LocalFileServerLogBuilder.Added(Time, 7, 3, @"\\srv\share"), LogActions.ConfigGlobalLocalFileServerAdded, 7, EventLogDataTypes.LocalFileServers, 3, @"\\srv\share");
            Record(LocalFileServerLogBuilder.Deleted(Time, 7, 3, @"\\srv\share"), LogActions.ConfigGlobalLocalFileServerDeleted, 7, EventLogDataTypes.LocalFileServers, 3, @"\\srv\share");
            Record(LocalFileServerLogBuilder.NotesChanged(Time, 7, 3, "notes"), LogActions.ConfigGlobalLocalFileServerNotesChanged, 7, EventLogDataTypes.LocalFileServers, 3, "notes");
            Record(LocalFileServerLogBuilder.PathChanged(Time, 7, 3, @"\\srv\other"), LogActions.ConfigGlobalLocalFileServerPathChanged, 7, EventLogDataTypes.LocalFileServers, 3, @"\\srv\other");
        }

        [Fact]
        public void LocationContact()
        {
            // Contact records have no text and no data ID. The four IDs map, in order, to affected
            // employee, its parent, location source and parent source.
            var added = LocationContactLogBuilder.Added(Time, 7, 8, 20, 30, 31);
            Record(added, LogActions.LocationContactAdded, 7, EventLogDataTypes.Empty, null, null);
            Assert.Equal(new int?[] { 8, 20, 30, 31 }, new[] { added.AffectedEmployeeId, added.ParentAffEmpID, added.LocationSourceID, added.ParentSourceID });
            Assert.Equal(LogActions.LocationContactDeleted, LocationContactLogBuilder.Deleted(Time, 7, 8, 20, 30, 31).Action);
        }

        [Fact]
        public void LocationGeneric()
        {
            // Generic records use the generic ID (32) as the data ID and carry no text.
            Record(LocationGenericLogBuilder.Added(Time, 7, 32), LogActions.LocationGenericAdded, 7, EventLogDataTypes.LocationGenerics, 32, null);
            Record(LocationGenericLogBuilder.Deactivated(Time, 7, 32), LogActions.LocationGenericDeactivated, 7, EventLogDataTypes.LocationGenerics, 32, null);
            Record(LocationGenericLogBuilder.Reactivated(Time, 7, 32), LogActions.LocationGenericReactivated, 7, EventLogDataTypes.LocationGenerics, 32, null);
        }

        [Fact]
        public void MasterToolParentChild()
        {
            var added = MasterToolParentChildLogBuilder.Added(Time, -1, 60, 61);
            Record(added, LogActions.DbChangeToolMasterToolAdded, null, EventLogDataTypes.Tools, 60, null);   // -1 is no employee
            // The first ID (60) becomes the data ID and the second (61) goes to DataIDWas.
            Assert.Equal(61, added.DataIDWas);
            Record(MasterToolParentChildLogBuilder.Removed(Time, 7, 60, 61), LogActions.DbChangeToolMasterToolRemoved, 7, EventLogDataTypes.Tools, 60, null);
            // A zero old quantity prints as nothing, giving " -> 4 (Min)". A null new quantity
            // does the same, giving "3 ->  (Reload)".
            Record(MasterToolParentChildLogBuilder.MinQuantityChanged(Time, 7, 60, 61, "Min", 0m, 4m), LogActions.DbChangeToolMasterToolMinQuantityChanged, 7, EventLogDataTypes.Tools, 60, " -> 4 (Min)");
            Record(MasterToolParentChildLogBuilder.ReloadQuantityChanged(Time, 7, 60, 61, "Reload", 3m, null), LogActions.DbChangeToolMasterToolReloadQuantityChanged, 7, EventLogDataTypes.Tools, 60, "3 ->  (Reload)");
        }

        [Fact]
        public void Tool()
        {
            // Tool records leave the data type empty; tool 100, location 10 and parent 11 fill the
            // ID fields.
            var added = ToolLogBuilder.Added(Time, 7, 100, 10, 11);
            Record(added, LogActions.ToolAdded, 7, EventLogDataTypes.Empty, null, null);
            Assert.Equal(new int?[] { 100, 10, 11 }, new[] { added.ToolId, added.LocationSourceID, added.ParentSourceID });
            Assert.Equal(LogActions.ToolDeactivated, ToolLogBuilder.Deactivated(Time, 7, 100, 10, 11).Action);
            Assert.Equal(LogActions.ToolReactivated, ToolLogBuilder.Reactivated(Time, 7, 100, 10, 11).Action);
            // In the text-change builders, the parent source ID (11) comes last, after the old and
            // new text.
            Record(ToolLogBuilder.CustomIdChanged(Time, 7, 100, 10, "A1", "A2", 11), LogActions.ToolCustomIdChanged, 7, EventLogDataTypes.Empty, null, "A1 -> A2");
            // Home moves put 10 and 11 into the source fields and 20 and 21 into the destination
            // fields.
            var moved = ToolLogBuilder.HomeLocationChanged(Time, 7, 100, 10, 11, 20, 21);
            Assert.Equal(new int?[] { 10, 11, 20, 21 }, new[] { moved.LocationSourceID, moved.ParentSourceID, moved.LocationDestID, moved.ParentDestID });
            // Master-tool changes store the new master (62) as the data ID and the old one (60) as
            // DataIDWas.
            var master = ToolLogBuilder.MasterToolChanged(Time, 7, 100, 10, 60, 62, 11);
            Record(master, LogActions.ToolMasterToolChanged, 7, EventLogDataTypes.MasterTools, 62, null);
            Assert.Equal(60, master.DataIDWas);
            // Pocket changes log as MemoryToolSetStart. The new pocket 71 is the data ID and the
            // old pocket 70 is DataIDWas. Session 900 and device 12 come from the trailing
            // arguments.
            var pocket = ToolLogBuilder.PocketIdChanged(Time, 7, 100, 70, 71, 10, 11, 900, 12);
            Record(pocket, LogActions.MemoryToolSetStart, 7, EventLogDataTypes.Pockets, 71, null);
            Assert.Equal(new int?[] { 70, 900, 12 }, new[] { pocket.DataIDWas, pocket.SessionID, pocket.DeviceID });
            Record(ToolLogBuilder.QuantityChanged(Time, 7, 100, 10, "1", "2", 11), LogActions.ToolQuantityChanged, 7, EventLogDataTypes.Empty, null, "1 -> 2");
            Record(ToolLogBuilder.UserDefinedField01Change(Time, 7, 100, 10, "Size", "S", "M", 11), LogActions.ToolUserDefinedField01Change, 7, EventLogDataTypes.Empty, null, "S -> M (Size)");
            Record(ToolLogBuilder.UserDefinedField02Change(Time, 7, 100, 10, "Color", "red", "blue", 11), LogActions.ToolUserDefinedField02Change, 7, EventLogDataTypes.Empty, null, "red -> blue (Color)");
            Record(ToolLogBuilder.SerialNumberChanged(Time, 7, 100, 10, "S1", "S2", 11), LogActions.ToolSerialNumberChanged, 7, EventLogDataTypes.Empty, null, "S1 -> S2");
            // Colour tags print as upper-case hex without padding: 0xFF00AA gives "FF00AA" and 255
            // gives "FF".
            Record(ToolLogBuilder.ColorTagAdded(Time, 7, 100, 10, 0xFF00AA, 11), LogActions.ToolColorTagAdded, 7, EventLogDataTypes.Empty, null, "FF00AA");
            Record(ToolLogBuilder.ColorTagDeleted(Time, 7, 100, 10, 255, 11), LogActions.ToolColorTagDeleted, 7, EventLogDataTypes.Empty, null, "FF");
        }

        [Fact]
        public void ToolMaintenances()
        {
            // Maintenance records use the maintenance type (4) as the data ID and print "old ->
            // new (type name)".
            var cycles = ToolMaintenancesLogBuilder.ToolCyclesChanged(Time, 7, 100, 10, 11, 4, "Calibrate", "1", "2");
            Record(cycles, LogActions.ToolMaintenanceCyclesChanged, 7, EventLogDataTypes.MaintenanceTypes, 4, "1 -> 2 (Calibrate)");
            Assert.Equal(100, cycles.ToolId);
            Record(ToolMaintenancesLogBuilder.ToolDateDueChanged(Time, 7, 100, 10, 11, 4, "Calibrate", "a", "b"), LogActions.ToolMaintenanceDateDueChanged, 7, EventLogDataTypes.MaintenanceTypes, 4, "a -> b (Calibrate)");
            Record(ToolMaintenancesLogBuilder.ToolDateLastMaintenanceChanged(Time, 7, 100, 10, 11, 4, "Calibrate", "a", "b"), LogActions.ToolMaintenanceDateLastMaintenanceChanged, 7, EventLogDataTypes.MaintenanceTypes, 4, "a -> b (Calibrate)");
            Record(ToolMaintenancesLogBuilder.ToolTimesIssuedsChanged(Time, 7, 100, 10, 11, 4, "Calibrate", "3", "4"), LogActions.ToolMaintenanceTimesIssuedChanged, 7, EventLogDataTypes.MaintenanceTypes, 4, "3 -> 4 (Calibrate)");
            Record(ToolMaintenancesLogBuilder.ToolUsesChanged(Time, 7, 100, 10, 11, 4, "Calibrate", "5", "6"), LogActions.ToolMaintenanceUsesChanged, 7, EventLogDataTypes.MaintenanceTypes, 4, "5 -> 6 (Calibrate)");
            // The device variants take no tool ID and leave ToolId null.
            var device = ToolMaintenancesLogBuilder.DeviceCyclesChanged(Time, 7, 10, 11, 4, "Calibrate", "1", "2");
            Record(device, LogActions.ToolMaintenanceCyclesChanged, 7, EventLogDataTypes.MaintenanceTypes, 4, "1 -> 2 (Calibrate)");
            Assert.Null(device.ToolId);
            // Only the device due-date builder takes DateTime values, which it formats with "g";
            // the other builders take text that is already formatted.
            Record(ToolMaintenancesLogBuilder.DeviceDateDueChanged(Time, 7, 10, 11, 4, "Calibrate", Time, Time.AddDays(1)), LogActions.ToolMaintenanceDateDueChanged, 7, EventLogDataTypes.MaintenanceTypes, 4, $"{Time:g} -> {Time.AddDays(1):g} (Calibrate)");
            Record(ToolMaintenancesLogBuilder.DeviceDateLastMaintenanceChanged(Time, 7, 10, 11, 4, "Calibrate", "a", "b"), LogActions.ToolMaintenanceDateLastMaintenanceChanged, 7, EventLogDataTypes.MaintenanceTypes, 4, "a -> b (Calibrate)");
            Record(ToolMaintenancesLogBuilder.DeviceTimesIssuedsChanged(Time, 7, 10, 11, 4, "Calibrate", "3", "4"), LogActions.ToolMaintenanceTimesIssuedChanged, 7, EventLogDataTypes.MaintenanceTypes, 4, "3 -> 4 (Calibrate)");
            Record(ToolMaintenancesLogBuilder.DeviceUsesChanged(Time, 7, 10, 11, 4, "Calibrate", "5", "6"), LogActions.ToolMaintenanceUsesChanged, 7, EventLogDataTypes.MaintenanceTypes, 4, "5 -> 6 (Calibrate)");
        }

        [Fact]
        public void ToolParentChild()
        {
            // Child-tool records put the child (101) in the data ID and the parent (100) in
            // ToolId.
            var added = ToolParentChildLogBuilder.Added(Time, 7, 100, 101, 10, 11);
            Record(added, LogActions.DbChangeToolChildToolAdded, 7, EventLogDataTypes.Tools, 101, null);
            Assert.Equal(new int?[] { 100, 10, 11 }, new[] { added.ToolId, added.LocationSourceID, added.ParentSourceID });
            Record(ToolParentChildLogBuilder.Removed(Time, -1, 100, 101, 10, 11), LogActions.DbChangeToolChildToolRemoved, null, EventLogDataTypes.Tools, 101, null);
        }

        [Fact]
        public void ToolStatus()
        {
            var info = new EventLogInfo { DeviceLocationId = 12 };
            // The session supplies destination 30, its parent 31, generic 32, the work order and
            // the session ID. DeviceLocationId 12 becomes DeviceID.
            info.StartSession(31, new WcfLocation { Id = 30 }, new WcfLocationGeneric { Id = 32 }, "WO-1");
            // This builder takes the acting and affected employees first and the time last.
            var added = ToolStatusLogBuilder.Added(7, 8, 100, 10, 11, 3, info, Time);
            Record(added, LogActions.ToolStatusAdded, 7, EventLogDataTypes.StatusTypes, 3, null);
            Assert.Equal(new int?[] { 8, 100, 10, 11, 32, 30, 31, info.SessionID, 12 }, new[] { added.AffectedEmployeeId, added.ToolId, added.LocationSourceID, added.ParentSourceID, added.LocationGenericID, added.LocationDestID, added.ParentDestID, added.SessionID, added.DeviceID });
            Assert.Equal("WO-1", added.WorkOrder);
            // With no EventLogInfo passed, the record has no session ID.
            var deleted = ToolStatusLogBuilder.Deleted(-1, null, 100, 10, 11, 3);
            Record(deleted, LogActions.ToolStatusDeleted, null, EventLogDataTypes.StatusTypes, 3, null);   // a negative employee is none
            Assert.Null(deleted.SessionID);
        }

        [Fact]
        public void Unit()
        {
            // Unit text reads "name (language)".
            Record(UnitLogBuilder.Added(Time, 7, 2, "en", "kg"), LogActions.UnitAdded, 7, EventLogDataTypes.Units, 2, "kg (en)");
            Record(UnitLogBuilder.Deleted(Time, 7, 2, "en", "kg"), LogActions.UnitDeleted, 7, EventLogDataTypes.Units, 2, "kg (en)");
        }

        [Fact]
        public void UserDomain()
        {
            var added = UserDomainLogBuilder.Added(Time, 7, "CORP");
            Record(added, LogActions.UserDomainAdded, 7, EventLogDataTypes.Empty, null, "CORP");
            // Domain records also get ParentSourceID 1 without it being passed.
            Assert.Equal(1, added.ParentSourceID);
            Record(UserDomainLogBuilder.Deleted(Time, 7, "CORP"), LogActions.UserDomainDeleted, 7, EventLogDataTypes.Empty, null, "CORP");
        }
    }
}
