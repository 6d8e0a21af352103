using System.ComponentModel;

namespace ToolControlSystem.Enums
{
    /// <summary>
    /// NOTE: whenever an item is added here, its corresponding POCO type in Common must also be added in methods listed below.
    /// <br></br>- LocalInterfaceServICS:   
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum ToolStatuses
    {
        /// <summary>
        /// ToolStatuses starts at 1, so 0 is not a valid status here, unlike in ToolStatusAbbrevs.
        /// </summary>
        NotReceived = 1,
        ReplacementRequested = 2,
        Lost = 3,
        OutForMaintenance = 4,
        CalibrationRequested = 5,
        RepairRequested = 6,
        InspectionRequested = 7,
        NotAvailable = 8,
        MaintenanceOverdue = 9,
        MaintenancePending = 10,
        WrongTool = 11,
        OutForReplaceOrRepair = 12,
        NotIssued = 13,
        NotReturned = 14,
        IssuedPastDue = 15,
        NeedsConfirm = 16,
        DeviceOffline = 17,
        BadDrawerState = 18,
        DeviceHardwareError = 19,
        UnlockedWithKey = 20,
        LowBattery = 21,
        BatteryCritical = 22,
        DeviceLockedDown = 23,
        AccessTimeout = 24,
        ToolQuantityLow = 25,
        KitTemplateMismatch = 26,
        KitIncomplete = 27,
        CommunicationError = 28,
        NeedsVerification = 29,
        KitLowQuantity = 30,
        /// <summary>
        /// There are 31 statuses, which matches the 31 ToolStatusSet and ToolStatusClear
        /// permissions.
        /// </summary>
        InfoConflict = 31,
    }

}
