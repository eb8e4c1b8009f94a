/*
 * Local keyboard hook callback: it gets the hook code, the message and the key data, and returns a
 * bool.
 */
using System.Windows.Forms;

namespace MelveNia.InteropServices {
	[System.Runtime.InteropServices.ComVisible(false)]
	public delegate bool LocalKeyboardHookProc(KeyboardHookCode code, int message, LocalKeyboardHookInfo keybordInfo);
}
