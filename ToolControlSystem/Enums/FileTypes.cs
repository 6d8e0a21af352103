using System.ComponentModel;

namespace ToolControlSystem.Enums {
	public enum FileTypes {
		/// <summary>
		/// Every value is explicit and the numbers have gaps. Never reuse a skipped number or
		/// renumber an existing entry, because these values identify file kinds on both ends of a
		/// transfer. There is no member with value 0, so default(FileTypes) matches no named kind.
		/// </summary>
		TrainedDrawerImage = 2,             // Cropped Tool Drawer Image: 
		FoamFile = 3,                       // Foam File:
		Log = 4,                            // Log File:
		EmployeeImage = 12,                 // Employee Image:
		DatabaseBackup = 13,                // Database Backup:
		UpdateAdminClient = 15,             // Administration Client Update:
		UpdateDevice = 16,                  // Device Client Update:
		FilesFromDevice = 21,               // Utility files from device
		FoamFileNew = 25,                   // Optimized training foam: (Alignment finding reference spot...)
		WindowsEventsLog = 26,              // Windows Event Log:
		InventoryImage = 27,                // Inventory Image:
		LicenseFile = 33,                   // License File:
		EmployeeBiometrics = 34,            // Employee Biometrics Log File:
		FaceTemplate = 35,                  // Face template
		VerificationImage = 36,             // Verification image:
		SoundFileCustom = 37,               // Sound File (User-provided):
		SoundFileStatusWarning = 38,        // Sound File (Task Error):
		SoundFileVerification = 39,         // Sound File (Verification):
		ArchiveImage = 40,                  // Archive Image:
		ScheduledReport = 41,               // Scheduled Report:
		UpdateToolCrib = 42,                // ToolCrib Client Updates:
		ServicePreferences = 43,            // Service Preferences:
		AdminClientPreferences = 44,        // Admin Client Preferences:
		DeviceServiceAccessCode = 45,       // Device Service Access Code:
		DatabaseFile = 46,                  // Database File:
		UploadedDeviceLog = 47,             // Device-Uploaded Log File:
		FirmwareConfig = 50,                // Firmware Configuration:
		CameraFirmware = 51,                // Optical Camera Firmware:
		LockBoardFirmware = 52,             // Lock Board Firmware:
		BatteryFirmware = 53,               // Battery Control Firmware:
		DrawerTrainingDiagnostics = 54,     // Drawer Training Diagnostics:
		FoamFileAligned = 55,
		WirelessProfile = 56,               // Device's wireless network profile file
		PocketSignature = 57,               // Pocket Signature data
		DrawerData = 58,                    // Non-pocket-specific device data from part of drawer training
		DeviceParameters = 59,              // Device parameters from part of drawer training
		/// <summary>
		/// ServiceKey and DeviceKey are separate file kinds, 60 and 61. Keep them distinct so a key
		/// file is never stored or read as the other.
		/// </summary>
		ServiceKey = 60,                    // Used to encrypt communications between device and service
		DeviceKey = 61,                     // Used to encrypt communications between device and service
		EmployeeSignature = 62,             // An employee's signature captured while on the device
		ToolCribZip = 63,                   // Files uploaded from a tool crib
		FileTransferDatabase = 64,          // A database used by file transfers
		HeartBeatLog = 65                   // A device's heartbeat record
	}
}
