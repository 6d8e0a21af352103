namespace ToolControlSystem.Enums {
	/// <summary>Enum for the possible behaviors when a drawer remains open for too long.</summary>
	public enum DrawerOpenTimeoutBehavior {
		/// <summary>
		/// Disabled is 0 and is therefore the default when nothing has been set.
		/// </summary>
		Disabled,
		AudioWarning,
		AutoLock
	}
}
