using System;

namespace MelveNia.InteropServices {

	/// <summary>
	/// SetWindowPos flags (SWP_*); combine by OR.
	/// </summary>
	[Flags]
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum SetWindowPosFlags : uint {
		NOSIZE = 0x0001,
		NOMOVE = 0x0002,
		NOZORDER = 0x0004,
		/// <summary>Sends WM_NCCALCSIZE, so a changed frame style takes effect (SWP_FRAMECHANGED).</summary>
		DRAWFRAME = 0x0020
	}
}
