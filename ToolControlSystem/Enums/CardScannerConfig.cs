/*
 * Two card scanner settings; All is 0 and so the default value.
 */
namespace ToolControlSystem.Enums
{
    public enum CardScannerConfig
    {
        All,
        SdkDisabled
    }
}
