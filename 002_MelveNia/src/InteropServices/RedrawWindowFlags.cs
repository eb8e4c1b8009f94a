/*
 * Combinable redraw bits; opposing pairs such as ERASE and NOERASE use separate bits rather than
 * the two states of one bit.
 */
using System;

namespace MelveNia.InteropServices {

	[Flags]
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum RedrawWindowFlags : uint {
		INVALIDATE = 0x0001,
		INTERNALPAINT = 0x0002,
		ERASE = 0x0004,
		FRAME = 0x0400,
		VALIDATE = 0x0008,
		NOINTERNALPAINT = 0x0010,
		NOERASE = 0x0020,
		NOFRAME = 0x0800,
		UPDATENOW = 0x0100,
		ERASENOW = 0x0200,
		NOCHILDREN = 0x0040,
		ALLCHILDREN = 0x0080
	}

}
