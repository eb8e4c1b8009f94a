/*
 * Common notification codes as negative ints counted down from FIRST, which is zero. For example,
 * CLICK is 0 - 2 = -2 and CUSTOMDRAW is 0 - 12 = -12. These values are compared against
 * NMHDR.code.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MelveNia.InteropServices {

	[System.Runtime.InteropServices.ComVisible(false)]
	public static class NotifyMessage {
		private const int FIRST = 0x0000;
		public const int OUTOFMEMORY = (FIRST - 1);
		public const int CLICK = (FIRST - 2);
		public const int DBLCLK = (FIRST - 3);
		public const int RETURN = (FIRST - 4);
		public const int RCLICK = (FIRST - 5);
		public const int RDBLCLK = (FIRST - 6);
		public const int SETFOCUS = (FIRST - 7);
		public const int KILLFOCUS = (FIRST - 8);
		public const int CUSTOMDRAW = (FIRST - 12);
		public const int HOVER = (FIRST - 13);
		public const int NCHITTEST = (FIRST - 14);
		public const int KEYDOWN = (FIRST - 15);
		public const int RELEASEDCAPTURE = (FIRST - 16);
		public const int SETCURSOR = (FIRST - 17);
		public const int CHAR = (FIRST - 18);
		public const int TOOLTIPSCREATED = (FIRST - 19);
		public const int LDOWN = (FIRST - 20);
		public const int RDOWN = (FIRST - 21);
		public const int THEMECHANGED = (FIRST - 22);
		/// <summary>
		/// FIRST and LAST are private bounds, so every public code here lies between 0 and -99;
		/// offsets 9 to 11 are not used.
		/// </summary>
		private const int LAST = (FIRST - 99);
	}

}
