/*
 * Header-control notification data: NMHDR, then item and button indexes and a raw item pointer.
 */
using System;
using System.Windows.Forms;

namespace MelveNia.InteropServices {

	[System.Runtime.InteropServices.ComVisible(false)]
	public struct NMHEADER {
		public NMHDR nhdr;
		public int iItem;
		public int iButton;
		public IntPtr pHDITEM;
	}
}
