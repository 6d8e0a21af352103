/*
 * Shared constants for the service, its databases and size limits, plus the kinds of tag
 * collision.
 */
using Common;

namespace ToolControlSystem
{
    public enum TagCollisionTypes
    {
        Location,
        Tool,
        MasterTool
    }

    public static class ToolControlConsts
    {
        public const string SoftwareVersion = "9.0.4.0";

        public const string ServiceWindowsNameDefault = "ToolControlService";
        /// <summary>
        /// 4194304 equals 4 × 1024 × 1024.
        /// </summary>
        public const int MaxEmployeeImageSize = 4194304;
        /// <summary>
        /// Typed ushort, so any value fits the 0 to 65535 port number range.
        /// </summary>
        public const ushort ServicePortDefault = 59008;
        public const int MaxLicenseFileSize = 500000;
        public const int ROOT_LOCATION_ID = 1;
        public const string ServiceDefaultDatabaseName = "ToolControlSystem";
        public const string AdminClientDatabaseName = "AdminClient";
        public const string DeviceDatabaseName = "Device";
        public const string DefaultDatabaseUserName = "ToolControlSystem_User";
        public const string DefaultNewToolCribSerialNumber = "Z99AA000";
        public const int MAX_TOOLBOX_DRAWERS = 14;
    }
}
