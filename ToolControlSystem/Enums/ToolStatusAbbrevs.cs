using System.ComponentModel;

namespace ToolControlSystem.Enums
{
    /// <summary>
    /// NOTE: whenever an item is added here, its corresponding POCO type in Common must also be added in methods listed below.
    /// <br></br>- LocalInterfaceServICS:   
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum ToolStatusAbbrevs
    {
        /// <summary>
        /// These values are zero-based, one less than ToolStatuses, so Lost is 2 here and 3 in
        /// ToolStatuses.
        /// </summary>
        NotReceived = 0,
        ReplacementRequested = 1,
        Lost = 2,
        OutForMaintenance = 3,
        CalibrationRequested = 4,
        RepairRequested = 5,
        InspectionRequested = 6,
        NotAvailable = 7,
        MaintenanceOverdue = 8,
        MaintenancePending = 9,
        WrongTool = 10,
        OutForReplaceOrRepair = 11,
        NotIssued = 12,
        NotReturned = 13,
        IssuedPastDue = 14,
        NeedsConfirm = 15,
        DeviceOffline = 16,
        BadDrawerState = 17,
        DeviceHardwareError = 18,
        UnlockedWithKey = 19,
        LowBattery = 20,
        BatteryCritical = 21,
        DeviceLockedDown = 22,
        AccessTimeout = 23,
        ToolQuantityLow = 24,
        KitTemplateMismatch = 25,
        KitIncomplete = 26,
        CommunicationError = 27,
        NeedsVerification = 28,
        KitLowQuantity = 29,
        /// <summary>
        /// InfoConflict, 30, is the last value and pairs with ToolStatuses.InfoConflict, 31.
        /// </summary>
        InfoConflict = 30,
    }
}
