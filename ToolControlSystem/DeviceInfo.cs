/*
 * Immutable description of a device type: part number, description, location type, battery
 * configuration, camera count and emulator flag, all fixed by the constructor.
 */
using ToolControlSystem.Enums;

namespace ToolControlSystem
{
    public class DeviceInfo
    {
        public string DefaultPartNumber { get; }

        public string DefaultDescription { get; }

        public LocationTypes Type { get; }

        public BatteryControlConfig BatteryConfig { get; }

        public int NumCameras { get; }

        public bool IsEmulator { get; }

        /// <summary>
        /// Stores the values as given, with no checks. isEmulator is false unless passed.
        /// </summary>
        public DeviceInfo(string pn, string desc, LocationTypes type, BatteryControlConfig batteryConfiguration, int numCameras, bool isEmulator = false)
        {
            DefaultPartNumber = pn;
            DefaultDescription = desc;
            Type = type;
            BatteryConfig = batteryConfiguration;
            NumCameras = numCameras;
            IsEmulator = isEmulator;
        }
    }
}
