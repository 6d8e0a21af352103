/*
 * Three audio alert levels with fixed values 0 to 2, converted for display by
 * AudioAlertLocalizedEnumConverter.
 */
using System.ComponentModel;
using Common;

namespace ToolControlSystem.Enums
{
    [TypeConverter(typeof(AudioAlertLocalizedEnumConverter))]
    public enum AudioAlertLevel
    {
        SinglePlay = 0,
        LoggedIn = 1,
        Continuous = 2
    }
}
