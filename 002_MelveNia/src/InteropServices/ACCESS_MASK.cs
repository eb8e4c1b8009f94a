using System;

namespace MelveNia.InteropServices {
	/// <summary>
	/// Access rights; combine by OR.
	/// </summary>
	[Flags]
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum ACCESS_MASK : uint {
		/// <summary>Every right the caller may be granted.</summary>
		MAXIMUM_ALLOWED = 0x02000000
	}
}
