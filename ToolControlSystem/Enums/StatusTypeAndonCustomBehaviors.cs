/*
 * Three behaviours, with None = 0 as the default, then Solid and Blink.
 */
using System.ComponentModel;

namespace ToolControlSystem.Enums
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum StatusTypeAndonCustomBehaviors
    {
        None,
        Solid,
        Blink
    }
}
