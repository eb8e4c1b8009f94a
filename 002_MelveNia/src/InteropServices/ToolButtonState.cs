using System;

namespace MelveNia.InteropServices {

	/// <summary>
	/// Toolbar button state bits (TBSTATE_*), kept in one byte.
	/// </summary>
	[Flags]
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum ToolButtonState : byte {
		/// <summary>No state bits are set.</summary>
		NONE = 0,
		ENABLED = 0x04,
		HIDDEN = 0x08
	}
}
