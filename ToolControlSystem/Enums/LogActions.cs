namespace ToolControlSystem.Enums {
	/// <summary>
	/// What an event-log record tells happened. Records keep the value, so the numbers follow from
	/// the order: append new members at the end and never insert, reorder or remove one.
	/// </summary>
	public enum LogActions {
		// Device: Access
		UnlockedStartedLog,
		UnlockedCompletedLog,
		UnlockedFailedUnauthorizedUserLog,
		UnlockedStartedSpontaneousLog,
		UnlockedCompletedSpontaneousLog,
		LockFailedLockLog,
		LockFailedUnlockLog,
		UnlockedCompletedAutoLogoutLog,
		DoorStartedLog,
		DoorCompletedLog,
		DrawerOpenLog,
		DrawerCloseLog,
		DrawerFailedBadScanLog,
		DrawerFailedIncompleteScanLog,
		SessionCompletedLog,
		SessionStartedLog,
		ToolCribAttendantLoginLog,
		ToolCribAttendantLogoutLog,
		// Device: Audit
		StartedLog,
		CompletedLog,
		FailedLog,
		SecondUserLog,
		ToolConfirmed,
		ToolDeclined,
		DrawerConfirmed,
		DrawerDeclined,
		// Device: Battery
		BatteryEjectedLog,
		BatteryInsertedLog,
		// Device: Calibration
		CalibrationStartedLog,
		CalibrationCompletedLog,
		CalibrationCanceledLog,
		// Device: Configuration
		ConfigurationStartedLog,
		ConfigurationCompletedLog,
		ConfigurationCanceledLog,
		// Device: Power
		PowerStartedLog,
		PowerCompletedLog,
		PowerCompletedWindowsSessionLog,
		BatteryCompletedLowPowerLog,
		BatteryFailedEmergencyStopLog,
		PowerFailedImproperLog,
		// Device: ServiceMenu
		ServiceMenuAccessedLog,
		ServiceMenuFailedPasswordLog,
		ServiceMenuLockoutEnabled,
		ServiceMenuLockoutDisabled,
		// Device: ToolConfirmation
		ReturnOthersToolConfirmed,
		ReturnOthersToolDeclined,
		ToolVerificationDeclined,
		// Device: ToolSync
		EventDeviceSyncToolTagConflict,
		EventDeviceInventoryUpdatedDrawer,
		EventDeviceInventoryUpdatedRFID,
		// Device: Training
		EventDeviceTrainingDrawerStarted,
		EventDeviceTrainingDrawerCompleted,
		EventDeviceTrainingDrawerFailed,
		EventDeviceTrainingDrawerNewTools,
		EventDeviceTrainingToolStarted,
		EventDeviceTrainingToolCompleted,
		EventDeviceTrainingToolFailed,
		// DbChange: AuditType
		DbChangeAuditTypeAdded,
		DbChangeAuditTypeDeleted,
		DbChangeAuditTypeCustomTextChanged,
		DbChangeAuditTypeNameChanged,
		DbChangeAuditTypeToolTypeChanged,
		DbChangeAuditTypeConfirmationTypeChanged,
		DbChangeAuditTypeDualAuditChanged,
		// DbChange: Badge
		DbChangeAffectedPersonnelBadgeAdded,
		DbChangeAffectedPersonnelBadgeDeleted,
		DbChangeAffectedPersonnelTemporaryBadgeAdded,
		DbChangeAffectedPersonnelTemporaryBadgeDeleted,
		DbChangeAffectedPersonnelTemporaryAccessTimeChanged,
		// DbChange: Battery
		DbChangeBatteryAdded,
		DbChangeBatteryDeleted,
		// DbChange: EmailSupport
		DbChangeIssue,
		// DbChange: IssuedTool
		LocationIssuedToolRemovedEmployee,
		LocationIssuedToolAddedEmployee,
		LocationIssuedToolRemovedGeneric,
		LocationIssuedToolAddedGeneric,
		LocationIssuedToolInTransitDisabled,
		LocationIssuedToolAddedIssuedTime,
		LocationIssuedToolRemovedLocation,
		LocationIssuedToolAddedLocation,
		LocationIssuedToolQuantityChanged,
		LocationIssuedToolWorkOrderChanged,
		LocationIssuedToolAdded,
		LocationIssuedToolReturned,
		LocationIssuedToolSetBadStatus,
		// DbChange: LocalFileServer
		ConfigGlobalLocalFileServerAdded,
		ConfigGlobalLocalFileServerDeleted,
		ConfigGlobalLocalFileServerNotesChanged,
		ConfigGlobalLocalFileServerPathChanged,
		// DbChange: LocationContact
		LocationContactAdded,
		LocationContactDeleted,
		// DbChange: LocationGeneric
		LocationGenericAdded,
		LocationGenericDeactivated,
		LocationGenericReactivated,
		// DbChange: MasterToolParentChild
		DbChangeToolMasterToolAdded,
		DbChangeToolMasterToolRemoved,
		DbChangeToolMasterToolMinQuantityChanged,
		DbChangeToolMasterToolReloadQuantityChanged,
		// DbChange: Tool
		ToolAdded,
		ToolDeactivated,
		ToolReactivated,
		ToolCustomIdChanged,
		ToolHomeLocationChanged,
		ToolMasterToolChanged,
		MemoryToolSetStart,
		ToolQuantityChanged,
		ToolUserDefinedField01Change,
		ToolUserDefinedField02Change,
		ToolSerialNumberChanged,
		ToolColorTagAdded,
		ToolColorTagDeleted,
		// DbChange: ToolMaintenances
		ToolMaintenanceCyclesChanged,
		ToolMaintenanceDateDueChanged,
		ToolMaintenanceDateLastMaintenanceChanged,
		ToolMaintenanceTimesIssuedChanged,
		ToolMaintenanceUsesChanged,
		// DbChange: ToolParentChild
		DbChangeToolChildToolAdded,
		DbChangeToolChildToolRemoved,
		// DbChange: ToolStatus
		ToolStatusAdded,
		ToolStatusDeleted,
		// DbChange: Unit
		UnitAdded,
		UnitDeleted,
		// DbChange: UserDomain
		UserDomainAdded,
		UserDomainDeleted,
		// Events: System
		EmployeeLockoutAdminEnabledLog,
		EmployeeLockoutAdminDisabledLog,
		ErrorLog,
		CustomSoundFileUploaded,
		// Signals: Signals
		ToolStatusSync,
		ToolStatusAdminUpdateSet,
		ToolStatusAdminUpdateClear,
		// Device: ToolConfirmation
		ToolVerificationConfirmed
	}
}
