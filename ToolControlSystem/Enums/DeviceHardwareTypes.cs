using System.ComponentModel;

namespace ToolControlSystem.Enums {
	/// <summary>Values indicating hardware distinctions for individual deployments.</summary>
	[TypeConverter( typeof( LocalizedEnumConverter ) )]
	public enum DeviceHardwareTypes {
		/// <summary>
		/// Unrecognized is 0, so it is the value of any hardware type that was never set. The
		/// members after it are numbered by position, so append new kinds at the end.
		/// </summary>
		Unrecognized,
		Toolbox,
		Locker,
		RfidToolbox,

		/// <summary>The toolbox system without any drawer hardware</summary>
		EmulatorToolbox,

		/// <summary>ToolCrib (Optical Toolbox arranged into a &lt;= 8x8 rack)</summary>
		ToolCrib,

		/// <summary>The locker system without any drawer hardware</summary>
		EmulatorLocker
	}
}
