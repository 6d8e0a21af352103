/*
 * Three date modes, converted by a dedicated converter type rather than the shared
 * LocalizedEnumConverter.
 */
using System.ComponentModel;

namespace ToolControlSystem.Enums
{
    [TypeConverter(typeof(ScheduledReportDateTypesLocalizedEnumConverter))]
    public enum ScheduledReportDateTypes
    {
        WeekDays,
        DayOfMonth,
        LastDayOfMonth
    }
}
