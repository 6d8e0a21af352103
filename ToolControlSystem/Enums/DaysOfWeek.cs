using System;

namespace ToolControlSystem.Enums {
	/// <summary>The days of the week - a multiple select Bit Masked Flag that allows for simple the storage, retrieval, and interpretation of multiple selections.</summary>
	[Flags]
	public enum DaysOfWeek {
		/// <summary>
		/// Each day holds its own bit, so days combine with bitwise OR, e.g. Monday | Friday = 2 +
		/// 32 = 34. The value 0 means no day is selected, and all seven days together make 127.
		/// </summary>
		Sunday		= 1,
		Monday		= 2,
		Tuesday		= 4,
		Wednesday	= 8,
		Thursday	= 16,
		Friday		= 32,
		Saturday	= 64
	}
}
