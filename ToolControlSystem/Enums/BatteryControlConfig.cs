/*
 * Four battery and UPS setups, numbered 0 to 3 by declaration order.
 */
namespace ToolControlSystem.Enums
{
    public enum BatteryControlConfig
    {
        NoBatteriesOrUPS,
        UPS_Only,
        ExternalBatteriesOnly,
        ExternalBatteriesAndUPS
    }
}
