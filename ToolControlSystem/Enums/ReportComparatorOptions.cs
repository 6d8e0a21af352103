/*
 * Five comparisons valued 0 to 4, rising from LessThan to GreaterThan.
 */
namespace ToolControlSystem.Enums
{
    public enum ReportComparatorOptions
    {
        LessThan,
        LessThanOrEqual,
        Equal,
        GreaterThanOrEqual,
        GreaterThan,
    }
}
