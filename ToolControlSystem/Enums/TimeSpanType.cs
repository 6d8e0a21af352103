/*
 * Two members, where TimeSpan = 0 is the default.
 */
namespace ToolControlSystem.Enums
{
    public enum TimeSpanType
    {
        TimeSpan,
        SinceLastScheduled,
    }
}
