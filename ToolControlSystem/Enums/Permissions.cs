/*
 * Permission names with no explicit values, so each member takes the next integer from 0 in
 * declaration order, and the whole enum carries a localizing type converter. Inserting, removing
 * or reordering a member shifts the number of every member after it. The numbered tool-status Set
 * and Clear members are the only ones marked NotLocalized.
 */
using System.ComponentModel;

namespace ToolControlSystem.Enums
{
    /// <summary>
    /// NOTE: whenever an item is added here, its corresponding string must also be added in methods listed below.
    /// <br></br>- Local Database: MakeUserGroupAuthGrants
    /// <br></br>- Framework: ValidationUtils.StringToPermission
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum Permissions
    {
        /// <summary>
        /// First member, so it is 0, which is also the value of an unset Permissions field.
        /// </summary>
        EmployeeInfoView,
        EmployeeInfoEdit,
        EmployeeAddRemove,
        EmployeePhotoEdit,
        ContactInfoView,
        ContactInfoEdit,
        AdminAccessEdit,        // a.k.a User Group Memberships
        BadgeEdit,              // a.k.a Identification
        TempBadgeEdit,
        LocationInfoView,
        LocationWorkMove,
        LocationWorkEdit,
        LocationWorkIssueTo,
        LocationDeviceMove,
        LocationDeviceEdit,
        LocationDeviceAttendant,
        LocationDeviceIssueFrom,
        LocationOrgEdit,
        LocationEventView,
        NotificationsEdit,
        EmployeeSignatureView,
        GroupInfoView,
        GroupInfoEdit,
        GroupAddRemove,
        GroupMemberChange,  // includes Auth Grants
        MasterToolsEdit,
        TemplateEdit,
        VerificationsEdit,
        MaintenanceTypeEdit,
        UnitsEdit,
        ProfilesEdit,       // grant editing
        CertificationsEdit,
        AuditTypesEdit,
        NetworkSettings,    // site config editing
        SystemConfigEdit,   // parameter editing
        Diagnostics,
        ReportsShare,
        ScheduleReport,
        ToolTrainingDrawer,
        ToolTrainingSingle,
        DeviceAudit,
        DeviceAccess,
        DeviceVolume,
        DeviceDateTime,
        DeviceNetworkSettings,
        DeviceScreenCalibration,
        DeviceServiceDiagnostics,
        DeviceServiceAddRemove,
        DeviceITFunctionAccess,
        DeviceAccessWithMultipleDeviceIssuedTools,
        DeviceBypassBiometricScan,
        DeviceBypassSecondBadgeVerify,
        ToolInfoView,
        ToolTolerance,
        ToolCanEditInfo,
        ToolCanChangeHomeLocation,
        /// <summary>
        /// ToolStatusSet01 to ToolStatusSet31 follow ToolCanChangeHomeLocation, which is 55, so
        /// they take 56 to 86. That makes 31 slots, the same count as the members of ToolStatuses,
        /// whose values run from 1 to 31.
        /// </summary>
        [NotLocalized] ToolStatusSet01, [NotLocalized] ToolStatusSet02, [NotLocalized] ToolStatusSet03, [NotLocalized] ToolStatusSet04,
        [NotLocalized] ToolStatusSet05, [NotLocalized] ToolStatusSet06, [NotLocalized] ToolStatusSet07, [NotLocalized] ToolStatusSet08,
        [NotLocalized] ToolStatusSet09, [NotLocalized] ToolStatusSet10, [NotLocalized] ToolStatusSet11, [NotLocalized] ToolStatusSet12,
        [NotLocalized] ToolStatusSet13, [NotLocalized] ToolStatusSet14, [NotLocalized] ToolStatusSet15, [NotLocalized] ToolStatusSet16,
        [NotLocalized] ToolStatusSet17, [NotLocalized] ToolStatusSet18, [NotLocalized] ToolStatusSet19, [NotLocalized] ToolStatusSet20,
        [NotLocalized] ToolStatusSet21, [NotLocalized] ToolStatusSet22, [NotLocalized] ToolStatusSet23, [NotLocalized] ToolStatusSet24,
        [NotLocalized] ToolStatusSet25, [NotLocalized] ToolStatusSet26, [NotLocalized] ToolStatusSet27, [NotLocalized] ToolStatusSet28,
        [NotLocalized] ToolStatusSet29, [NotLocalized] ToolStatusSet30, [NotLocalized] ToolStatusSet31,
        /// <summary>
        /// ToolStatusClear01 to ToolStatusClear31 take 87 to 117, so a Set value plus 31 gives the
        /// Clear member with the same suffix. For example, ToolStatusSet05 is 60, and 60 plus 31
        /// gives 91, which is ToolStatusClear05.
        /// </summary>
        [NotLocalized] ToolStatusClear01, [NotLocalized] ToolStatusClear02, [NotLocalized] ToolStatusClear03, [NotLocalized] ToolStatusClear04,
        [NotLocalized] ToolStatusClear05, [NotLocalized] ToolStatusClear06, [NotLocalized] ToolStatusClear07, [NotLocalized] ToolStatusClear08,
        [NotLocalized] ToolStatusClear09, [NotLocalized] ToolStatusClear10, [NotLocalized] ToolStatusClear11, [NotLocalized] ToolStatusClear12,
        [NotLocalized] ToolStatusClear13, [NotLocalized] ToolStatusClear14, [NotLocalized] ToolStatusClear15, [NotLocalized] ToolStatusClear16,
        [NotLocalized] ToolStatusClear17, [NotLocalized] ToolStatusClear18, [NotLocalized] ToolStatusClear19, [NotLocalized] ToolStatusClear20,
        [NotLocalized] ToolStatusClear21, [NotLocalized] ToolStatusClear22, [NotLocalized] ToolStatusClear23, [NotLocalized] ToolStatusClear24,
        [NotLocalized] ToolStatusClear25, [NotLocalized] ToolStatusClear26, [NotLocalized] ToolStatusClear27, [NotLocalized] ToolStatusClear28,
        [NotLocalized] ToolStatusClear29, [NotLocalized] ToolStatusClear30, [NotLocalized] ToolStatusClear31,
        /// <summary>
        /// Last member, at 118. Adding new members after it, rather than earlier, leaves every
        /// existing value unchanged.
        /// </summary>
        ToolStatusCanChangeForOtherUserIssuedTool,
    }
}
