/*
 * List-view item mask bits; OR them together to say which item members a call reads or writes.
 */
using System;

namespace MelveNia.InteropServices {

	[Flags]
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum LVIF : uint {
		TEXT = 0x00000001,
		IMAGE = 0x00000002,
		PARAM = 0x00000004,
		STATE = 0x00000008,
		INDENT = 0x00000010,
		GROUPID = 0x00000100,
		COLUMNS = 0x00000200,
		NORECOMPUTE = 0x00000800,
		DI_SETITEM = 0x00001000
	}
}
