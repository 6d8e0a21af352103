using System.ComponentModel;

namespace ToolControlSystem.Enums
{
    /// <summary>
    /// Values start at 1, so the default of 0 matches no member. NotUnique is 1, and the rest count
    /// up to DomainNotApproved = 9.
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum ValidationErrorTypes
    {
        NotUnique = 1,
        FieldCannotBeBlank,
        Invalid,
        CustomTextNotIdentical,
        ExceedsMaxLength,
        BadgesCannotMatch,
        ChangeProhibited,
        MustBeIntegerValue,
        DomainNotApproved
    }
}
