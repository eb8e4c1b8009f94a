/*
 * Toolbar notification data: NMHDR, the item index, the button, and a text pointer with its length
 * cchText.
 */
using System;
using System.Windows.Forms;

namespace MelveNia.InteropServices {

	[System.Runtime.InteropServices.ComVisible(false)]
	public struct NMTOOLBAR {
		public NMHDR hdr;
		public int iItem;
		public TBBUTTON tbButton;
		public int cchText;
		public IntPtr pszText;
	}
}
