using System;

namespace MelveNia.InteropServices {
	/// <summary>
	/// Low-level mouse event passed to a global mouse hook (MSLLHOOKSTRUCT); pt is in screen
	/// coordinates.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public struct GrobalMouseHookInfo {
		public POINT pt;
		/// <summary>Wheel delta or X button in the high word.</summary>
		public int mouseData;
		public int flags;
		public int time;
		public IntPtr dwExtraInfo;
	}
}
