/*
 * Hook codes handed to LocalKeyboardHookProc as its first argument.
 */
using System.Windows.Forms;

namespace MelveNia.InteropServices {
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum KeyboardHookCode {
		HC_ACTION = 0,
		HC_NOREMOVE = 3
	}
}
