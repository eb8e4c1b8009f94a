using System;
using System.Runtime.InteropServices;

namespace MelveNia.InteropServices {
	/// <summary>
	/// Window station, desktop, standard handles and main window of a new process. cb must hold
	/// the structure size.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	[System.Runtime.InteropServices.ComVisible(false)]
	public struct STARTUPINFO {
		public int cb;
		public string lpReserved;
		public string lpDesktop;
		public string lpTitle;
		public int dwX;
		public int dwY;
		public int dwXSize;
		public int dwYSize;
		public int dwXCountChars;
		public int dwYCountChars;
		public int dwFillAttribute;
		public int dwFlags;
		public short wShowWindow;
		public short cbReserved2;
		public IntPtr lpReserved2;
		public IntPtr hStdInput;
		public IntPtr hStdOutput;
		public IntPtr hStdError;
	}
}
