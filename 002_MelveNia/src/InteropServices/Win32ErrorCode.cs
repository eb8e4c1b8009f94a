namespace MelveNia.InteropServices {
	/// <summary>
	/// Win32 error codes as returned by Marshal.GetLastWin32Error.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum Win32ErrorCode {
		ERROR_SUCCESS = 0,
		ERROR_FILE_NOT_FOUND = 2,
		ERROR_ACCESS_DENIED = 5,
		ERROR_INSUFFICIENT_BUFFER = 122,
		ERROR_NO_MORE_ITEMS = 259
	}
}
