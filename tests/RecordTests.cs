/*
 * Exercises the helper methods on the WCF data contracts. Each fact builds contracts with
 * initializers or constructors, calls one helper, and asserts on the fields or strings it returns.
 * The only shared state is the thread's UI culture, which CustomTextPerLanguage changes and then
 * restores. The nested CultureEcho resource manager is used only by that fact. Serialization is
 * checked by writing contracts through a DataContractSerializer into a memory stream and reading
 * them back.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.Serialization;
using ToolControlSystem.DisplayClasses;
using ToolControlSystem.Enums;
using ToolControlSystem.LocalizedText;
using ToolControlSystem.Wcf;
using Xunit;

namespace Tests
{
    /// <summary>Helpers on the WCF data contracts, grouped by file.</summary>
    public class RecordTests
    {
        [Fact]
        public void FileTransferRequestValidation()
        {
            // Validate reports failure only by throwing, so reaching the next line is the
            // assertion for this plain name and serial number.
            new WcfFileTransferRequest { FileName = "a.png", SerialNumber = "Z12DJ001" }.Validate();
            // A request with no fields set also passes, so null names and a zero index and
            // timestamp are accepted.
            new WcfFileTransferRequest().Validate();
            // Each bad field throws an ArgumentException whose message names that field, and a
            // negative index or tick count is refused.
            Assert.Equal("Invalid index", Assert.Throws<ArgumentException>(() => new WcfFileTransferRequest { TypeIndex = -1 }.Validate()).Message);
            Assert.Equal("Invalid timestamp", Assert.Throws<ArgumentException>(() => new WcfFileTransferRequest { TimeStampTicks = -1 }.Validate()).Message);
            // A folder separator in the name, or a relative path in the serial number, is
            // rejected.
            Assert.Equal("Invalid FileName", Assert.Throws<ArgumentException>(() => new WcfFileTransferRequest { FileName = "d/a.png" }.Validate()).Message);
            Assert.Equal("Invalid SerialNumber", Assert.Throws<ArgumentException>(() => new WcfFileTransferRequest { SerialNumber = "../x" }.Validate()).Message);
            // The parent folder and an empty name also point outside the request's own folder.
            Assert.Equal("Invalid FileName", Assert.Throws<ArgumentException>(() => new WcfFileTransferRequest { FileName = ".." }.Validate()).Message);
            // An empty serial number is refused, while the null default above passes.
            Assert.Equal("Invalid SerialNumber", Assert.Throws<ArgumentException>(() => new WcfFileTransferRequest { SerialNumber = "" }.Validate()).Message);
        }

        [Fact]
        public void EventStreamRequestValidation()
        {
            // Validate returns a list of problems instead of throwing; a start of 1 January 1753
            // with an end of now gives an empty list.
            Assert.Empty(new WcfDbEventStreamRequest(new DateTime(1753, 1, 1), DateTime.Now, 0, EventLogDataTypes.Tools, 1).Validate());
            // Both dates fall before that start, so each one yields a message. The optional last
            // argument becomes DisplayText.
            var request = new WcfDbEventStreamRequest(default(DateTime), new DateTime(1700, 1, 1), 0, EventLogDataTypes.Tools, 1, "Wrench");
            // Messages have the form "label: InvalidParameter" and come start before end.
            Assert.Equal(new[] { $"{GUIStrings.DateStart}: {GUIStrings.InvalidParameter}", $"{GUIStrings.DateEnd}: {GUIStrings.InvalidParameter}" }, request.Validate());
            Assert.Equal("Wrench", request.DisplayText);
        }

        [Fact]
        public void RoiMatchAndExpansion()
        {
            var roi = new WcfRoi { ID = 1, X = 100, Y = 10, Width = 30, Height = 60 };
            // IsMatch compares position and size only, so the differing ID still matches, while
            // one pixel of width fails.
            Assert.True(roi.IsMatch(new WcfRoi { ID = 2, X = 100, Y = 10, Width = 30, Height = 60 }));
            Assert.False(roi.IsMatch(new WcfRoi { X = 100, Y = 10, Width = 31, Height = 60 }));
            // Any side under 40 grows to 40 around its centre. Width 30 becomes 40 and X moves
            // from 100 to 95, while the height of 60 is kept.
            roi.ExpandForVisibilityDevice();
            Assert.Equal(new[] { 95, 10, 40, 60 }, new[] { roi.X, roi.Y, roi.Width, roi.Height });
            var corner = new WcfRoi { X = 2, Y = 3, Width = 10, Height = 20 };
            // The centred origin would be negative (2 - 15 = -13, 3 - 10 = -7), so both
            // coordinates are clamped to 0 while the sizes still become 40.
            corner.ExpandForVisibilityDevice();
            Assert.Equal(new[] { 0, 0, 40, 40 }, new[] { corner.X, corner.Y, corner.Width, corner.Height });
        }

        [Fact]
        public void BatteryCloneCopiesEveryDataMember()
        {
            // Every data member gets a non-default value, so a member that Clone skips shows up as
            // a mismatch.
            var battery = new WcfBattery { SerialNumber = "B-1", Slot = 2, UpsSlot = true, LocationId = 3, ChargeLevel = 4, ChargeCapacity = 5, BatteryState = BatteryState.Charging, LastUpdatedTime = DateTime.Now, ManufacturingDate = new DateTime(2020, 1, 1), TemperatureDegF = 70.5 };
            WcfBattery copy = battery.Clone();
            Assert.NotSame(battery, copy);
            // Reflection picks the DataMember properties, so any member marked later is checked
            // without editing this test.
            foreach (var property in typeof(WcfBattery).GetProperties().Where(p => p.IsDefined(typeof(DataMemberAttribute), false)))
            {
                Assert.Equal(property.GetValue(battery), property.GetValue(copy));
            }
        }

        [Fact]
        public void LocalFileServerCopyAndUpdate()
        {
            var server = new WcfLocalFileServer { Id = 1, ServerPath = "/a", Notes = "n", Delete = true };
            var copy = server.Copy();
            Assert.Equal(new object[] { 1, "/a", "n", true }, new object[] { copy.Id, copy.ServerPath, copy.Notes, copy.Delete });
            // Update takes ServerPath and Notes from its argument but keeps the copy's own Id and
            // Delete flag.
            copy.Update(new WcfLocalFileServer { Id = 9, ServerPath = "/b", Notes = "m", Delete = false });
            Assert.Equal(new object[] { 1, "/b", "m", true }, new object[] { copy.Id, copy.ServerPath, copy.Notes, copy.Delete });
            // The original keeps its path, so the copy is independent of it.
            Assert.Equal("/a", server.ServerPath);
        }

        [Fact]
        public void ProfilesMatchOnNameFlagsAndOwnPermissions()
        {
            // Every profile here gets an Id equal to the length of its name, so the compared
            // profiles have equal ids.
            WcfProfile Profile(string name, params WcfPermission[] permissions) => new WcfProfile { Id = name.Length, Name = name, Permissions = permissions };
            var admin = Profile("Admin", new WcfPermission(Permissions.EmployeeInfoView, true));
            // The name comparison ignores case, and the other profile may hold extra permissions.
            // Each of this profile's own permissions must appear there with the same value.
            Assert.True(admin.ProfilesMatch(Profile("ADMIN", new WcfPermission(Permissions.EmployeeInfoView, true), new WcfPermission(Permissions.EmployeeInfoEdit, false))));
            Assert.False(admin.ProfilesMatch(Profile("Admin", new WcfPermission(Permissions.EmployeeInfoView, false))));
            // A profile that lacks this profile's permission fails; so does one with no
            // permissions at all, below.
            Assert.False(admin.ProfilesMatch(Profile("Admin", new WcfPermission(Permissions.EmployeeInfoEdit, true))));
            Assert.False(admin.ProfilesMatch(Profile("Other", new WcfPermission(Permissions.EmployeeInfoView, true))));
            Assert.False(admin.ProfilesMatch(new WcfProfile { Name = "Admin" }));
        }

        [Fact]
        public void MasterMaintenanceStartsAToolMaintenance()
        {
            var master = new WcfMasterMaintenance { Id = 7 };
            // The new tool maintenance takes the given tool id and the master's Id as its
            // MasterMaintenanceId; with no argument the tool id is -1.
            var tool = master.ConvertToNewToolMaintenance(100);
            Assert.Equal(new[] { 100, 7 }, new[] { tool.ToolId, tool.MasterMaintenanceId });
            Assert.Equal(-1, master.ConvertToNewToolMaintenance().ToolId);
            bool called = false;
            master.ChangedCallback = () => called = true;
            // Setting WarningIssues invokes ChangedCallback.
            master.WarningIssues = 3;
            Assert.True(called);
        }

        [Fact]
        public void ToolChangeUpdateLogInfoSkipsArraysThatAreNull()
        {
            var update = new WcfToolChangeUpdate(9, kitTools: new[] { 1, 2 }) { ToolStatusChanges = null, IssuedToolChanges = null, ToolMaintenanceChanges = null };
            // LogInfo writes the id, then each non-null array as its name followed by comma-joined
            // values, and skips the null ones.
            Assert.Equal("Id = 9; KitTools: 1,2", update.LogInfo());
        }

        [Fact]
        public void DrawerTrainingState()
        {
            var drawer = new WcfDrawerData(2);
            Assert.True(drawer.BadScan);
            // Signature training done before camera training does not count.
            drawer.FullSignatureTrainingCompleted();
            Assert.False(drawer.ValidSignatureTraining);       // needs camera training first
            drawer.CameraTrainingCompleted();
            // Camera training followed by signature training makes both valid and stamps a current
            // training time.
            drawer.FullSignatureTrainingCompleted();
            Assert.True(drawer.ValidCameraTraining);
            Assert.True(drawer.ValidSignatureTraining);
            Assert.True(drawer.FullSignatureTrainingDateTime > new DateTime(2000, 1, 1, 1, 1, 1));
            drawer.HasIndividualSignatureTraining = true;
            // A new camera training invalidates the signature training and clears the individual
            // signature flag.
            drawer.CameraTrainingCompleted();
            Assert.False(drawer.ValidSignatureTraining);
            Assert.False(drawer.HasIndividualSignatureTraining);
        }

        /// <summary>Answers every look-up with the culture it was asked for.</summary>
        private class CultureEcho : ResourceManager
        {
            /// <summary>
            /// Returns the culture name, a colon and the key, so each language property shows which
            /// culture it asked for.
            /// </summary>
            public override string GetString(string name, CultureInfo culture) => culture.Name + ":" + name;
        }

        [Fact]
        public void CustomTextPerLanguage()
        {
            // Built from a resource manager and a key, the text is Localized and each language
            // property holds its culture's look-up; Chinese uses zh-Hans.
            var text = new WcfCustomText(new CultureEcho(), "Key");
            Assert.True(text.Localized);
            Assert.Equal(new[] { "en:Key", "fr:Key", "de:Key", "it:Key", "pt:Key", "es:Key", "ja:Key", "ko:Key", "zh-Hans:Key" }, new[] { text.en, text.fr, text.de, text.it, text.pt, text.es, text.ja, text.ko, text.zh });
            var english = new WcfCustomText(GUIStrings.ResourceManager, "Company");
            Assert.Equal(GUIStrings.Company, english.en);
            Assert.Equal(GUIStrings.Company, english.ja);   // falls back to the neutral text

            // ToString reads the thread's UI culture, so the culture is restored in finally for
            // the facts that run later.
            var previous = CultureInfo.CurrentUICulture;
            try
            {
                // ToString picks the property for the UI culture's language, and Dutch, which has
                // no property, falls back to English.
                CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
                Assert.Equal("de:Key", text.ToString());
                CultureInfo.CurrentUICulture = new CultureInfo("nl-NL");
                Assert.Equal("en:Key", text.ToString());
            }
            finally
            {
                CultureInfo.CurrentUICulture = previous;
            }
            // TextEqual compares only the text; the id of 3 on one side does not matter.
            Assert.True(new WcfCustomText("same").TextEqual(new WcfCustomText(3, "same")));
            // A text built from a plain string is not localized, and its LogInfo lists only the
            // English value.
            Assert.Equal("Id = 0; Localized = False; en = same; ", new WcfCustomText("same").LogInfo());
        }

        [Fact]
        public void HotLinksAndImageRequests()
        {
            var employee = new WcfEmployee { Id = 8, DisplayName = "Smith, John ", ImageUpdated = new DateTime(2024, 5, 6) };
            HotLinkMenuItemVM link = employee.GetForensicsHotLink(1, "db");
            // The link copies the display name and Id, targets the forensics history tab, is
            // enabled, and uses SubId -1 with the data type of its contract.
            Assert.Equal(new object[] { "Smith, John ", HotLinkTargetTypes.HistoryTabForensics, 8, true, EventLogDataTypes.Employees, -1 }, new object[] { link.DisplayName, link.Target, link.Id, link.IsEnabled, link.DataType, link.SubId });
            Assert.Equal(EventLogDataTypes.Groups, new WcfGroup { Id = 2, Name = "Shift A" }.GetForensicsHotLink(1, "db").DataType);
            Assert.Equal("Bay", new WcfLocation { Id = 3, Name = "Bay" }.GetForensicsHotLink(1, "db").DisplayName);

            var image = employee.GetImageFileTransferInfo();
            // The employee image request carries the Id as its index and the ticks of ImageUpdated
            // as its timestamp.
            Assert.Equal(new object[] { FileTypes.EmployeeImage, 8, new DateTime(2024, 5, 6).Ticks }, new object[] { image.Type, image.TypeIndex, image.TimeStampTicks });
            var masterImage = new WcfMasterTool { Id = 4, ImageUpdated = new DateTime(2024, 5, 6) }.GetImageFileTransferInfo();
            Assert.Equal(FileTypes.InventoryImage, masterImage.Type);
            // A master tool with neither an Id nor an image date throws instead of returning a
            // request.
            Assert.Throws<InvalidOperationException>(() => new WcfMasterTool().GetImageFileTransferInfo());
        }

        [Fact]
        public void ConfigAndLocationFlags()
        {
            // The two archive flags map onto four options: both, open only, close only and
            // neither.
            Assert.Equal(ImageStorageOptions.Both, new WcfConfig { ArchiveImageOpenSaved = true, ArchiveImageCloseSaved = true }.GetImageStorageOptions());
            Assert.Equal(ImageStorageOptions.Open, new WcfConfig { ArchiveImageOpenSaved = true }.GetImageStorageOptions());
            Assert.Equal(ImageStorageOptions.Close, new WcfConfig { ArchiveImageCloseSaved = true }.GetImageStorageOptions());
            Assert.Equal(ImageStorageOptions.Neither, new WcfConfig().GetImageStorageOptions());
            // The location with Id 1 is protected; the one with Id 2 is not.
            Assert.True(new WcfLocation { Id = 1 }.IsProtectedLocation());
            Assert.False(new WcfLocation { Id = 2 }.IsProtectedLocation());
        }

        [Fact]
        public void ContractsDerivedFromTheChangeNotifierRoundTrip()
        {
            var location = new WcfLocation(LocationTypes.OpticalToolBox) { Id = 3, Name = "Bay", CustomerId = "C-3" };
            // A handler is attached so that the serializer meets a contract whose change event has
            // a subscriber.
            location.PropertyChanged += (s, e) => { };
            var serializer = new DataContractSerializer(typeof(WcfLocation));
            var stream = new MemoryStream();
            serializer.WriteObject(stream, location);
            // Writing leaves the stream at its end, so it is rewound before reading.
            stream.Position = 0;
            var read = (WcfLocation)serializer.ReadObject(stream);
            Assert.Equal(new object[] { 3, "Bay", "C-3", LocationTypes.OpticalToolBox }, new object[] { read.Id, read.Name, read.CustomerId, read.LocationType });

            // A combination of two flags checks that a flags value survives the round trip.
            var audit = new WcfAuditType { Id = 5, Name = "Weekly", ToolType = AuditToolTypes.Issued | AuditToolTypes.Alerted };
            serializer = new DataContractSerializer(typeof(WcfAuditType));
            stream = new MemoryStream();
            serializer.WriteObject(stream, audit);
            stream.Position = 0;
            var auditRead = (WcfAuditType)serializer.ReadObject(stream);
            Assert.Equal("Weekly", auditRead.Name);
            Assert.Equal(AuditToolTypes.Issued | AuditToolTypes.Alerted, auditRead.ToolType);
        }
    }
}
