namespace MelveNia.InteropServices {
	/// <summary>
	/// Keystroke passed to a thread's keyboard hook, read from the bit fields of its lParam.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public struct LocalKeyboardHookInfo {
	}
}
