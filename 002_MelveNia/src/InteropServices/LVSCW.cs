namespace MelveNia.InteropServices {

	/// <summary>
	/// Special negative widths used in place of a pixel width when sizing a column.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum LVSCW {

		/// <summary>The width of the column is adjusted so that the longest item in the column is fully visible.</summary>
		AUTOSIZE = -1,

		/// <summary>The width of the column is adjusted so that both the header item and all other items in the column are visible.</summary>
		AUTOSIZE_USEHEADER = -2
	}
}
