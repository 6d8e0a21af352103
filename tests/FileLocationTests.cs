/*
 * Checks where FileTypesLocator puts each file kind, depending on which side configured it. After
 * Config with ServicePreferences, paths are relative or under the file server path. After Config
 * with AdminServiceConnectionInfo, they fall under the common application data folder, partly
 * under a per-host, per-port folder. Config is static, so every test calls it first and the
 * locator's results follow the last call. Other tests cover refused names, restoring default
 * files, moving a legacy service folder, the directory helpers and archive image names.
 */
using System;
using System.IO;
using System.Linq;
using ToolControlOperations.FileTransfer;
using ToolControlSystem;
using ToolControlSystem.Enums;
using ToolControlSystem.Wcf;
using Xunit;

namespace Tests
{
    public class FileLocationTests
    {
        /// <summary>
        /// The client-side root the expected paths are built from: common application data, the
        /// product folder, then the running program's name without extension.
        /// </summary>
        internal static readonly string ProgramData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Tool Control System", Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName));

        /// <summary>
        /// Fixed ticks 42 and index 3 show up in generated names such as Employee3-42.jpg.
        /// </summary>
        private static FileTypesLocator Locate(FileTypes type, int index = 3, string serial = "Z12DJ001", string name = "f", string fileServer = null) =>
            new FileTypesLocator(new WcfFileTransferRequest { Type = type, TypeIndex = index, SerialNumber = serial, FileName = name, TimeStampTicks = 42 }, fileServer);

        [Fact]
        public void ServiceAndClientLocateTheirOwnCopies()
        {
            FileTypesLocator.Config(new ServicePreferences { FileServerPath = "/srv/files" });
            // With no file server involved, license, update and device key paths stay relative.
            Assert.Equal(Path.Combine("LicenseFiles", "license.xml"), Locate(FileTypes.LicenseFile).FullPath);
            Assert.Equal(Path.Combine("Updates", "Installer_Device.msi"), Locate(FileTypes.UpdateDevice).FullPath);
            Assert.Equal("tcs-d.xml", Locate(FileTypes.DeviceKey).FullPath);
            // The signature index is read as seconds from a fixed start, which yields the year and
            // month folders in the expected path, followed by the serial.
            int session = (int)(new DateTime(2023, 4, 9) - new DateTime(2019, 1, 1)).TotalSeconds;
            Assert.Equal(Path.Combine("/srv/files", "EmployeeSignatures", "2023", "04", "Z12DJ001", session + ".enc"), Locate(FileTypes.EmployeeSignature, session).FullPath);
            // Kinds under the file server
            Assert.Equal(Path.Combine("/srv/files", "Images", "Employee", "Employee3-42.jpg"), Locate(FileTypes.EmployeeImage).FullPath);
            Assert.Equal(Path.Combine("/srv/files", "Images", "Inventory", "Inventory3-42.jpg"), Locate(FileTypes.InventoryImage).FullPath);
            // The index becomes the drawer number in foam file names.
            Assert.Equal(Path.Combine("/srv/files", "DeviceData", "Z12DJ001", "DrawerArchive", "Drawer3_Aligned.txt"), Locate(FileTypes.FoamFileAligned).FullPath);
            Assert.Equal(Path.Combine("/srv/files", "DeviceData", "Z12DJ001", "NewFoamFiles", "Drawer3.txt"), Locate(FileTypes.FoamFileNew).FullPath);
            // For status sounds the file name becomes a folder and the index names the file.
            Assert.Equal(Path.Combine("/srv/files", "Audio", "custom", "StatusType3"), Locate(FileTypes.SoundFileStatusWarning, name: "custom").FullPath);
            // A file server given with the request overrides the configured path.
            Assert.Equal(Path.Combine("/other", "Images", "Verifications", "Verifications3-42.jpg"), Locate(FileTypes.VerificationImage, fileServer: "/other").FullPath);

            FileTypesLocator.Config(new AdminServiceConnectionInfo { ComputerName = "host", Port = 8000 });
            string serviceDir = Path.Combine(ProgramData, "host", "8000");
            // License and device key go straight under the root; updates, signatures and images go
            // under the host/port folder, and signatures lose their date and serial folders.
            Assert.Equal(Path.Combine(ProgramData, "LicenseFiles", "license.xml"), Locate(FileTypes.LicenseFile).FullPath);
            Assert.Equal(Path.Combine(serviceDir, "Updates", "Installer_Device.msi"), Locate(FileTypes.UpdateDevice).FullPath);
            Assert.Equal(Path.Combine(ProgramData, "tcs-d.xml"), Locate(FileTypes.DeviceKey).FullPath);
            Assert.Equal(Path.Combine(serviceDir, "EmployeeSignatures", session + ".enc"), Locate(FileTypes.EmployeeSignature, session).FullPath);
            Assert.Equal(Path.Combine(serviceDir, "Images", "Employee", "Employee3-42.jpg"), Locate(FileTypes.EmployeeImage).FullPath);
            Assert.Equal(Path.Combine(serviceDir, "transfertemp"), FileTypesLocator.TemporaryFileDir);
        }

