/*
 * Menu result codes kept as plain int constants numbered 0 to 3.
 */
namespace MelveNia.InteropServices {

	[System.Runtime.InteropServices.ComVisible(false)]
	public static class MNC {
		public const int IGNORE = 0;
		public const int CLOSE = 1;
		public const int EXECUTE = 2;
		public const int SELECT = 3;
	}
}
