/*
 * Result codes for operations across the system, from Success through RestartRequired. Every
 * member has an explicit value, running from 0 to 90 with no gaps, so a code keeps its number even
 * if members are reordered.
 */
namespace ToolControlSystem.Enums
{
    public enum ConditionCodes
    {
        /// <summary>
        /// Success is 0, the default value, so an unset code reads as success and every failure is
        /// nonzero.
        /// </summary>
        Success = 0,
        UndefinedError = 1,
        UnhandledException = 2,
        ProgramFileMissing = 3,
        ProgramFileFormatError = 4,
        UnknownProgrammingError = 5,
        /// <summary>
        /// Codes 6 to 8 are the timeout variants for responses and connections.
        /// </summary>
        ResponseTimeout = 6,
        InitialConnectionTimeout = 7,
        ConnectionTimeout = 8,
        InvalidFinalBootStatus = 9,
        BadResponse = 10,
        ProcessCancelled = 11,
        ProgrammingAttemptsExceeded = 12,
        NoDataFound = 13,
        SerialPortNotAvailable = 14,
        /// <summary>
        /// Codes 15 to 22 concern cameras.
        /// </summary>
        CameraInitialStatusReportTimeout = 15,
        UnconfiguredCamera = 16,
        CameraSystemDataDoesNotMatch = 17,
        UnexpectedCameraConnection = 18,
        CameraSubSystemInitFailed = 19,
        CameraSyncTestFailed = 20,
        CameraHardwareCommunicationFailed = 21,
        CameraCalibrationRequired = 22,
        /// <summary>
        /// Codes 23 to 27 concern the lock board and locks.
        /// </summary>
        LockBoardTimeoutWaitingForResponse = 23,
        StateChangeFailure = 24,
        LockBoardPowerDownAllCamerasFailure = 25,
        LockFailure = 26,
        LockHardwareNotInitialized = 27,
        DatabaseFailure = 28,
        DatabasePermissionsFailure = 29,
        /// <summary>
        /// Codes 28 to 33 separate database failures by stage: general, permissions, server
        /// connect, database connect, login and timeout.
        /// </summary>
        DatabaseFailureServerConnect = 30,
        DatabaseFailureDbConnect = 31,
        DatabaseFailureLogin = 32,
        DatabaseTimeout = 33,
        TimeMismatch = 34,
        InvalidUriFormat = 35,
        NoSuchHostFound = 36,
        /// <summary>
        /// Codes 35 to 41 describe network and endpoint failures.
        /// </summary>
        ConnectionRefusedByHost = 37,
        NoExternalNetwork = 38,
        UnknownSocketError = 39,
        UnknownEndpointNotFoundError = 40,
        PossibleCertificateError = 41,
        SerialNumberNotFound = 42,
        ReportContainsNoHeaders = 43,
        InvalidCredentials = 44,
        InvalidPermissions = 45,
        ValidationFailure = 46,
        NotLoggedIn = 47,
        InvalidArgument = 48,
        InvalidCulture = 49,
        InvalidDeviceType = 50,
        FilePermissionsError = 51,
        PathTooLong = 52,
        FileServerNotAvailable = 53,
        FileDoesNotExist = 54,
        ErrorSavingFileToCache = 55,
        DeviceNotOnline = 56,
        DeviceBusy = 57,
        ServiceNotInitialized = 58,
        ServiceNotRunning = 59,
        CommunicationException = 60,
        IncorrectSoftwareVersion = 61,
        PendingSoftwareUpdate = 62,
        NoServiceConnection = 63,
        ChannelNotOpen = 64,
        ObjectIsNull = 65,
        /// <summary>
        /// Codes 66 to 70 are license checks; 83, 84, 86 and 89 are further license conditions.
        /// </summary>
        LicenseNotInstalled = 66,
        LicenseToolCribAtMaximum = 67,
        LicenseSignatureInvalid = 68,
        LicenseInstallationIdNoMatch = 69,
        LicenseExpired = 70,
        UnsupportedGuiType = 71,
        NotImplemented = 72,
        /// <summary>
        /// Codes 73 to 77 are locker unlock outcomes.
        /// </summary>
        LockerDoorClosedWhileUnlocking = 73,
        LockerDoorNotOpened = 74,
        LockerFailedToEnergize = 75,
        LockerDidNotUnlock = 76,
        LockerDoorClosedNotLocked = 77,
        /// <summary>
        /// Codes 78 to 81 report hardware that is unavailable or whose commands fail or time out.
        /// </summary>
        HardwareErrorDoesNotSupportLogin = 78,
        HardwareNotAvailable = 79,
        HardwareCommandFailed = 80,
        HardwareCommandTimeout = 81,
        InitializationErrorPreventsOperation = 82,
        ServiceNotLicensed = 83,
        SmartDevicesNotLicensed = 84,
        DeactivatedDevice = 85,
        LicensedToolCribSeatNotAvailable = 86,
        MissingExpectedItem = 87,
        ExpectedItemMismatch = 88,
        ServiceDemoLicenseExpired = 89,
        RestartRequired = 90
    }
}
