using System;

namespace MelveNia.InteropServices {

	/// <summary>
	/// Extended list-view style bits. They combine by OR and are separate from the regular window
	/// style bits.
	/// </summary>
	[Flags]
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum LVS_EX : uint {
		/// <summary>Displays gridlines around items and subitems.</summary>
		GRIDLINES = 0x00000001,

		/// <summary>Displays subitem images.</summary>
		SUBITEMIMAGES = 0x00000002,

		/// <summary>Displays check boxes.</summary>
		CHECKBOXES = 0x00000004,

		/// <summary>Enables hot-track selection mode, in which an item is automatically selected as the pointer passes over it.</summary>
		TRACKSELECT = 0x00000008,

		/// <summary>Enables a column in the header that can be dragged to a new position.</summary>
		HEADERDRAGDROP = 0x00000010,

		/// <summary>When an item is selected, the item and all of its subitems are highlighted.</summary>
		FULLROWSELECT = 0x00000020,

		/// <summary>Enables one-click activation, in which clicking an item executes it.</summary>
		ONECLICKACTIVATE = 0x00000040,

		/// <summary>Enables two-click activation mode, in which executing an item requires two clicks: one click to highlight the item and another to execute it.</summary>
		TWOCLICKACTIVATE = 0x00000080,

		/// <summary>Enables flat scroll bars in the list-view control.</summary>
		FLATSB = 0x00000100,

		/// <summary>
		/// The remaining values are single, non-overlapping bits that can be combined freely with
		/// those above.
		/// </summary>
		REGIONAL = 0x00000200,

		/// <summary>Sends a notification to get the info tip text for an item.</summary>
		INFOTIP = 0x00000400,

		/// <summary>Causes the text of items to be underlined after they are hot-tracked.</summary>
		UNDERLINEHOT = 0x00000800,

		UNDERLINECOLD = 0x00001000,

		MULTIWORKAREAS = 0x00002000,

		LABELTIP = 0x00004000,

		/// <summary>Items appear as standard list-view items with a colored border around them when selected. If this extended style is not set, when an item is selected, the item appears as a solid rectangle of the appropriate color depth.</summary>
		BORDERSELECT = 0x00008000,

		/// <summary>Paints via double-buffering, which reduces flicker. This extended style also enables alpha-blended marquee selection on systems where it is supported.</summary>
		DOUBLEBUFFER = 0x00010000,

		HIDELABELS = 0x00020000,

		SINGLEROW = 0x00040000,

		/// <summary>Windows Vista and later. Aligns icons to items in a large icon or small icon view.</summary>
		SNAPTOGRID = 0x00080000,

		/// <summary>
		/// Highest bit defined here; any new value must use a bit that is not already in use.
		/// </summary>
		SIMPLESELECT = 0x00100000
	};
}
