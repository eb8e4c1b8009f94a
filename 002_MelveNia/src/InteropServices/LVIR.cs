namespace MelveNia.InteropServices {

	/// <summary>
	/// Selects which part of an item's rectangle to query; values are sequential from zero.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum LVIR {
		/// <summary>Entire item, including the icon and label.</summary>
		BOUNDS,

		/// <summary>Icon only.</summary>
		ICON,

		/// <summary>Item text only.</summary>
		LABEL,

		/// <summary>Same as <see cref="MelveNia.InteropServices.LVIR.BOUNDS" />, except that, if <see cref="MelveNia.WindowsControls.ExtendedListView.FullRowSelect" /> is set, the bounding rectangle is the width of the report or list-view client area.</summary>
		SELECTBOUNDS
	}

}
