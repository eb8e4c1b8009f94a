/*
 * Menu item state bits; each member is a distinct single bit, so states combine with OR and are
 * tested with AND.
 */
using System;

namespace MelveNia.InteropServices {

	[Flags]
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum MenuState : uint {
		Bitmap = 0x00000004,
		Checked = 0x00000008,
		Disabled = 0x00000002,
		Grayed = 0x00000001,
		Hilite = 0x00000080,
		Separator = 0x00000800,
		OwnerDraw = 0x00000100,
		Popup = 0x00000010,
		MenuBarBreak = 0x00000020,
		MenuBreak = 0x00000040,
		MouseSelect = 0x00008000
	}
}
