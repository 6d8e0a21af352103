using System.ComponentModel;

namespace ToolControlSystem.Enums {
	/// <summary>Used to indicate individual types of Locations used within most of the organizational infrastructure of a project.</summary>
	[TypeConverter(typeof(LocalizedEnumConverter))]
	public enum LocationTypes {
		/// <summary>
		/// Numbering starts at 1, so default(LocationTypes), which is 0, matches no named type. An
		/// unset location type is therefore recognisable as unset.
		/// </summary>
		OrgLocation = 1,
		WorkLocation = 2,
		OpticalToolBox = 3,
		RfidCabinet = 4,
		ToolCrib = 5,
		ToolCribSub = 6
	}
}
