using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ToolControlSystem.Attributes;

namespace ToolControlSystem.Enums
{
    [Serializable]
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum ReportHeadersEnum
    {
        /// <summary>
        /// Values are implicit ordinals, so inserting a header shifts every later value.
        /// </summary>
        [NotLocalized] RootObject,
        WorkOrder,
        IssuedTime,
        IssuedQuantityObject,
        IssuedQuantity,
        EmployeeObject,
        /// <summary>
        /// Raw ID columns are marked NotLocalized, while the name columns next to them are
        /// localized.
        /// </summary>
        [NotLocalized] EmployeeID,
        DisplayName,
        FirstName,
        LastName,
        MiddleName,
        Title,
        EmployeeCustomerID,
        ToolObject,
        ToolCustomerID,
        SerialNumber,
        User01,
        User02,
        Drawer,
        ColorTag,
        ToolQuantityObject,
        TotalQuantity,
        AvailableQuantity,
        TotalIssuedQuantity,
        PartNumber,
        ToolID,
        Description,
        IssueBehavior,
        Units,
        DeviceLocationObject,
        DeviceCustomerID,
        DeviceName,
        DeviceNotes,
        WorkLocationName,
        SubLocationName,
        EventTime,
        EventAction,
        EventDrawer,
        EventWorkOrder,
        DataType,
        DataWas,
        DataIs,
        Data,
        AffectedEmployeeObject,
        /// <summary>
        /// The Affected and Responsible blocks repeat the Employee block's layout, with the same
        /// column order and the same NotLocalized ID.
        /// </summary>
        [NotLocalized] AffectedEmployeeID,
        AffectedDisplayName,
        AffectedFirstName,
        AffectedLastName,
        AffectedMiddleName,
        AffectedTitle,
        AffectedEmployeeCustomerID,
        ParentSourceLocation,
        SourceLocation,
        ParentDestLocation,
        DestLocation,
        GenericLocation,
        ParentAffectedEmployee,
        ParentGroupLocation,
        GroupName,
        Accesses,
        DeviceSerialNumber,
        ProfileName,
        ProfileSource,
        /// <summary>
        /// UnsupportedColumn sits mid-list, so moving it would renumber every header after it.
        /// </summary>
        UnsupportedColumn,
        MaintenanceType,
        [NotLocalized] MaintenanceTypeID,
        DateLastMaintenance,
        Cycles,
        Uses,
        Issues,
        DueDate,
        WarningMaintCycles,
        WarningUses,
        WarningIssues,
        WarningDays,
        OverdueMaintCycles,
        OverdueUses,
        OverdueIssues,
        OverdueDays,
        MaintenanceObject,
        ToolStorageLocationName,
        ToolStorageCustomerID,
        ToolStorageLocationNotes,
        ToolLocationObject,
        ResponsibleEmployeeObject,
        ResponsibleEmployeeID,
        ResponsibleDisplayName,
        ResponsibleFirstName,
        ResponsibleLastName,
        ResponsibleMiddleName,
        ResponsibleTitle,
        ResponsibleEmployeeCustomerID,
        MasterToolID,
        ReturnVerificationName,
        IssueVerificationName,
        MasterTotalQuantity,
        MasterAvailableQuantity,
        MasterTotalIssuedQuantity,
        MasterToolQuantityObject,
        DateApplied,
        StatusName,
        GenerateWarning,
        GenerateAlert,
        HideIssuedTool,
        [NotLocalized] StatusTypeId,
        TimesIssued,
        EventQuantity,
        UsageQuantity,
        Tag,
        MasterTag,
        ToolStatusId,
        IssuedToolId,
    }
}
