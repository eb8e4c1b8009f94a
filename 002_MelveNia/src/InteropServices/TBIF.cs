using System;

namespace MelveNia.InteropServices {

	/// <summary>
	/// Mask of the TBBUTTONINFO fields in use. The button is named by its command id.
	/// </summary>
	[Flags]
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum TBIF : uint {
		/// <summary>No values are set.</summary>
		NONE = 0,
		IMAGE = 0x00000001,
		TEXT = 0x00000002,
		STATE = 0x00000004,
		SIZE = 0x00000040
	}
}
