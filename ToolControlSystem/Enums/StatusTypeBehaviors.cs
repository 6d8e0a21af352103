/*
 * Four levels valued 0 to 3, from InfoOnly, the default, up to Alert.
 */
using System.ComponentModel;

namespace ToolControlSystem.Enums
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum StatusTypeBehaviors
    {
        InfoOnly,
        ManagedOutOfBox,
        Warning,
        Alert
    }
}
