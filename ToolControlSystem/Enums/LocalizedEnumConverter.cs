/*
 * Turns enum values into display text for type descriptors and bindings. ConvertTo looks up one
 * resource string per member and falls back to the member's name. It splits unnamed [Flags]
 * combinations into their members. The attribute keeps chosen members out of the look-up, and the
 * small subclasses give the converter parameterless constructors, each fixed to one enum.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using ToolControlSystem.LocalizedEnums;

namespace ToolControlSystem.Enums
{
    /// <summary>
    /// Marks an enum member that is always shown by its name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class NotLocalizedAttribute : Attribute
    {
    }

    /// <summary>
    /// Shows an enum value as the EnumStrings text named "EnumType_Value" for the current UI
    /// culture, or as its name where there is none or the member is [NotLocalized]. A combined
    /// [Flags] value shows each of its members' texts, separated by commas.
    /// </summary>
    public class LocalizedEnumConverter : EnumConverter
    {
        public LocalizedEnumConverter(Type type) : base(type)
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Only string output for this converter's own enum type is handled here, and any other
            // request, null included, goes to EnumConverter unchanged.
            if (destinationType != typeof(string) || value == null || value.GetType() != EnumType)
            {
                return base.ConvertTo(context, culture, value, destinationType);
            }
            // A value that names a member, even in a [Flags] enum, takes the single-text path, so
            // only unnamed combinations are split; for example, with Read = 1 and Write = 2, the
            // value 3 shows both texts.
            if (!Enum.IsDefined(EnumType, value) && EnumType.IsDefined(typeof(FlagsAttribute), false))
            {
                ulong bits = Convert.ToUInt64(value);
                // Zero-valued members are skipped, and bits that no member covers are dropped, so
                // an unnamed 0 gives an empty string.
                var members = Enum.GetValues(EnumType).Cast<object>()
                    .Where(v => Convert.ToUInt64(v) != 0 && (bits & Convert.ToUInt64(v)) == Convert.ToUInt64(v));
                return string.Join(", ", members.Select(GetText));
            }
            return GetText(value);
        }

        private string GetText(object value)
        {
            string name = Enum.GetName(EnumType, value);
            // Null means the value has no member; this happens for a non-[Flags] enum, and its
            // number is shown instead.
            if (name == null)
            {
                return value.ToString();
            }
            if (EnumType.GetField(name).IsDefined(typeof(NotLocalizedAttribute), false))
            {
                return name;
            }
            // The key uses the type's short name, and the text follows CurrentUICulture rather
            // than the culture argument.
            return EnumStrings.ResourceManager.GetString(EnumType.Name + "_" + name, CultureInfo.CurrentUICulture) ?? name;
        }
    }

    public class AudioAlertLocalizedEnumConverter : LocalizedEnumConverter
    {
        public AudioAlertLocalizedEnumConverter() : base(typeof(AudioAlertLevel)) { }
    }

    public class AuditToolTypesLocalizedEnumConverter : LocalizedEnumConverter
    {
        public AuditToolTypesLocalizedEnumConverter() : base(typeof(AuditToolTypes)) { }
    }

    public class AuditConfirmationTypesLocalizedEnumConverter : LocalizedEnumConverter
    {
        public AuditConfirmationTypesLocalizedEnumConverter() : base(typeof(AuditConfirmationTypes)) { }
    }

    public class BatteryStateLocalizedEnumConverter : LocalizedEnumConverter
    {
        public BatteryStateLocalizedEnumConverter() : base(typeof(BatteryState)) { }
    }

    public class ImageStorageOptionsLocalizedEnumConverter : LocalizedEnumConverter
    {
        public ImageStorageOptionsLocalizedEnumConverter() : base(typeof(ImageStorageOptions)) { }
    }

    public class LanguagesLocalizedEnumConverter : LocalizedEnumConverter
    {
        public LanguagesLocalizedEnumConverter() : base(typeof(Languages)) { }
    }

    public class ScheduledReportDateTypesLocalizedEnumConverter : LocalizedEnumConverter
    {
        public ScheduledReportDateTypesLocalizedEnumConverter() : base(typeof(ScheduledReportDateTypes)) { }
    }
}