        [Fact]
        public void EveryHandledKindResolves()
        {
            FileTypesLocator.Config(new ServicePreferences());
            // Every other kind must give a non-empty file name; archive images need a real name
            // because their folder is read from it.
            var unhandled = new[] { FileTypes.DatabaseBackup, FileTypes.ScheduledReport, FileTypes.DeviceParameters };
            foreach (FileTypes type in Enum.GetValues(typeof(FileTypes)).Cast<FileTypes>().Except(unhandled))
            {
                string name = type == FileTypes.ArchiveImage ? ArchiveImageFileOps.GetFileName(DateTime.Now, "Z12DJ001", 1, false) : "f";
                Assert.False(string.IsNullOrEmpty(Locate(type, name: name).FileName), type.ToString());
            }
            // ScheduledReport is refused with NotImplementedException.
            Assert.Throws<NotImplementedException>(() => Locate(FileTypes.ScheduledReport));
        }

        /// <summary>
        /// An absolute name, a serial with a parent segment, and a name with a segment of two dots
        /// and a space are each refused.
        /// </summary>
        [Theory]
        [InlineData("/etc/passwd", "Z12DJ001")]
        [InlineData("f", "../Z12DJ001")]
        [InlineData("a/.. /b", "Z12DJ001")]
        public void NamesThatLeaveTheFolderAreRefused(string name, string serial)
        {
            FileTypesLocator.Config(new ServicePreferences());
            Assert.Throws<ArgumentException>(() => Locate(FileTypes.Log, name: name, serial: serial));
            // Two dots inside a single name with no separator are allowed.
            Assert.Equal("a..b", Locate(FileTypes.Log, name: "a..b").FileName);
        }

        [Fact]
        public void DefaultsAreRestoredOnlyWhenMissing()
        {
            using (var dir = new TempDir())
            {
                FileTypesLocator.Config(new ServicePreferences());
                // Relative names like this resolve against the current directory.
                File.WriteAllText("servicePreferences_Default.xml", "default");
                // The true flag copies the _Default file when the real file is missing.
                var preferences = new FileTypesLocator(FileTypes.ServicePreferences, true);
                Assert.Equal("default", File.ReadAllText(preferences.FullPath));
                File.WriteAllText(preferences.FullPath, "edited");
                // An existing file is left as edited and not overwritten by the default.
                new FileTypesLocator(FileTypes.ServicePreferences, true);
                Assert.Equal("edited", File.ReadAllText(preferences.FullPath));

                // A database default lies beside the program; the copy goes to the service folder.
                var request = new WcfFileTransferRequest { Type = FileTypes.FileTransferDatabase, FileName = "transfers" };
                // The default for a database file is named from the request's file name plus
                // _Default.db.
                var database = new FileTypesLocator(request);
                database.CreateDirectoryIfDoesNotExist();
                File.Delete(database.FullPath);
                File.WriteAllText("transfers_Default.db", "db");
                new FileTypesLocator(request, null, true);
                Assert.Equal("db", File.ReadAllText(database.FullPath));
                File.Delete(database.FullPath);

                // Nothing to restore from: the file stays missing and nothing throws.
                File.Delete("transfers_Default.db");
                Assert.False(File.Exists(new FileTypesLocator(request, null, true).FullPath));
            }
        }

