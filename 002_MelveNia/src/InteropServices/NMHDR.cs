/*
 * Header that starts every notify structure here, giving the sender window, its id and the code.
 */
using System;
using System.Windows.Forms;

namespace MelveNia.InteropServices {

	[System.Runtime.InteropServices.ComVisible(false)]
	public struct NMHDR {
		public IntPtr hwndFrom;
		public IntPtr idFrom;
		public int code;
	}
}
