/*
 * Rebar band mask bits that say which REBARBANDINFO members are valid; they are powers of two from
 * 1 to 2048.
 */
using System;

namespace MelveNia.InteropServices {

	[Flags]
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum RBBIM {
		/// <summary>No values are set.</summary>
		NONE = 0,
		STYLE = 1,
		COLORS = 2,
		TEXT = 4,
		IMAGE = 8,
		CHILD = 16,
		CHILDSIZE = 32,
		SIZE = 64,
		BACKGROUND = 128,
		ID = 256,
		IDEALSIZE = 512,
		LPARAM = 1024,
		HEADERSIZE = 2048
	}
}
