using MelveNia.Collections;
using System;
using System.Runtime.InteropServices;

namespace MelveNia.InteropServices {
	/// <summary>
	/// The field order must match the native layout: three rectangles followed by a pointer to
	/// the window position data.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public struct NCCALCSIZE_PARAMS {
		public RECT NewWindow;
		public RECT OldWindow;
		public RECT OldClient;
		public IntPtr RequestPos;

		/// <summary>
		/// The field order must match the native window position structure, because this type is
		/// marshalled as it is laid out.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public struct WINDOWPOS {
			public IntPtr HWND;
			public IntPtr HWNDAfterInsert;
			public int x;
			public int y;
			public int cx;
			public int cy;
			public SetWindowPosFlags flags;
		}
	}
}
