/*
 * Report kinds valued 0 to 9 in order, converted by the localizing converter attached to the enum.
 * Adding members at the end keeps earlier values fixed.
 */
using System.ComponentModel;

namespace ToolControlSystem.Enums
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum ReportTypes
    {
        ToolsIssued,
        ToolInventory,
        MasterToolInventory,
        ToolStatus,
        ToolUsage,
        AccessSummary,
        DeviceMaintenance,
        ToolMaintenance,
        EventHistory,
        DeviceAccess,
    }
}
