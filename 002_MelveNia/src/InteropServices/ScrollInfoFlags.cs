/*
 * Scroll info mask bits; ALL is RANGE|PAGE|POS|TRACKPOS = 0x17, which leaves out DISABLENOSCROLL.
 */
using System;

namespace MelveNia.InteropServices {

	[Flags]
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum ScrollInfoFlags : uint {
		RANGE = 0x0001,
		PAGE = 0x0002,
		POS = 0x0004,
		DISABLENOSCROLL = 0x0008,
		TRACKPOS = 0x0010,
		ALL = (RANGE | PAGE | POS | TRACKPOS)
	}
}
