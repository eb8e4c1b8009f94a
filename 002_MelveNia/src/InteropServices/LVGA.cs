using System;

namespace MelveNia.InteropServices {

	/// <summary>
	/// Group header alignment bits. Set only one of the three at a time.
	/// </summary>
	[Flags]
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum LVGA : uint {

		/// <summary>The left-aligned should be used for the group header text.</summary>
		HEADER_LEFT = 0x00000001,

		/// <summary>The center-aligned should be used for the group header text.</summary>
		HEADER_CENTER = 0x00000002,

		/// <summary>The right-aligned should be used for the group header text.</summary>
		HEADER_RIGHT = 0x00000004
	}

}
