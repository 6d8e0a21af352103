using System.ComponentModel;

namespace ToolControlSystem.Enums {
	/// <summary>Distinct behaviors determining how specific tool types can be issued to various users, and how forcefully they need handled through available Admin side tools.</summary>
	[TypeConverter(typeof(LocalizedEnumConverter))]
	public enum IssueBehavior {
		/// <summary>
		/// Durable is 0, so an unset issue behavior reads as Durable. Values are positional, so
		/// append new behaviors at the end.
		/// </summary>
		Durable,
		Kit,
		Consumable,
		ReturnableConsumable
	}
}
