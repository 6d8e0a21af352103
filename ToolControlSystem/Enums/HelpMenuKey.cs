namespace ToolControlSystem.Enums {
	/// <summary>The main menu instructional options corresponding to the current main menu level of the device..</summary>
	public enum HelpMenuKey {
		/// <summary>
		/// Undefined is 0, so an unset help key falls to it rather than to a real menu.
		/// </summary>
		Undefined,
		DeviceLockDiagnostics,
		DeviceToolboxDrawerConfigurationSelector,
		DeviceToolboxDrawerHeightSelector,
		DeviceJoinService
	}
}
