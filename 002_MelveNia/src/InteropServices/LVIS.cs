using System;

namespace MelveNia.InteropServices {

	/// <summary>
	/// Item state bits; combine by OR.
	/// </summary>
	[Flags]
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum LVIS : uint {
		/// <summary>The item has the focus, so it is surrounded by a standard focus rectangle.</summary>
		FOCUSED = 0x0001,

		/// <summary>
		/// The item is selected.
		/// <para>
		/// This style is only visible if the item has the focus or the
		/// <see cref="MelveNia.WindowsControls.ExtendedListView.HideSelection" /> style is not set.
		/// </para>
		/// </summary>
		SELECTED = 0x0002,

		/// <summary>The item is marked for a cut-and-paste operation.</summary>
		CUT = 0x0004,

		/// <summary>The item is highlighted as a drag-and-drop target.</summary>
		DROPHILITED = 0x0008,

		GLOW = 0x0010,

		/// <summary>The item is being activated.</summary>
		ACTIVATING = 0x0020,
		/// <summary>
		/// Bits 8 to 11 hold an overlay index, for example 3 &lt;&lt; 8 = 0x0300.
		/// </summary>
		OVERLAYMASK = (15 << 8),
		/// <summary>
		/// Bits 12 to 15 hold a state image index; index 1 is 0x1000 and index 2 is 0x2000.
		/// </summary>
		STATEIMAGEMASK = (15 << 12)
	}

}
