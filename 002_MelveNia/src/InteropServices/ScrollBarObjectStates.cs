/*
 * Scroll bar part states; the bits match the UNAVAILABLE, PRESSED, INVISIBLE and OFFSCREEN values
 * of ObjectStates.
 */
using System;

namespace MelveNia.InteropServices {

	[Flags]
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum ScrollBarObjectStates : uint {
		Unavailable = 0x00000001,
		Pressed = 0x00000008,
		Invisible = 0x00008000,
		Offscreen = 0x00010000
	}
}
