using System.ComponentModel;

namespace ToolControlSystem.Enums {
	/// <summary>
	/// Empty is 0 and means the entry has no ID association. Later members are numbered by their
	/// order, so inserting one shifts the values of the rest.
	/// </summary>
	[TypeConverter( typeof( LocalizedEnumConverter ) )]
	public enum EventLogDataTypes {
		// No ID association
		Empty,

		// Composite Data IDs
		MasterTools_Certifications,

		// Table IDs
		Groups,
		LocalFileServers,
		Locations,
		LocationTemplates,
		MaintenanceTypes,
		MasterTools,
		Notifications,
		Profiles,
		Reports,
		ScheduledReports,
		Shifts,
		StatusTypes,

		// Drop in Replacement IDs
		LocationGenerics,
		Certifications,
		Tools,
		Units,
		Verifications,

		Employees,

		IssuedTools,

		Pockets,

		AuditType
	}
}
