using System.ComponentModel;

namespace ToolControlSystem.Enums {
	/// <summary>A key for languages used to present the System's interfaces.</summary>
	[TypeConverter(typeof(LanguagesLocalizedEnumConverter))]
	public enum Languages {
		/// <summary>
		/// English is 0 and is the default language when none is set. Append new languages at the
		/// end.
		/// </summary>
		English,
		Italian,
		French,
		Spanish,
		German,
		Portuguese,
		Chinese,
		Korean,
		Japanese
	}
}
