using System.ComponentModel;

namespace ToolControlSystem.Enums {
	/// <summary>Indications of various Nickname strings used throughout the project. Typically represented in either Field Value or Labeled Input Types, but can be reusable for any other type that can be properly interpreted.</summary>
	[TypeConverter( typeof( LocalizedEnumConverter ) )] public enum FieldTypes {
		/// <summary>
		/// Only GeneralMember carries NotLocalized; every other label is passed through
		/// LocalizedEnumConverter. GeneralMember is also 0, the default. Every value follows from
		/// position, so append new labels at the end to keep existing stored values meaning the
		/// same field.
		/// </summary>
		[NotLocalized] GeneralMember,
		Name,
		Description,
		Instructions,
		SerialNumber,
		HomeLocation,
		CustomerId,
		UserName,
		Badge,
		TemporaryBadge,
		CellPhone,
		Carrier,
		Email,
		Tag,
		ColorIdTag,
		Quantity,
		Abbreviation,
		Background,
		HostPort,
		SmtpFromAddress,
		SmtpHost,
		Password,
		DeviceServiceAccessLockoutDuration,
		DeviceServiceAccessAllowedAttempts,
		Destination,
		DayOfWeek,
		DayOfMonth,
		Time,
		ManufacturingDate,
		LastUpdated,
		Slot,
		PartNumber,
		AdminLogin,
		Profile,
		Deactivated,
		Path,
		Tolerance,
		MinQuantity,
		ReloadQuantity,
		Overdue,
		Warning,
		ArchiveImageQuality,
		Delete,
		InactivityTimeout,
		DrawerOpenTimeout,
		IssuedToolPastDue,
		DeviceShutdownPoweroffDelay,
		AuthenticationDomains,
		AuthenticationMode,
		ServicePort,
		StreamingPort,
		WebServicePort,
		FileServerPath,
		DatabaseName,
		DatabaseServer,
		ResponsibleDevice,
		ServiceHttpsPort
	}
}
