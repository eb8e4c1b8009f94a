/*
 * Sentinel image indexes, both negative so neither can clash with an ordinary index.
 */
namespace MelveNia.InteropServices {
	[System.Runtime.InteropServices.ComVisible(false)]
	public static class ImageListIndex {
		public const int IMAGECALLBACK = -1;
		public const int IMAGENONE = -2;
	}

}
