using System;

namespace MelveNia.InteropServices {
	/// <summary>
	/// Keystroke passed to a thread's keyboard hook, read from the bit fields of its lParam.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public struct LocalKeyboardHookInfo {
		private int _lParam;

		public LocalKeyboardHookInfo(IntPtr lParam) {
			_lParam = (int)lParam.ToInt64();
		}

		/// <summary>Bits 0-15: times the keystroke repeats.</summary>
		public int RepeatCount {
			get { return _lParam & 0xFFFF; }
		}

		/// <summary>Bits 16-23.</summary>
		public int ScanCode {
			get { return (_lParam >> 16) & 0xFF; }
		}

		/// <summary>Bit 24: a right-hand or numeric-pad key.</summary>
		public bool IsExtended {
			get { return (_lParam & 0x01000000) != 0; }
		}

		/// <summary>Bit 29: the ALT key is down.</summary>
		public bool IsAltDown {
			get { return (_lParam & 0x20000000) != 0; }
		}

		/// <summary>Bit 30: the key was down before this message.</summary>
		public bool WasDown {
			get { return (_lParam & 0x40000000) != 0; }
		}

		/// <summary>Bit 31: the key is being released.</summary>
		public bool IsReleased {
			get { return (_lParam & unchecked((int)0x80000000)) != 0; }
		}
	}
}
