namespace MelveNia.InteropServices {

	/// <summary>
	/// Rebar window style bits; each one is a distinct bit from 0x0100 to 0x8000.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public static class RebarStyle {

		/// <summary>Enables tooltips.</summary>
		public const uint TOOLTIPS = 0x0100;

		/// <summary>
		/// Enables variable-height bands. A variable-height band has a height based upon the tallest visible
		/// band. If the style is not set, all bands have the height of the tallest band.
		/// </summary>
		public const uint VARHEIGHT = 0x0200;

		/// <summary>
		/// Displays borders around all bands.
		/// <para>
		/// If this style is not set, an etching appears above each row of the rebar control, so that bands
		/// are separated from each other by a division.
		/// </para>
		/// </summary>
		public const uint BANDBORDERS = 0x0400;

		/// <summary>Prevents the user from rearranging bands on the rebar control.</summary>
		public const uint FIXEDORDER = 0x0800;

		/// <summary>Makes the rebar control send notifications when an object is dragged over a band.</summary>
		public const uint REGISTERDROP = 0x1000;

		/// <summary>Makes the rebar control change the layout of its bands automatically when its size or position changes.</summary>
		public const uint AUTOSIZE = 0x2000;

		/// <summary>Makes the rebar gripper display vertically instead of horizontally.</summary>
		public const uint VERTICALGRIPPER = 0x4000;

		/// <summary>The band toggles its maximized or minimized state when the user double-clicks it.</summary>
		public const uint DBLCLKTOGGLE = 0x8000;
	}

}
