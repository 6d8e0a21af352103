using System.Linq;
using System.Windows;
using System.Xml.Serialization;

namespace ToolControlSystem.Enums {
	/// <summary>Represents the values for indicating what data type is being sent in a file stream from the Service to a device.</summary>
	public enum DbStreamDataTypes {
		// Test/Diagnostic
		TestString,

		/// <summary>
		/// Values are implicit and start with TestString = 0. The service and the device must both
		/// use this exact order, or a stream would be read as the wrong data type. Only append new
		/// members.
		/// </summary>
		AuditTypes,
		AuditTypesLocations,
		AuditTypesStatusTypes,
		AuditTypesMaintenanceTypes,

		// Batteries
		Batteries,

		// Certifications
		Certifications,
		Configurations,
		
		CustomText,

		// Default tools
		DefaultTools,

		// Parameters
		DeviceParameters,
		Devices,

		DrawerData,

		Employees,
		EmployeesGroups,
		EmployeesLocationsProfiles,
		EventLog,
		EventLogDisplay,
		Groups,
		GroupsLocationsProfiles,
		IssuedTools,
		LocalFileServers,
		LocationGenerics,
		Locations,
		LocationsContacts,

		// Location Tree
		LocationTree,
		LocationTreeFull,

		LocationsTemplates,
		LocationTemplatesGenerics,
		MaintenanceTypes,

		MasterMaintenance,
		MasterTools,
		MasterToolParentChilds,

		Notifications,

		// Tool inventory
		Pallets,

		// Parameters
		Parameters,
		Pockets,
		PocketSignatures,
		Profiles,
		ProfilesGranting,
		ROIs,
		Reports,
		ScheduledReports,
		Shifts,
		StatusTypes,
		ToolMaintenance,
		Tools,
		ToolParentChilds,
		ToolStatus,
		Units,
		Verifications
	}
}
