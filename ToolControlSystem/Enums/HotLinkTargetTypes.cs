/*
 * Lists the destinations a hotlink can target; the TypeConverter attribute routes conversions
 * through LocalizedEnumConverter.
 */
using System.ComponentModel;

namespace ToolControlSystem.Enums {
	/// <summary>Indications of hotlink destinations.</summary>
	[TypeConverter( typeof( LocalizedEnumConverter ) )]
	public enum HotLinkTargetTypes {
		/// <summary>
		/// Values are implicit, counting from 0 here, so inserting a member renumbers every later
		/// one.
		/// </summary>
		DashboardTab,
		LocationsTab,
		GroupsTab,
		EmployeesTab,
		ToolsTab,
		ToolsOverlay,
		HistoryTabForensics,
		EmployeeSignature,
	}
}
