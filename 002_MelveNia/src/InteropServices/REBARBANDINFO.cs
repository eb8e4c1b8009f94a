using System;
using System.Runtime.InteropServices;

namespace MelveNia.InteropServices {
	/// <summary>
	/// Set cbSize to the structure size and set fMask to say which fields are read or written.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public struct REBARBANDINFO {
		public int cbSize;
		public RBBIM fMask;
		public RBBS fStyle;

		/// <summary>
		/// These are colours stored as ints.
		/// </summary>
		public int clrFore;
		public int clrBack;

		/// <summary>The handle to the string to display if the band contains text.</summary>
		public SafeAllocHGlobalHandle lpText;

		/// <summary>The length of the string in lpText.</summary>
		public int cchText;

		/// <summary>The index of the bitmap to display if the band contains a bitmap.</summary>
		public int iImage;

		/// <summary>The handle of the child window to be displayed.</summary>
		public IntPtr hwndChild;

		/// <summary>The minimum width of the child window.</summary>
		public int cxMinChild;

		/// <summary>The minimum height of the child window.</summary>
		public int cyMinChild;

		/// <summary>
		/// The fields after this point are valid only when the matching RBBIM bit is set in fMask.
		/// </summary>
		public int cx;
		public IntPtr hbmBack;
		public int wID;
		public int cyChild;
		public int cyMaxChild;
		public int cyIntegral;
		public int cxIdeal;
		public int lParam;
		public int cxHeader;
	}
}
