/*
 * Two directions, with Up = 0 as the default and Down = 1.
 */
namespace ToolControlSystem.Enums
{
    public enum ReportNodeDirection
    {
        Up,
        Down
    }
}
