/*
 * Combinable single-bit image-list effect flags; NORMAL, being zero, means no bits are set.
 */
using System;

namespace MelveNia.InteropServices {

	[Flags]
	public enum ILS : int {
		/// <summary>No special effects.</summary>
		NORMAL = 0x00000000,

		GLOW = 0x00000001,

		SHADOW = 0x00000002,

		SATURATE = 0x00000004,

		ALPHA = 0x00000008
	}
}
