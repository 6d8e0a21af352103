/*
 * Parses a four-part dotted version and compares it with other versions to decide whether an
 * update is allowed. Only the major part counts in the update check, while SameVersion compares
 * all four parts.
 */
using System;
using Common;
using System.Collections.Generic;
using System.Linq;
using ToolControlSystem.Enums;

namespace ToolControlOperations
{
    public class SoftwareVersion
    {
        private readonly uint MajorVersion, SubVersion, MinorVersion, BuildNumber;

        public SoftwareVersion(string versionString)
        {
            // Exactly four dot-separated parts are required. Each part must parse as a uint, so a
            // negative or non-numeric part makes uint.Parse throw.
            var versionParts = versionString.Split('.');
            if (versionParts.Length != 4)
            {
                throw new ArgumentException("versionString " + versionString + " is invalid");
            }
            MajorVersion = uint.Parse(versionParts[0]);
            SubVersion = uint.Parse(versionParts[1]);
            MinorVersion = uint.Parse(versionParts[2]);
            BuildNumber = uint.Parse(versionParts[3]);
        }

        private bool CanUpdateTo(SoftwareVersion newVersion, DeviceHardwareTypes hardware)
        {
            return CanUpdateTo(newVersion);
        }

        public bool CanUpdateTo(SoftwareVersion newVersion)
        {
            if (MajorVersion > newVersion.MajorVersion)
            {
                Log.Write(Log.Type.WARNING, "Cannot downgrade major software version");
                return false;
            }

            // Okay
            return true;
        }

        public bool SameVersion(SoftwareVersion otherVersion)
        {
            return (BuildNumber == otherVersion.BuildNumber &&
                    MinorVersion == otherVersion.MinorVersion &&
                    SubVersion == otherVersion.SubVersion &&
                    MajorVersion == otherVersion.MajorVersion);
        }

        /// <summary>
        /// Tries every DeviceHardwareTypes value through the hardware-specific CanUpdateTo overload
        /// and lists the ones refused. An empty list means no hardware blocks the update.
        /// </summary>
        public List<DeviceHardwareTypes> UnsupportedHardware(SoftwareVersion updateVersion)
        {
            IEnumerable<DeviceHardwareTypes> values = System.Enum.GetValues(typeof(DeviceHardwareTypes)).Cast<DeviceHardwareTypes>();
            List<DeviceHardwareTypes> unsupported = new List<DeviceHardwareTypes>();
            foreach (DeviceHardwareTypes hardware in values)
            {
                if (CanUpdateTo(updateVersion, hardware) == false)
                {
                    unsupported.Add(hardware);
                }
            }
            return unsupported;
        }

        public override string ToString()
        {
            return string.Format("{0}.{1}.{2}.{3}", MajorVersion, SubVersion, MinorVersion, BuildNumber);
        }
    }
}
