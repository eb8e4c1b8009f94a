using System;

namespace MelveNia.InteropServices {

	/// <summary>
	/// Rebar band style bits (RBBS_*); combine by OR.
	/// </summary>
	[Flags]
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum RBBS : uint {
		/// <summary>No style bits are set.</summary>
		NONE = 0,
		BREAK = 0x0001,
		FIXEDSIZE = 0x0002,
		CHILDEDGE = 0x0004,
		HIDDEN = 0x0008,
		NOVERT = 0x0010,
		FIXEDBMP = 0x0020,
		VARIABLEHEIGHT = 0x0040,
		GRIPPERALWAYS = 0x0080,
		NOGRIPPER = 0x0100,
		USECHEVRON = 0x0200,
		HIDETITLE = 0x0400,
		TOPALIGN = 0x0800
	}
}
