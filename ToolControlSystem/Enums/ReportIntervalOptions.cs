/*
 * Three range modes: a pair of dates, or a count of days back or forward.
 */
namespace ToolControlSystem.Enums
{
    public enum ReportIntervalOptions
    {
        BetweenDates,
        InTheLastXDays,
        InTheNextXDays,
    }
}
