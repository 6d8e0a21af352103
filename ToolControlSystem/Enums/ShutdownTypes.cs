/*
 * Eight shutdown or close causes valued 0 to 7, where ShutdownOS = 0 is the default.
 */
namespace ToolControlSystem.Enums
{
    public enum ShutdownTypes
    {
        ShutdownOS,
        RestartOS,
        HardAppClose,
        SoftwareUpdate,
        BatteryLow,
        BatteryCritical,
        WindowsSessionEnding,
        DeactivatedFromService
    }
}
