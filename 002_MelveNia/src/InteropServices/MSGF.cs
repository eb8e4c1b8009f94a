/*
 * Message-filter source codes as ints: dialog box is 0 and menu is 2.
 */
namespace MelveNia.InteropServices {

	[System.Runtime.InteropServices.ComVisible(false)]
	public static class MSGF {
		public const int DIALOGBOX = 0;
		public const int MENU = 2;
	}
}
