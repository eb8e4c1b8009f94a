namespace MelveNia.InteropServices {
	/// <summary>
	/// Win32 constants compared with plain integers.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public static class NativeConstants {
		public const int ERROR_INSUFFICIENT_BUFFER = (int)Win32ErrorCode.ERROR_INSUFFICIENT_BUFFER;

		/// <summary>The SID is a mandatory integrity label.</summary>
		public const uint SE_GROUP_INTEGRITY = 0x00000020;
	}
}
