/*
 * Rebar hit-test data: an input point, plus output flags and a band index.
 */
namespace MelveNia.InteropServices {
	[System.Runtime.InteropServices.ComVisible(false)]
	public struct RBHITTESTINFO {
		public POINT pt;
		public RBHT flags;
		public int iBand;
	}
}
