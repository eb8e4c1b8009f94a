using System;

namespace MelveNia.InteropServices {

	/// <summary>Defines the Common Control classes to be registered when calling <see cref="MelveNia.InteropServices.NativeMethods.InitCommonControlsEx" />.</summary>
	[Flags]
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum InitCommonControls : uint {
		/// <summary>Load list-view and header control classes.</summary>
		LISTVIEW = 0x00000001,

		/// <summary>Load tree-view control class.</summary>
		TREEVIEW = 0x00000002,

		/// <summary>Load toolbar, status bar, trackbar, and tooltip control classes.</summary>
		BAR = 0x00000004,

		/// <summary>Load tab and tooltip control classes.</summary>
		TAB = 0x00000008,

		/// <summary>Load up-down control class.</summary>
		UPDOWN = 0x00000010,

		/// <summary>Load progress control class.</summary>
		PROGRESS = 0x00000020,

		/// <summary>Load hot key control class.</summary>
		HOTKEY = 0x00000040,

		/// <summary>Load animation control class.</summary>
		ANIMATE = 0x00000080,

		/// <summary>Load date and time picker control class.</summary>
		DATE = 0x00000100,

		/// <summary>Load combo box with edit control class.</summary>
		COMBOBOXEX = 0x00000200,

		/// <summary>Load rebar control class.</summary>
		COOLBAR = 0x00000400,

		/// <summary>Load IP address class.</summary>
		IPADDRESS = 0x00000800,

		/// <summary>Load pager control class.</summary>
		PAGESCROLLER = 0x00001000,

		/// <summary>
		/// Combination of the eight classes that are marked in the expression; it covers values
		/// from 0x01 to 0x80 except DATE and later classes, giving 0xFF.
		/// </summary>
		WIN95 = BAR | LISTVIEW | TAB | TREEVIEW | UPDOWN | PROGRESS | HOTKEY | ANIMATE

	}
}
