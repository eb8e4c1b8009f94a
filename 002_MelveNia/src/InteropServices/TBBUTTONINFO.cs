using System;

namespace MelveNia.InteropServices {

	/// <summary>
	/// Toolbar button information for TB_GETBUTTONINFO and TB_SETBUTTONINFO; dwMask says which
	/// fields are read or written. pszText must never be null (use
	/// SafeAllocHGlobalHandle.InvalidHandle), and the toolbar may not replace it.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public struct TBBUTTONINFO {
		public int cbSize;
		public TBIF dwMask;
		public int idCommand;
		public int iImage;
		public ToolButtonState fsState;
		public byte fsStyle;
		public short cx;
		public IntPtr lParam;
		public SafeAllocHGlobalHandle pszText;
		public int cchText;
	}
}
