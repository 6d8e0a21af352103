/*
 * Exercises the shared system types one fact at a time. These are serial number rules and
 * prefixes, name formatting, the keystroke delay timer, the simple command, condition and
 * validation error text, and enum display conversion. They also include preference notifications
 * and logging, event log session stamping, scheduled report times and WCF contract loading. Most
 * facts are direct calls with asserted results. The delay timer fact pumps a WPF dispatcher frame
 * driven by timers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel.Description;
using System.Windows.Threading;
using ToolControlSystem;
using ToolControlSystem.Enums;
using ToolControlSystem.Interfaces;
using ToolControlSystem.LocalizedText;
using ToolControlSystem.Wcf;
using Xunit;

namespace Tests
{
    public class SystemTypesTests
    {
        [Fact]
        public void SerialNumberRules()
        {
            // Fragments are checked as they are typed, so the empty string and a partial prefix
            // pass. Each position is checked in turn: model digits, month letter, year letter,
            // then a three-digit product number.
            Assert.True(SerialNumberValidator.IsValidSerialNumberFragment(""));
            Assert.True(SerialNumberValidator.IsValidSerialNumberFragment("Z6"));
            Assert.False(SerialNumberValidator.IsValidSerialNumberFragment("Z7"));       // no model starts with 7
            Assert.False(SerialNumberValidator.IsValidSerialNumberFragment("Z65"));      // no model 65
            Assert.False(SerialNumberValidator.IsValidSerialNumberFragment("Z11I"));     // no month I
            Assert.False(SerialNumberValidator.IsValidSerialNumberFragment("Z11DO"));    // no year O
            // A non-digit in the product number fails, as does a ninth character.
            Assert.False(SerialNumberValidator.IsValidSerialNumberFragment("Z11DJ0A"));
            Assert.False(SerialNumberValidator.IsValidSerialNumberFragment("Z11DJ0010"));
            // A full serial needs all eight characters, and null is reported invalid rather than
            // throwing.
            Assert.False(SerialNumberValidator.IsValidSerialNumber("Z11DJ00"));
            Assert.False(SerialNumberValidator.IsValidSerialNumber(null));
            Assert.Equal(1, SerialNumberValidator.ExtractProductNumber("Z11DJ001"));

            // Models 43 and 44 with date code FJ name older toolboxes in a range of product numbers.
            DeviceInfo model41 = SerialNumberValidator.GetDeviceInfoFromSerialNumber("Z41AA001");
            // Assert.Same shows that the look-up returns one shared DeviceInfo. Model 43 FJ
            // serials 002 through 012 get model 41's instance, while 001 and 013 stay RFID
            // cabinets.
            Assert.Same(model41, SerialNumberValidator.GetDeviceInfoFromSerialNumber("Z43FJ002"));
            Assert.Same(model41, SerialNumberValidator.GetDeviceInfoFromSerialNumber("Z43FJ012"));
            Assert.Equal(LocationTypes.RfidCabinet, SerialNumberValidator.GetDeviceInfoFromSerialNumber("Z43FJ013").Type);
            Assert.Equal(LocationTypes.RfidCabinet, SerialNumberValidator.GetDeviceInfoFromSerialNumber("Z43FJ001").Type);
            Assert.Equal(6, SerialNumberValidator.GetDeviceInfoFromSerialNumber("Z44FJ023").NumCameras);
            // The FK date code keeps model 44 an RFID cabinet.
            Assert.Equal(LocationTypes.RfidCabinet, SerialNumberValidator.GetDeviceInfoFromSerialNumber("Z44FK005").Type);

            // Model 93 resolves to an emulator and model 99 to the tool crib.
            Assert.True(SerialNumberValidator.GetDeviceInfoFromSerialNumber("Z93AA001").IsEmulator);
            DeviceInfo crib = SerialNumberValidator.GetDeviceInfoFromSerialNumber("Z99AA001");
            Assert.Equal(GUIStrings.ToolCrib, crib.DefaultDescription);
            Assert.Equal(LocationTypes.ToolCrib, crib.Type);

            Assert.Equal("Z01CV", SerialNumberValidator.GetSerialNumberPrefix(LocationTypes.OpticalToolBox, new DateTime(2026, 3, 1)));
            Assert.Equal("Z43MA", SerialNumberValidator.GetSerialNumberPrefix(LocationTypes.RfidCabinet, new DateTime(2031, 12, 1)));
            Assert.Equal("Z99AD", SerialNumberValidator.GetSerialNumberPrefix(LocationTypes.ToolCrib, new DateTime(2010, 1, 1)));
        }

        [Fact]
        public void EmployeeNames()
        {
            // The format is last name, comma, first name, middle initial with a period, then a
            // comma and the suffix; the spaces before the commas are kept.
            Assert.Equal("Smith, John Q. , Dr", EmployeeNameFormatter.FormatEmployeeName("John", "Q", "Smith", "Dr"));
            Assert.Equal("Smith, John ", EmployeeNameFormatter.FormatEmployeeName("John", null, "Smith", ""));
            // A null last name leaves the comma at the front.
            Assert.Equal(", Ann ", EmployeeNameFormatter.FormatEmployeeName("Ann", "", null, null));
        }

        [Fact]
        public void DelayTimerFiresOnceAfterTheLastStroke()
        {
            var timer = new DelayTimer();
            var fired = new List<DateTime>();
            // The frame keeps this thread's dispatcher pumping so that the timers can fire;
            // clearing Continue ends the wait.
            var frame = new DispatcherFrame();
            timer.DelayExpired += () => { fired.Add(DateTime.Now); frame.Continue = false; };
            DateTime lastStroke = DateTime.Now;
            var strokes = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(300) };
            int count = 0;
            // Three more strokes follow, 300 ms apart; each restarts the delay, and the stroke
            // timer stops itself after the third.
            strokes.Tick += (s, e) =>
            {
                timer.StrokeTimer();
                lastStroke = DateTime.Now;
                if (++count == 3) strokes.Stop();
            };
            timer.StrokeTimer();
            strokes.Start();
            // The guard ends the frame after 10 seconds if DelayExpired never fires, so the test
            // fails on its asserts instead of hanging.
            var guard = new DispatcherTimer { Interval = TimeSpan.FromSeconds(10) };
            guard.Tick += (s, e) => frame.Continue = false;
            guard.Start();
            Dispatcher.PushFrame(frame);
            guard.Stop();

            Assert.Single(fired);
            // The expiry comes at least 950 ms after the last stroke; the message shows the
            // measured gap.
            Assert.True(fired[0] - lastStroke >= TimeSpan.FromMilliseconds(950), (fired[0] - lastStroke).ToString());
        }

        [Fact]
        public void SimpleCommandAsksItsPredicate()
        {
            object received = "none";
            var command = new SimpleCommand { ExecuteDelegate = p => received = p };
            // With no predicate set, CanExecute is true.
            Assert.True(command.CanExecute(null));
            command.CanExecuteDelegate = p => (int)p > 2;
            Assert.False(command.CanExecute(1));
            Assert.True(command.CanExecute(3));
            command.Execute(5);
            Assert.Equal(5, received);
            // The parameterless Execute passes null to the delegate.
            command.Execute();
            Assert.Null(received);
            // A command with no ExecuteDelegate does nothing and does not throw.
            new SimpleCommand().Execute(1);   // nothing to run
        }

        [Fact]
        public void ConditionsAndErrorsAreShownWithTheirCodes()
        {
            var condition = new ConditionInfo(ConditionCodes.LicenseExpired, ConditionLocations.LicenseGetInstallationId, "details");
            // DevInfo holds the localized Error word, the condition number (70, as ShortDisplay
            // shows) and the location number, then code @ location, then the details on a new
            // line.
            Assert.Equal($"{GUIStrings.Error} 70-{(int)ConditionLocations.LicenseGetInstallationId}: LicenseExpired @ LicenseGetInstallationId\ndetails", condition.DevInfo());
            Assert.Equal("(70) LicenseExpired", condition.ShortDisplay);
            // Success omits the error prefix, and without details there is no second line.
            Assert.Equal("Success @ BatteryControlBootloader", new ConditionInfo(ConditionCodes.Success, ConditionLocations.BatteryControlBootloader).DevInfo());
            Assert.Equal(condition.DevInfo(), new ToolControlException(condition).Message);

            var blank = new ValidationError(4, ValidationErrorTypes.FieldCannotBeBlank, FieldTypes.SerialNumber, "", "needed");
            // The constructor that takes an owner id yields NotUnique, and the one that takes a
            // tag collision type also sets the field to Tag.
            var taken = new ValidationError(5, FieldTypes.Name, 9, "Wrench");
            var tag = new ValidationError(6, TagCollisionTypes.Tool, 8, "T1");
            Assert.Equal("ItemId=4 FieldCannotBeBlank SerialNumber needed value ", blank.LogInfo());
            // LogInfo orders its parts by constructor: item id, type, field, message and value for
            // the first; value, type, field and owner for the second.
            Assert.Equal("ItemId=5 value Wrench NotUnique for Name owner=9 ", taken.LogInfo());
            Assert.Equal(FieldTypes.Tag, tag.Field);
            Assert.Equal(ValidationErrorTypes.NotUnique, tag.Type);
            // The field name and value come first, then the type's text, the indented message if
            // there is one, and an error code of field number, a per-type number and item id.
            Assert.Equal($"Serial number (): Cannot be blank\n   needed\n   {GUIStrings.ErrorCode} ({(int)FieldTypes.SerialNumber}/2/4)", blank.ToDisplayString());
            Assert.Equal($"Name (Wrench): Not unique\n   {GUIStrings.ErrorCode} ({(int)FieldTypes.Name}/1/5)", taken.ToDisplayString());

            var validation = new ToolControlValidationException(ConditionLocations.UpdateAtService, new List<ValidationError> { blank, taken });
            Assert.Equal(ConditionCodes.ValidationFailure, validation.Condition.Condition);
            // The message joins each error's LogInfo with Environment.NewLine.
            Assert.Equal($"Validation Exception @ UpdateAtService: {blank.LogInfo()}{Environment.NewLine}{taken.LogInfo()}", validation.Message);

            var fault = new CustomFault(condition, new[] { taken });
            // GetConditionForLog appends the validation errors after DevInfo, or the fault's
            // Message when there are none.
            Assert.Equal(condition.DevInfo() + "\n" + taken.LogInfo(), fault.GetConditionForLog());
            fault.Message = "message";
            fault.ValidationErrors = null;
            Assert.Equal(condition.DevInfo() + "\nmessage", fault.GetConditionForLog());
        }

        [Fact]
        public void EnumsShowTheirLocalizedText()
        {
            // The converter that TypeDescriptor finds gives localized text where it exists and the
            // member name otherwise, and joins flags with a comma and a space.
            string Show(object value) => TypeDescriptor.GetConverter(value.GetType()).ConvertToString(value);
            Assert.Equal("Last day of month", Show(ToolControlSystem.Enums.ScheduledReportDateTypes.LastDayOfMonth));
            Assert.Equal("WeekDays", Show(ToolControlSystem.Enums.ScheduledReportDateTypes.WeekDays));   // no text
            Assert.Equal("Issued tools, Alerted tools", Show(AuditToolTypes.Issued | AuditToolTypes.Alerted));
            Assert.Equal("Charging", Show(BatteryState.Charging));
            Assert.Equal("GeneralMember", Show(FieldTypes.GeneralMember));
            // Converting back from a member name gives the enum value.
            Assert.Equal(AuditToolTypes.Statused, TypeDescriptor.GetConverter(typeof(AuditToolTypes)).ConvertFromString("Statused"));
        }

        [Fact]
        public void SettingsNotifyRealChangesAndLogNoPasswords()
        {
            var preferences = new ServicePreferences();
            var changed = new List<string>();
            preferences.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            // Four path assignments raise only two notifications. The repeated path raises none,
            // and only one of the two blank values raises one.
            preferences.FileServerPath = "  ";
            preferences.FileServerPath = null;
            preferences.FileServerPath = @"\\srv\files";
            preferences.FileServerPath = @"\\srv\files";
            preferences.ServicePort = 8000;
            preferences.ServicePort = 8000;
            Assert.Equal(new[] { "FileServerPath", "FileServerPath", "ServicePort" }, changed);

            preferences.DatabasePassword = "pw-one";
            preferences.DatabasePassword_V9_0_5_X = "pw-two";
            preferences.AdminDatabasePassword = "pw-three";
            // LogInfo lists settings as name = value; but omits every password, which the shared
            // pw- prefix lets one assertion check.
            string log = preferences.LogInfo();
            Assert.Contains(@"FileServerPath = \\srv\files;", log);
            Assert.DoesNotContain("pw-", log);

            var admin = new AdminPreferences { Language = Languages.German };
            admin.ServiceOptions.Add(new AdminServiceConnectionInfo { ComputerName = "host", Port = 8000 });
            // A null list still prints its heading; each connection prints its names, its port and
            // UseHttps.
            admin.LocalFileServers = null;
            Assert.Equal($"AdminPreferences{Environment.NewLine}Language = German; {Environment.NewLine}StoreDatabaseInMemory = False; {Environment.NewLine}ServiceOptions: {Environment.NewLine}CommonName: ; ComputerName: host; Port: 8000;  UseHttps: False; {Environment.NewLine}LocalFileServers: {Environment.NewLine}", admin.LogInfo());

            // A valid port goes up to 65535, and the name must be non-empty; a name with a space
            // fails.
            Assert.True(new AdminServiceConnectionInfo { ComputerName = "host", Port = 65535 }.IsValid());
            Assert.False(new AdminServiceConnectionInfo { ComputerName = "host", Port = 65536 }.IsValid());
            Assert.False(new AdminServiceConnectionInfo { ComputerName = null, Port = 80 }.IsValid());
            Assert.False(new AdminServiceConnectionInfo { ComputerName = "", Port = 80 }.IsValid());
            Assert.False(new AdminServiceConnectionInfo { ComputerName = "bad host", Port = 80 }.IsValid());
        }

        [Fact]
        public void SessionStampsItsRecords()
        {
            var info = new EventLogInfo { DeviceLocationId = 10, DeviceParentLocationId = 11, CurrentEmployeeId = 7 };
            DateTime before = DateTime.UtcNow.AddSeconds(-1);
            info.StartSession(31, new WcfLocation { Id = 30, Name = "Bay 3" }, new WcfLocationGeneric { Id = 32 }, "WO-1");
            Assert.InRange(EventLogInfo.GetDateTimeFromSessionId(info.SessionID.Value), before, DateTime.UtcNow);
            // A session id counts seconds from 1 January 2019 at 00:00, so 3600 is one hour later.
            // That is why the lower bound above starts one second early.
            Assert.Equal(new DateTime(2019, 1, 1, 1, 0, 0), EventLogInfo.GetDateTimeFromSessionId(3600));

            var record = info.CreateEventLogDevice(LogActions.DoorStartedLog, null, "data");
            // Source ids come from the device, the employee from CurrentEmployeeId, and the
            // destination, generic id and work order from the session. DeviceID repeats the device
            // location id.
            Assert.Equal(new int?[] { 10, 11, 7, 30, 31, 32, info.SessionID, 10 }, new[] { record.LocationSourceID, record.ParentSourceID, record.EmployeeId, record.LocationDestID, record.ParentDestID, record.LocationGenericID, record.SessionID, record.DeviceID });
            Assert.Equal("WO-1", record.WorkOrder);
            Assert.Equal("data", record.Data);
            Assert.Contains("WorkOrder = WO-1; ", info.LogInfo());

            // The logged-out variant leaves the employee and session empty.
            var loggedOut = info.CreateEventLogDeviceLoggedOut(LogActions.PowerStartedLog, null);
            Assert.Null(loggedOut.EmployeeId);
            Assert.Null(loggedOut.SessionID);

            // EndSession drops the session and its destination but keeps the employee. Clear drops
            // the employee too, and LogInfo then lists only the fields still set.
            info.EndSession();
            Assert.Null(info.SessionID);
            Assert.Equal(7, info.CurrentEmployeeId);
            Assert.Null(info.CreateEventLogDevice(LogActions.DoorStartedLog, null).LocationDestID);
            info.Clear();
            Assert.Null(info.CurrentEmployeeId);
            Assert.Equal("DeviceLocationId = 10; DeviceParentLocationId = 11; ", info.LogInfo());
        }

        [Fact]
        public void NextScheduledReportTime()
        {
            // DayOfWeek holds the chosen days as flags; TimeOfDayMinutes counts minutes after
            // midnight.
            var weekly = new WcfScheduledReport { TimeZoneId = "UTC", TimeOfDayMinutes = 9 * 60, DayOfWeek = (int)(DaysOfWeek.Monday | DaysOfWeek.Friday) };
            var monday = new DateTime(2024, 5, 6, 8, 0, 0);   // a Monday
            Assert.Equal(new DateTime(2024, 5, 6, 9, 0, 0), weekly.GetNextScheduledTime(monday));
            // At exactly 09:00 the Monday run counts as past, so the next run is Friday.
            Assert.Equal(new DateTime(2024, 5, 10, 9, 0, 0), weekly.GetNextScheduledTime(monday.AddHours(1)));   // exactly the time is past
            weekly.DayOfWeek = (int)DaysOfWeek.Monday;
            Assert.Equal(new DateTime(2024, 5, 13, 9, 0, 0), weekly.GetNextScheduledTime(monday.AddHours(2)));

            var monthly = new WcfScheduledReport { TimeZoneId = "UTC", TimeOfDayMinutes = 0, DayOfMonth = 31 };
            // Day 31 in April falls back to the last day of the month, 30; after that, May has a
            // 31st.
            Assert.Equal(new DateTime(2024, 4, 30), monthly.GetNextScheduledTime(new DateTime(2024, 4, 2)));
            Assert.Equal(new DateTime(2024, 5, 31), monthly.GetNextScheduledTime(new DateTime(2024, 4, 30, 1, 0, 0)));
            monthly.DayOfMonth = -1;
            // A DayOfMonth of -1 means the last day, which after 31 January 2024 is 29 February.
            Assert.Equal(new DateTime(2024, 2, 29), monthly.GetNextScheduledTime(new DateTime(2024, 1, 31, 1, 0, 0)));

            // 09:00 in Tokyo (UTC+9, no daylight saving) is midnight UTC.
            var tokyo = new WcfScheduledReport { TimeZoneId = "Asia/Tokyo", TimeOfDayMinutes = 9 * 60, DayOfMonth = 15 };
            // The result is given in UTC.
            Assert.Equal(new DateTime(2024, 5, 15, 0, 0, 0), tokyo.GetNextScheduledTime(new DateTime(2024, 5, 1)));

            var none = new WcfScheduledReport { TimeZoneId = "UTC" };
            // With neither a day of week nor a day of month set it throws InvalidArgument, and an
            // empty day-of-week set throws too.
            Assert.Equal(ConditionCodes.InvalidArgument, Assert.Throws<ToolControlException>(() => none.GetNextScheduledTime(monday)).Condition.Condition);
            none.DayOfWeek = 0;
            Assert.Throws<ToolControlException>(() => none.GetNextScheduledTime(monday));
        }

        [Fact]
        public void ServiceContractsLoad()
        {
            // GetContract builds each description from the interface's contract attributes, so
            // these calls throw if a contract is malformed.
            var admin = ContractDescription.GetContract(typeof(IAdminClientService));
            var device = ContractDescription.GetContract(typeof(IDeviceService));
            var files = ContractDescription.GetContract(typeof(IFileStreamService));
            Assert.Equal(typeof(IAdminClientServiceCallback), admin.CallbackContractType);
            Assert.Equal(typeof(IDeviceServiceCallback), device.CallbackContractType);
            Assert.True(device.Operations.Count > admin.Operations.Count);
            Assert.NotEmpty(files.Operations);
        }
    }
}
