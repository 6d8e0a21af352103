namespace ToolControlSystem.Enums {
	/// <summary>Condition indiciators of whether a Kit Master Tool instance needs additional measures taken or not.</summary>
	public enum KitToolConditions {
		/// <summary>
		/// NeedsInstance is 0, so an unset condition reads as NeedsInstance rather than OK.
		/// </summary>
		NeedsInstance,
		OK,
		BelowMinQuantity,
		Orphan
	}
}
