using System;

namespace ToolControlSystem.Enums {
	/// <summary>Internal Enum used on devices to keep track of major categories of data transferred. Primary purpose is to assist other threads in determining when it's go time to transfer any batched file data back to the Service.</summary>
	[Flags]
	public enum DeviceDataToServicePendingValues {
		/// <summary>
		/// NoData is 0, so HasFlag(NoData) is true for every value. Test for it with equality
		/// instead. Both kinds pending together give 3.
		/// </summary>
		NoData = 0,
		FileTransfer = 1,
		NonFileTransfer = 2
	}
}
