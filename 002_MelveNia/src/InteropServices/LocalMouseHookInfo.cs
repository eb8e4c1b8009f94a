using System;

namespace MelveNia.InteropServices {
	/// <summary>
	/// Mouse event passed to a thread's mouse hook (MOUSEHOOKSTRUCT); pt is in screen coordinates.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public struct LocalMouseHookInfo {
		public POINT pt;
		public IntPtr hwnd;
		public int wHitTestCode;
		public IntPtr dwExtraInfo;
	}
}
