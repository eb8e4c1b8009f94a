/*
 * Custom-draw data; because it opens with NMHDR, the same pointer can first be read as the header.
 */
using System;
using System.Windows.Forms;

namespace MelveNia.InteropServices {

	[System.Runtime.InteropServices.ComVisible(false)]
	public struct NMCUSTOMDRAW {
		public NMHDR hdr;
		public CDDS dwDrawStage;
		public IntPtr hdc;
		public RECT rc;
		public IntPtr dwItemSpec;
		public CDIS uItemState;
		public IntPtr lItemlParam;
	}
}