        [Fact]
        public void LegacyServiceFolderIsMovedOrCreated()
        {
            // The legacy folder is named after the service port; the expected one is
            // DefaultFileServer, both under the shared root.
            var preferences = new ServicePreferences { ServicePort = 8123 };
            string expected = Path.Combine(ProgramData, "DefaultFileServer");
            string legacy = Path.Combine(ProgramData, "8123");
            try
            {
                if (Directory.Exists(expected)) Directory.Delete(expected, true);
                Directory.CreateDirectory(legacy);
                File.WriteAllText(Path.Combine(legacy, "kept.txt"), "kept");
                // Migration moves the legacy folder and its contents to the new name.
                FileTypesLocator.Config(preferences, migrateLegacyDirectories: true);
                Assert.False(Directory.Exists(legacy));
                Assert.Equal("kept", File.ReadAllText(Path.Combine(expected, "kept.txt")));

                Directory.Delete(expected, true);
                // With no legacy folder, migration creates an empty one instead.
                FileTypesLocator.Config(preferences, migrateLegacyDirectories: true);
                Assert.True(Directory.Exists(expected));
                Assert.Empty(Directory.GetFileSystemEntries(expected));
            }
            finally
            {
                // Both folders live outside any temporary folder, so they are removed even when an
                // assert fails.
                if (Directory.Exists(legacy)) Directory.Delete(legacy, true);
                if (Directory.Exists(expected)) Directory.Delete(expected, true);
            }
        }

        [Fact]
        public void DirectoryHelpersCreateAndEmptyTheFolder()
        {
            using (var dir = new TempDir())
            {
                FileTypesLocator.Config(new ServicePreferences { FileServerPath = dir.Path });
                var locator = Locate(FileTypes.PocketSignature);
                locator.CreateDirectoryIfDoesNotExist();
                File.WriteAllText(Path.Combine(locator.Directory, "1.json"), "{}");
                File.WriteAllText(Path.Combine(locator.Directory, "2.txt"), "");
                // Only files matching the pattern are deleted; the .txt file stays.
                locator.DeleteFilesInDirectory("*.json");
                Assert.Equal(new[] { "2.txt" }, Directory.GetFiles(locator.Directory).Select(Path.GetFileName));
            }
        }

        [Fact]
        public void ArchiveImageNamesGiveTheirFolder()
        {
            var time = new DateTime(2020, 12, 1, 13, 14, 15);
            string open = ArchiveImageFileOps.GetFileName(time, "Z12DJ001", 4, false);
            string closed = ArchiveImageFileOps.GetFileName(new WcfSession { SerialNumber = "Z12DJ001", EndTimeString = ArchiveImageFileOps.GetTimeStampString(time) }, 12, true);
            // Names are Dwr, a two-digit drawer, Open or Closed, the time stamp digits, the
            // serial, then .jpg.
            Assert.Equal("Dwr04Open20201201131415Z12DJ001.jpg", open);
            Assert.Equal("Dwr12Closed20201201131415Z12DJ001.jpg", closed);
            string folder = Path.Combine("/srv", "ArchiveImages", "2020", "12", "Z12DJ001");
            // The folder (ArchiveImages, year, month, serial) is recovered from the name alone.
            Assert.Equal(folder, ArchiveImageFileOps.GetDirectoryPathFromFileName(open, "/srv"));
            Assert.Equal(folder, ArchiveImageFileOps.GetDirectoryPathFromFileName(closed, "/srv"));

            FileTypesLocator.Config(new ServicePreferences { FileServerPath = "/srv" });
            // The locator puts archive images in that same folder.
            Assert.Equal(Path.Combine(folder, closed), Locate(FileTypes.ArchiveImage, name: closed).FullPath);
        }
    }
}
