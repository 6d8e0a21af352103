/*
 * Battery states numbered 0 to 3, converted for display by BatteryStateLocalizedEnumConverter.
 */
using Common;
using System.ComponentModel;

namespace ToolControlSystem.Enums
{
    [TypeConverter(typeof(BatteryStateLocalizedEnumConverter))]
    public enum BatteryState
    {
        Connected,
        Charging,
        Discharging,
        Disconnected
    }
}
