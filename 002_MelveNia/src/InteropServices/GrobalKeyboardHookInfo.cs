using System;

namespace MelveNia.InteropServices {
	/// <summary>
	/// Low-level keyboard event passed to a global keyboard hook (KBDLLHOOKSTRUCT).
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public struct GrobalKeyboardHookInfo {
		public int vkCode;
		public int scanCode;
		/// <summary>Bit 0 extended key, bit 4 injected, bit 5 ALT down, bit 7 key released.</summary>
		public int flags;
		public int time;
		public IntPtr dwExtraInfo;
	}
}
