using System.ComponentModel;

namespace ToolControlSystem.Enums {
	/// <summary>Indications for when to take picture used in verification.</summary>
	[TypeConverter( typeof( ImageStorageOptionsLocalizedEnumConverter ) )]
	public enum ImageStorageOptions {
		/// <summary>
		/// This is not a [Flags] enum, so each member is a single choice. Neither is 0 and is the
		/// default.
		/// </summary>
		Neither,
		Close,
		Open,
		Both
	}
}
