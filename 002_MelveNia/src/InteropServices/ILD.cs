namespace MelveNia.InteropServices {
	/// <summary>
	/// Image list drawing flags. Values combine by OR, except NORMAL, which is zero and so adds
	/// nothing when combined with other flags.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum ILD : int {
		/// <summary>Draws the image using the background color for the image list. If the background color is <see langword="CLR_NONE" />, the image is drawn as a mask.</summary>
		NORMAL = 0x0000,

		/// <summary>Draws the image transparently using the mask color.</summary>
		TRANSPARENT = 0x0001,

		/// <summary>Draws the mask.</summary>
		MASK = 0x0010,

		IMAGE = 0x0020,

		/// <summary>Uses the ROP as specified by the dwRop member.</summary>
		ROP = 0x0040,

		/// <summary>Blends the image using 25% of the color that specified by rgbFg.</summary>
		BLEND25 = 0x0002,

		/// <summary>Blends the image using 50% of the color that specified by rgbFg.</summary>
		BLEND50 = 0x0004,

		/// <summary>
		/// Bits 8 to 11 hold a one-based overlay image index; for example, overlay 2 is encoded as
		/// 2 &lt;&lt; 8 = 0x0200.
		/// </summary>
		OVERLAYMASK = (15 << 8)
	}
}
