/*
 * Maps each kind of transfer request to a file name and a directory, for either the service or a
 * client, and provides helpers to restore a missing file from a default copy and to create or
 * empty that directory. A static Config overload sets process-wide state that every later instance
 * reads: service or client mode, the configured file server, and the per-service subdirectory
 * under the machine-wide application data folder. A constructor validates the request's name and
 * serial number, picks the path in one switch, stores FileName and Directory, and can then restore
 * a default file. Instance properties never change after construction, but the static state
 * changes whenever Config is called again.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using ToolControlSystem;
using ToolControlSystem.Enums;
using Log = Common.Log;

namespace ToolControlOperations.FileTransfer
{
    public class FileTypesLocator
    {
        /// <summary>
        /// If server creates an instance of this class, the file server will be determined
        /// by what was set in Config.  Cannot get the file server from the client machine.
        /// </summary>
        private static bool mIsService = false;
        /// <summary>
        /// Non-null only when the service Config supplies a path; otherwise the constructor falls
        /// back to the service directory under program data.
        /// </summary>
        private static string mFileServer;
        /// <summary>
        /// The machine-wide application data folder, then "Tool Control System", then the running
        /// executable's name without its extension. For example, a process started from Service.exe
        /// gets ...\Tool Control System\Service.
        /// </summary>
        private static readonly string mProgramDataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Tool Control System", Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName));
        /// <summary>
        /// The subfolder of mProgramDataDir: "DefaultFileServer" for the service, or computer name
        /// plus port for a client. While it is still null, ProgramData_Service_Dir is
        /// mProgramDataDir itself.
        /// </summary>
        private static string mServicePath;


        /// <summary>
        /// Call this to configure how the class determines directory path as a server
        /// </summary>
        public static void Config(ServicePreferences preferences, bool migrateLegacyDirectories = false)
        {
            mIsService = true;
            mFileServer = preferences.FileServerPath; // if null, eventually uses C:/ProgramData directories
            // Every service instance uses this one fixed subfolder, whatever its port. Folders
            // named by port are handled by MigrateServiceLegacyDirectories.
            mServicePath = FileDirectoryConstants.SERVICE_DEFAULT_FILE_SERVER_DIRECTORY;
            // Migration must come after mServicePath is assigned, because ProgramData_Service_Dir
            // is built from it.
            if (migrateLegacyDirectories)
            {
                MigrateServiceLegacyDirectories(preferences);
            }
        }

        /// <summary>
        /// Client call this to configure how the class determines the directory path
        /// </summary>
        public static void Config(AdminServiceConnectionInfo serviceConnectInfo)
        {
            // Client mode makes the switch resolve license, update, device key and signature paths
            // the client way (mostly under program data) instead of the service's relative
            // folders.
            mIsService = false;
            mFileServer = null; // client will never use this
            // if the service (server) is reached on an IP address (instead of computer name) and the service is running
            // multiple instances, the directories will not be contained to a single computer.  The "port" will need
            // to be used as a "tag" to keep the files separate.  Admin client cannot be used with IP connection settings.
            mServicePath = Path.Combine(serviceConnectInfo.ComputerName, serviceConnectInfo.Port.ToString());
        }

        /// <summary>
        /// Does work only when the expected service directory is absent, so later starts skip it.
        /// Example: with ServicePort 8000 it looks for &lt;program data&gt;\8000 and renames it to
        /// &lt;program data&gt;\DefaultFileServer. If that folder is missing too, it creates the
        /// empty expected directory. Exceptions from Move or CreateDirectory reach Config's caller.
        /// </summary>
        private static void MigrateServiceLegacyDirectories(ServicePreferences preferences)
        {
            if (!System.IO.Directory.Exists(ProgramData_Service_Dir))
            {
                Log.Write("Expected directory missing: " + ProgramData_Service_Dir);
                string servicePortsDir = GetProgramDataServiceDir(preferences.ServicePort.ToString());
                if (System.IO.Directory.Exists(servicePortsDir))
                {
                    Log.Write("Moving " + servicePortsDir + " to " + ProgramData_Service_Dir);
                    System.IO.Directory.Move(servicePortsDir, ProgramData_Service_Dir);
                }
                else
                {
                    Log.Write("Legacy directory missing: " + servicePortsDir);
                    Log.Write("Creating empty expected directory: " + ProgramData_Service_Dir);
                    System.IO.Directory.CreateDirectory(ProgramData_Service_Dir);
                }
            }
        }

        public string FileName { get; }
        public string Directory { get; }
        /// <summary>
        /// Path.Combine keeps a relative Directory relative. For types whose directory is empty or
        /// a bare constant (ServiceKey, firmware, service-mode updates and licenses), FullPath
        /// therefore resolves against the process's current directory.
        /// </summary>
        public string FullPath => Path.Combine(Directory, FileName);

        /// <summary>
        /// Recomputed on every read, so it follows the latest Config call.
        /// </summary>
        private static string ProgramData_Service_Dir => GetProgramDataServiceDir(mServicePath);

        /// <summary>
        /// A null servicePath becomes empty, which makes the result mProgramDataDir itself.
        /// </summary>
        private static string GetProgramDataServiceDir(string servicePath) => Path.Combine(mProgramDataDir, servicePath ?? string.Empty);

        /// <summary>
        /// Rejects rooted values, and any segment (split on both separator characters) that
        /// contains ".." and is made only of dots and spaces. Examples: "A12/.." and ".. " throw
        /// ArgumentException, while "v1..2" passes because trimming trailing dots and spaces leaves
        /// text. Null or empty returns at once, which lets requests without a name or serial number
        /// through.
        /// </summary>
        private static void EnsureRelativeWithoutParent(string value)
        {
            if (string.IsNullOrEmpty(value)) return;
            if (Path.IsPathRooted(value)) throw new ArgumentException("Improperly formed path: " + value);
            foreach (var part in value.Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar))
            {
                if (part.Contains("..") && part.TrimEnd('.', ' ').Length == 0)
                {
                    throw new ArgumentException("Improperly formed path: " + value);
                }
            }
        }


        /// <summary>
        /// Temporary file transfer directory used as the landing spot of wcf prepared file transfer
        /// </summary>
        public static string TemporaryFileDir => Path.Combine(ProgramData_Service_Dir, "transfertemp");


        /// <summary>
        /// The file server root is the override if given, else the configured server path, else the
        /// service directory under program data. Only some types use that root; others go under
        /// mProgramDataDir, TemporaryFileDir or a relative constant. Both request strings are
        /// checked before the switch because several cases put them straight into a path. A type
        /// with no case throws NotImplementedException.
        /// </summary>
        public FileTypesLocator(ToolControlSystem.Wcf.WcfFileTransferRequest fileInfo, string fileServerOverride = null, bool restoreFromDefaultIfDoesNotExist = false)
        {
            string directory;
            string fileName;
            // Stays null for every type without a default copy, so a restore request for those
            // types only logs an error.
            string defaultFilePath = null;
            string fileServer = fileServerOverride ?? mFileServer ?? ProgramData_Service_Dir;
            EnsureRelativeWithoutParent(fileInfo.FileName);
            EnsureRelativeWithoutParent(fileInfo.SerialNumber);
            switch (fileInfo.Type)
            {
                // Image names embed the index and the timestamp ticks; for example, TypeIndex 7
                // with ticks 100 gives "Employee7-100.jpg", so a new timestamp yields a new file
                // name.
                case FileTypes.EmployeeImage:// employee image (server)
                    fileName = $"Employee{fileInfo.TypeIndex}-{fileInfo.TimeStampTicks}.jpg";
                    directory = Path.Combine(fileServer, FileDirectoryConstants.IMAGES_DIRECTORY, FileDirectoryConstants.EMPLOYEE_IMAGES);
                    break;
                case FileTypes.InventoryImage:
                    fileName = $"Inventory{fileInfo.TypeIndex}-{fileInfo.TimeStampTicks}.jpg";
                    directory = Path.Combine(fileServer, FileDirectoryConstants.IMAGES_DIRECTORY, FileDirectoryConstants.INVENTORY_IMAGES);
                    break;
                case FileTypes.VerificationImage:
                    fileName = $"Verifications{fileInfo.TypeIndex}-{fileInfo.TimeStampTicks}.jpg";
                    directory = Path.Combine(fileServer, FileDirectoryConstants.IMAGES_DIRECTORY, FileDirectoryConstants.VERIFICATION_IMAGES);
                    break;
                case FileTypes.ArchiveImage:
                    // Archive image not by serial number
                    fileName = fileInfo.FileName;
                    // Archive files will be stored based on the metadata in their file name, which includes date and timestamp.
                    directory = ArchiveImageFileOps.GetDirectoryPathFromFileName(fileInfo.FileName, fileServer);
                    break;
                // Device files sit in a per-device folder under DeviceData named by the serial
                // number; for example, serial "SN1" gives DeviceData\SN1\Database\SN1.zip.
                case FileTypes.DatabaseFile:
                    fileName = $"{fileInfo.SerialNumber}.zip";
                    directory = Path.Combine(fileServer, FileDirectoryConstants.DEVICE_DATA_DIRECTORY, fileInfo.SerialNumber, FileDirectoryConstants.DATABASE);
                    break;
                // FoamFile and FoamFileNew both use Drawer{index}.txt and differ only by folder
                // (DrawerArchive versus NewFoamFiles). FoamFileAligned shares the DrawerArchive
                // folder and adds an _Aligned suffix.
                case FileTypes.FoamFile:
                    fileName = $"Drawer{fileInfo.TypeIndex}.txt";
                    directory = Path.Combine(fileServer, FileDirectoryConstants.DEVICE_DATA_DIRECTORY, fileInfo.SerialNumber, FileDirectoryConstants.FOAM_FILES);
                    break;
                case FileTypes.FoamFileAligned:
                    fileName = $"Drawer{fileInfo.TypeIndex}_Aligned.txt";
                    directory = Path.Combine(fileServer, FileDirectoryConstants.DEVICE_DATA_DIRECTORY, fileInfo.SerialNumber, FileDirectoryConstants.FOAM_FILES);
                    break;
                case FileTypes.FoamFileNew:
                    fileName = $"Drawer{fileInfo.TypeIndex}.txt";
                    directory = Path.Combine(fileServer, FileDirectoryConstants.DEVICE_DATA_DIRECTORY, fileInfo.SerialNumber, FileDirectoryConstants.NEW_FOAM_FILES);
                    break;
                case FileTypes.TrainedDrawerImage:
                    fileName = $"Drawer{fileInfo.TypeIndex}TrainingImage.jpg";
                    directory = Path.Combine(fileServer, FileDirectoryConstants.DEVICE_DATA_DIRECTORY, fileInfo.SerialNumber, FileDirectoryConstants.TRAINING_IMAGES);
                    break;
                case FileTypes.WindowsEventsLog:
                    // Device
                    fileName = $"{fileInfo.SerialNumber}_WindowsLog.evtx";
                    // Uses this process's own program data folder, not the file server, so the
                    // service and a client resolve different locations.
                    directory = Path.Combine(mProgramDataDir, FileTypesLocator.FileDirectoryConstants.LOG_DIRECTORY);
                    break;
                // The firmware directory is the same relative constant in both modes, so these
                // four paths resolve against the current directory.
                case FileTypes.FirmwareConfig:
                    fileName = "firmware.xml";
                    directory = FileDirectoryConstants.DEVICE_FIRMWARE_DIRECTORY;
                    break;
                case FileTypes.CameraFirmware:
                    fileName = "Camera.s28";
                    directory = FileDirectoryConstants.DEVICE_FIRMWARE_DIRECTORY;
                    break;
                case FileTypes.LockBoardFirmware:
                    fileName = "LockBoard.srec";
                    directory = FileDirectoryConstants.DEVICE_FIRMWARE_DIRECTORY;
                    break;
                case FileTypes.BatteryFirmware:
                    fileName = "BatteryControl.hex";
                    directory = FileDirectoryConstants.DEVICE_FIRMWARE_DIRECTORY;
                    break;
                case FileTypes.DrawerTrainingDiagnostics:
                    fileName = fileInfo.FileName;
                    // One folder per drawer; for example, TypeIndex 2 gives
                    // TrainingDiagnostics\Drawer 2. Aligner builds this type with an empty file
                    // name just to get Directory and clear it.
                    directory = Path.Combine(mProgramDataDir, FileTypesLocator.FileDirectoryConstants.TRAINING_DIAGNOSTICS, string.Format("Drawer {0}", fileInfo.TypeIndex));
                    break;
                case FileTypes.LicenseFile:
                    fileName = "license.xml";
                    // The service uses a relative LicenseFiles folder, while a client keeps its
                    // copy under its own program data folder.
                    directory = mIsService ? FileDirectoryConstants.LICENSE_FILES : Path.Combine(mProgramDataDir, FileDirectoryConstants.LICENSE_FILES);
                    break;
                case FileTypes.Log:
                    fileName = fileInfo.FileName;
                    directory = Path.Combine(mProgramDataDir, FileTypesLocator.FileDirectoryConstants.LOG_DIRECTORY);
                    break;
                case FileTypes.FilesFromDevice:
                    fileName = fileInfo.FileName;
                    // Each device's uploads land in their own subfolder of the transfer landing
                    // directory.
                    directory = Path.Combine(TemporaryFileDir, fileInfo.SerialNumber);
                    break;
                case FileTypes.SoundFileCustom:
                    // Enum.GetName returns null for an index that matches no SoundFiles member,
                    // which leaves the name as just ".wav". In the three sound cases the request's
                    // FileName is a subfolder of Audio, not the file's name.
                    fileName = Enum.GetName(typeof(ToolControlSystem.Enums.SoundFiles), fileInfo.TypeIndex) + ".wav";
                    directory = Path.Combine(fileServer, FileDirectoryConstants.AUDIO_DIRECTORY, fileInfo.FileName);
                    break;
                case FileTypes.SoundFileStatusWarning:
                    // The status and verification sounds carry no extension; for example,
                    // TypeIndex 4 gives "StatusType4".
                    fileName = string.Format("StatusType{0}", fileInfo.TypeIndex);
                    directory = Path.Combine(fileServer, FileDirectoryConstants.AUDIO_DIRECTORY, fileInfo.FileName);
                    break;
                case FileTypes.SoundFileVerification:
                    fileName = string.Format("Verification{0}", fileInfo.TypeIndex);
                    directory = Path.Combine(fileServer, FileDirectoryConstants.AUDIO_DIRECTORY, fileInfo.FileName);
                    break;
                case FileTypes.UpdateAdminClient:
                    fileName = "Installer_AdminClient.msi";
                    // Installers go in the relative Updates folder for the service, and under the
                    // service directory in this machine's program data for a client.
                    directory = mIsService ? FileDirectoryConstants.UPDATES_DIRECTORY : Path.Combine(ProgramData_Service_Dir, FileDirectoryConstants.UPDATES_DIRECTORY);
                    break;
                case FileTypes.UpdateDevice:
                    fileName = "Installer_Device.msi";
                    directory = mIsService ? FileDirectoryConstants.UPDATES_DIRECTORY : Path.Combine(ProgramData_Service_Dir, FileDirectoryConstants.UPDATES_DIRECTORY);
                    break;
                case FileTypes.UpdateToolCrib:
                    fileName = "Installer_ToolCrib.msi";
                    directory = mIsService ? FileDirectoryConstants.UPDATES_DIRECTORY : Path.Combine(ProgramData_Service_Dir, FileDirectoryConstants.UPDATES_DIRECTORY);
                    break;
                case FileTypes.UploadedDeviceLog:
                    fileName = fileInfo.FileName;
                    directory = TemporaryFileDir;
                    break;
                case FileTypes.EmployeeBiometrics:
                    fileName = $"{fileInfo.TypeIndex}.bin";
                    directory = Path.Combine(fileServer, FileDirectoryConstants.BIOMETRICS_DIRECTORY);
                    break;
                case FileTypes.FaceTemplate:
                    fileName = $"{fileInfo.TypeIndex}.tmp";
                    directory = Path.Combine(fileServer, FileDirectoryConstants.FACE_TEMPLATES_DIRECTORY);
                    break;
                case FileTypes.ToolCribZip:
                    fileName = fileInfo.FileName;
                    directory = TemporaryFileDir;
                    break;
                case FileTypes.ServicePreferences:
                    fileName = "servicePreferences.xml";
                    // With an empty directory, FullPath is just the file name in the current
                    // directory, and the default copy is likewise looked up there.
                    directory = string.Empty;
                    defaultFilePath = "servicePreferences_Default.xml";
                    break;
                case FileTypes.AdminClientPreferences:
                    fileName = "adminClientPreferences.xml";
                    directory = mProgramDataDir;
                    defaultFilePath = "adminClientPreferences_Default.xml";
                    break;
                case FileTypes.DeviceServiceAccessCode:
                    fileName = "srvc.txt";
                    directory = ProgramData_Service_Dir;
                    break;
                case FileTypes.FileTransferDatabase:
                    // The request's FileName is a base name: "transfers" would give transfers.db,
                    // with default transfers_Default.db.
                    fileName = fileInfo.FileName + ".db";
                    directory = ProgramData_Service_Dir;
                    defaultFilePath = fileInfo.FileName + "_Default.db";
                    break;
                case FileTypes.WirelessProfile:
                    fileName = fileInfo.FileName + ".xml";
                    directory = Path.Combine(ProgramData_Service_Dir, FileDirectoryConstants.WIRELESS_PROFILES_DIRECTORY);
                    break;
                case FileTypes.PocketSignature:
                    fileName = $"{fileInfo.TypeIndex}.json";
                    directory = Path.Combine(fileServer, FileTypesLocator.FileDirectoryConstants.DEVICE_DATA_DIRECTORY, fileInfo.SerialNumber, FileDirectoryConstants.POCKET_SIGNATURES_DIRECTORY);
                    break;
                case FileTypes.DrawerData:
                    fileName = $"{fileInfo.TypeIndex}.json";
                    directory = Path.Combine(fileServer, FileTypesLocator.FileDirectoryConstants.DEVICE_DATA_DIRECTORY, fileInfo.SerialNumber, FileDirectoryConstants.DRAWER_DATA_DIRECTORY);
                    break;
                case FileTypes.HeartBeatLog:
                    // A fixed name, so each device folder holds a single heartbeat file.
                    fileName = FileTypes.HeartBeatLog.ToString() + ".json";
                    directory = Path.Combine(fileServer, FileDirectoryConstants.DEVICE_DATA_DIRECTORY, fileInfo.SerialNumber);
                    break;
                case FileTypes.ServiceKey:
                    fileName = "tcs-s.xml";
                    directory = string.Empty; // always located where the exe is run.
                    break;
                case FileTypes.DeviceKey:
                    fileName = "tcs-d.xml";
                    // The service reads the key from its current directory, while a client reads
                    // it from its program data folder.
                    directory = mIsService ? string.Empty : mProgramDataDir;
                    break;
                case FileTypes.EmployeeSignature:
                    fileName = $"{fileInfo.TypeIndex}.enc";
                    // The session date is computed in both modes but used only by the service. For
                    // example, a session starting in month 3 gives <year>\03\<serial> below
                    // EmployeeSignatures. A client keeps all signatures in one flat folder.
                    var sessionStartTime = EventLogInfo.GetDateTimeFromSessionId(fileInfo.TypeIndex);
                    directory = Path.Combine(fileServer, FileTypesLocator.FileDirectoryConstants.EMPLOYEE_SIGNATURES);
                    if (mIsService) directory = Path.Combine(directory, sessionStartTime.Year.ToString(), sessionStartTime.Month.ToString("d2"), fileInfo.SerialNumber);
                    break;
                default:
                    throw new NotImplementedException();
            }

            FileName = fileName;
            Directory = directory;
            // Runs after both properties are set, because restoring copies to FullPath.
            if (restoreFromDefaultIfDoesNotExist)
            {
                RestoreDefaultIfDoesNotExist(defaultFilePath);
            }
        }

        /// <summary>
        /// Only Type is filled in, so FileName and SerialNumber are null. This suits types whose
        /// path uses neither; types that pass SerialNumber to Path.Combine get an
        /// ArgumentNullException.
        /// </summary>
        public FileTypesLocator(FileTypes type, bool restoreFromDefaultIfDoesNotExist = false) : this(new ToolControlSystem.Wcf.WcfFileTransferRequest { Type = type }, null, restoreFromDefaultIfDoesNotExist)
        {
        }


        /// <summary>
        /// Folder names used as path segments by the switch. Changing one moves where both the
        /// service and clients look for existing files.
        /// </summary>
        public class FileDirectoryConstants
        {
            public const string IMAGES_DIRECTORY = "Images";
            public const string EMPLOYEE_IMAGES = "Employee";
            public const string INVENTORY_IMAGES = "Inventory";
            public const string VERIFICATION_IMAGES = "Verifications";
            public const string ARCHIVE_IMAGES = "ArchiveImages";

            public const string DEVICE_FIRMWARE_DIRECTORY = "Firmware";
            public const string DEVICE_DATA_DIRECTORY = "DeviceData"; // Used for storing device specific folders
            public const string DATABASE = "Database";
            public const string TRAINING_IMAGES = "TrainingImages";
            public const string TRAINING_DIAGNOSTICS = "TrainingDiagnostics";
            public const string FOAM_FILES = "DrawerArchive";
            public const string NEW_FOAM_FILES = "NewFoamFiles";
            public const string LICENSE_FILES = "LicenseFiles";
            public const string AUDIO_DIRECTORY = "Audio";
            public const string UPDATES_DIRECTORY = "Updates";
            public const string LOG_DIRECTORY = "Log";
            public const string SERVICE_UPGRADE_FILES = "Update";
            public const string BIOMETRICS_DIRECTORY = "Biometrics";
            public const string FACE_TEMPLATES_DIRECTORY = "Faces";
            public const string WIRELESS_PROFILES_DIRECTORY = "WirelessProfiles";
            public const string POCKET_SIGNATURES_DIRECTORY = "PocketSignatures";
            public const string DRAWER_DATA_DIRECTORY = "DrawerData";
            public const string SERVICE_DEFAULT_FILE_SERVER_DIRECTORY = "DefaultFileServer";
            public const string EMPLOYEE_SIGNATURES = "EmployeeSignatures";
        }


        #region Restore Default

        /// <summary>
        /// Copies the default file only when FullPath is missing and the default exists. A missing
        /// default path, a missing default file, or any exception is only logged, so the
        /// constructor never fails here. An example exception is a missing target directory, which
        /// File.Copy does not create.
        /// </summary>
        private void RestoreDefaultIfDoesNotExist(string defaultFilePath)
        {
            try
            {
                if (!File.Exists(FullPath))
                {
                    if (string.IsNullOrEmpty(defaultFilePath))
                    {
                        Log.Write(Log.Type.ERROR, FullPath + " not found! Cannot restore default because no default file path found!");
                    }
                    else if (!File.Exists(defaultFilePath))
                    {
                        Log.Write(Log.Type.ERROR, FullPath + " not found! Cannot restore default because no default file (" + defaultFilePath + ") does not exist!");
                    }
                    else
                    {
                        Log.Write(Log.Type.WARNING, FullPath + " not found! Restoring default: " + defaultFilePath);
                        File.Copy(defaultFilePath, FullPath);
                    }
                }
            }
            catch (Exception e)
            {
                // Wrap in try/catch because we don't want this to cause an exception caused by something above.
                Log.Write(Log.Type.ERROR, $"We are going to ignore this exception and let the system handle the expected file being missing somewhere else: {e}");
            }
        }

        #endregion
        #region Directory and File Operation

        /// <summary>
        /// CreateDirectory also makes any missing parent folders, so one call builds a whole chain
        /// such as DeviceData\SN1\Database.
        /// </summary>
        public void CreateDirectoryIfDoesNotExist()
        {
            if (!System.IO.Directory.Exists(Directory))
            {
                System.IO.Directory.CreateDirectory(Directory);
            }
        }

        /// <summary>
        /// Deletes only files directly inside Directory that match the pattern (all by default),
        /// not subfolders. GetFiles throws if the directory is missing. A failure on one file is
        /// logged and the loop moves on to the next.
        /// </summary>
        public void DeleteFilesInDirectory(string filter = "*")
        {
            var deletedFiles = System.IO.Directory.GetFiles(this.Directory, filter);
            foreach (var file in deletedFiles)
            {
                try
                {
                    Log.Write($"Deleting {file}");
                    File.Delete(file);
                } catch(Exception e) {
                    Log.Write(e);
                }
            }
        }
        #endregion
    }
}
