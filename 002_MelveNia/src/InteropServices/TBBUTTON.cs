using System;

namespace MelveNia.InteropServices {

	/// <summary>
	/// A toolbar button. The reserved bytes after fsStyle (2 on 32-bit, 6 on 64-bit Windows)
	/// come from the alignment of dwData.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public struct TBBUTTON {
		public int iBitmap;
		public int idCommand;
		public ToolButtonState fsState;
		public byte fsStyle;
		public IntPtr dwData;
		public IntPtr iString;
	}
}
