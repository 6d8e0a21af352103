/*
 * Three ways of authenticating a user, converted for display by LocalizedEnumConverter.
 */
using Common;
using System.ComponentModel;

namespace ToolControlSystem.Enums
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum AuthenticationMode
    {
        SelfContained,
        DomainBased,
        CurrentWindowsUser
    }
}
