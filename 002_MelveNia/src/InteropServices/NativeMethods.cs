using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace MelveNia.InteropServices {

	/// <summary>
	/// Win32 API declarations used by the library (user32, comctl32, gdi32, kernel32, wininet,
	/// advapi32, ieframe). Strings are passed as Unicode (CharSet.Auto on Windows NT).
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	internal static class NativeMethods {

		#region Window messages

		/// <summary>A nonsystem key was pressed.</summary>
		public const int WM_KEYDOWN = 0x0100;

		/// <summary>A key was pressed while ALT was held down.</summary>
		public const int WM_SYSKEYDOWN = 0x0104;

		#endregion

		#region user32

		/// <summary>
		/// CharSet.Auto selects the W entry point on NT, so messages carrying strings use Unicode.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		/// <summary>
		/// SendMessage is synchronous, so the marshaled struct stays valid for the call; for get
		/// messages the header writes results back into it.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, ref HDITEM lParam);

		/// <summary>
		/// The int return keeps only the low 32 bits of LRESULT, which is enough for messages whose
		/// result fits in 32 bits.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int SendMessage(IntPtr hWnd, TbMsgs msg, int wParam, int lParam);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int SendMessage(IntPtr hWnd, TbMsgs msg, int wParam, ref RECT lParam);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int SendMessage(IntPtr hWnd, TbMsgs msg, int wParam, ref TBBUTTONINFO lParam);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int SendMessage(IntPtr hWnd, TbMsgs msg, int wParam, ref TBBUTTON lParam);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int SendMessage(IntPtr hWnd, TbMsgs msg, int wParam, IntPtr lParam);

		/// <summary>
		/// cbSize in COMBOBOXINFO must be set before the call. SetLastError makes
		/// Marshal.GetLastWin32Error meaningful after failure.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool GetComboBoxInfo(IntPtr hWnd, ref COMBOBOXINFO pcbi);

		/// <summary>
		/// Reads a 32-bit value, which suits GWL style fields.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern int GetWindowLong(IntPtr hWnd, GWL nIndex);

		/// <summary>
		/// Returns the previous value. 0 is both a valid previous value and the failure result, so
		/// failure is known only from the last error.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern int SetWindowLong(IntPtr hWnd, GWL nIndex, uint dwNewLong);

		[DllImport("user32.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, SetWindowPosFlags uFlags);

		[DllImport("user32.dll")]
		public static extern IntPtr GetForegroundWindow();

		[DllImport("user32.dll")]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool SetForegroundWindow(IntPtr hWnd);

		/// <summary>Returns the id of the thread that created the window (a DWORD).</summary>
		[DllImport("user32.dll")]
		public static extern IntPtr GetWindowThreadProcessId(IntPtr hWnd, IntPtr lpdwProcessId);

		/// <summary>
		/// Each attach with fAttach true needs a later call with false to detach the input queues.
		/// The thread ids are DWORDs passed as IntPtr.
		/// </summary>
		[DllImport("user32.dll")]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool AttachThreadInput(IntPtr idAttach, IntPtr idAttachTo, [MarshalAs(UnmanagedType.Bool)] bool fAttach);

		/// <summary>
		/// ref uint suits SPI actions that read or write a single DWORD.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool SystemParametersInfo(SPI uiAction, uint uiParam, ref uint pvParam, SPIF fWinIni);

		#endregion

		#region comctl32

		/// <summary>
		/// cbSize in DLLVERSIONINFO must be set first. Returns an HRESULT, 0 on success.
		/// </summary>
		[DllImport("comctl32.dll")]
		public static extern int DllGetVersion(ref DLLVERSIONINFO pdvi);

		/// <summary>
		/// dwSize in INITCOMMONCONTROLSEX must be set first.
		/// </summary>
		[DllImport("comctl32.dll")]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool InitCommonControlsEx(ref INITCOMMONCONTROLSEX icc);

		#endregion

		#region gdi32

		[DllImport("gdi32.dll")]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool DeleteObject(IntPtr hObject);

		#endregion

		#region kernel32

		/// <summary>
		/// Returns a pseudo handle that needs no CloseHandle.
		/// </summary>
		[DllImport("kernel32.dll")]
		public static extern IntPtr GetCurrentProcess();

		/// <summary>Returns the id of the calling thread (a DWORD).</summary>
		[DllImport("kernel32.dll")]
		public static extern IntPtr GetCurrentThreadId();

		/// <summary>Returns 0xFFFFFFFF (INVALID_FILE_ATTRIBUTES) on failure.</summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern uint GetFileAttributes(string lpFileName);

		/// <summary>
		/// On failure the returned handle is invalid. Disposing it closes the file, so CloseHandle
		/// must not also be called on it.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern SafeFileHandle CreateFile(
			string lpFileName,
			FileAccessAPI dwDesiredAccess,
			FileShareAPI dwShareMode,
			IntPtr lpSecurityAttributes,
			CreationDispositionAPI dwCreationDisposition,
			FlagsAndAttributesAPI dwFlagsAndAttributes,
			IntPtr hTemplateFile);

		/// <summary>
		/// Only for raw handles not owned by a SafeHandle; closing an owned one would close it
		/// twice.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool CloseHandle(IntPtr hObject);

		#endregion

		#region wininet

		/// <summary>
		/// A first call with a buffer that is too small fails with ERROR_INSUFFICIENT_BUFFER and
		/// writes the required size into lpcbCacheEntryInfo; retry with that size.
		/// ERROR_NO_MORE_ITEMS means the cache has no entries.
		/// </summary>
		[DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern SafeFindFirstUrlCacheEntryHandle FindFirstUrlCacheEntry(
			string lpszUrlSearchPattern,
			SafeAllocHGlobalHandle lpFirstCacheEntryInfo,
			out uint lpcbCacheEntryInfo);

		/// <summary>
		/// Uses the same size retry as FindFirstUrlCacheEntry. Returns false with
		/// ERROR_NO_MORE_ITEMS after the last entry.
		/// </summary>
		[DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool FindNextUrlCacheEntry(
			SafeFindFirstUrlCacheEntryHandle hEnumHandle,
			SafeAllocHGlobalHandle lpNextCacheEntryInfo,
			out uint lpcbCacheEntryInfo);

		/// <summary>
		/// Raw overload, only for a value not owned by a SafeFindFirstUrlCacheEntryHandle.
		/// </summary>
		[DllImport("wininet.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool FindCloseUrlCache(IntPtr hEnumHandle);

		/// <summary>
		/// Ends the enumeration through the handle itself, whose release calls the native
		/// FindCloseUrlCache once; closing the raw value here too would close it twice.
		/// </summary>
		public static bool FindCloseUrlCache(SafeFindFirstUrlCacheEntryHandle hEnumHandle) {
			// Dispose returns nothing, so the native result of the release cannot be reported and
			// true is returned.
			hEnumHandle.Dispose();
			return true;
		}

		/// <summary>
		/// Uses the same buffer-size retry as FindFirstUrlCacheEntry.
		/// </summary>
		[DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool GetUrlCacheEntryInfo(
			string lpszUrlName,
			SafeAllocHGlobalHandle lpCacheEntryInfo,
			out uint lpcbCacheEntryInfo);

		/// <summary>
		/// cookieData is filled in place: a Unicode string is passed pinned, not copied.
		/// size is in characters.
		/// </summary>
		[DllImport("wininet.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool InternetGetCookie(string lpszUrl, string lpszCookieName, string lpszCookieData, ref uint lpdwSize);

		/// <summary>
		/// Cookie data without an expires attribute sets a session cookie.
		/// </summary>
		[DllImport("wininet.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool InternetSetCookie(string lpszUrl, string lpszCookieName, string lpszCookieData);

		#endregion

		#region ieframe

		/// <summary>
		/// Returns an HRESULT; pbResult is meaningful only when it is 0.
		/// </summary>
		[DllImport("ieframe.dll")]
		public static extern int IEIsProtectedModeProcess([MarshalAs(UnmanagedType.Bool)] out bool pbResult);

		/// <summary>
		/// Returns an HRESULT: 0 when the URL opens in protected mode, 1 when it does not.
		/// </summary>
		[DllImport("ieframe.dll", CharSet = CharSet.Unicode)]
		public static extern int IEIsProtectedModeURL(string lpwstrUrl);

		#endregion

		#region advapi32

		/// <summary>
		/// The token is owned by the SafeTokenHandle; dispose it to close the token.
		/// </summary>
		[DllImport("advapi32.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool OpenProcessToken(IntPtr processHandle, ACCESS_MASK desiredAccess, out SafeTokenHandle tokenHandle);

		/// <summary>
		/// TOKEN_TYPE selects a primary token, used by CreateProcessAsUser, or an impersonation
		/// token, used by SetThreadToken.
		/// </summary>
		[DllImport("advapi32.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool DuplicateTokenEx(
			SafeTokenHandle hExistingToken,
			ACCESS_MASK dwDesiredAccess,
			int lpTokenAttributes,
			SECURITY_IMPERSONATION_LEVEL impersonationLevel,
			TOKEN_TYPE tokenType,
			out SafeTokenHandle phNewToken);

		/// <summary>
		/// A first call with length 0 fails with ERROR_INSUFFICIENT_BUFFER, and returnLength then
		/// gives the size to allocate. The handle is raw, so its owner must stay alive during the
		/// call.
		/// </summary>
		[DllImport("advapi32.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool GetTokenInformation(
			IntPtr tokenHandle,
			TOKEN_INFORMATION_CLASS tokenInformationClass,
			SafeAllocHGlobalHandle tokenInformation,
			uint tokenInformationLength,
			out uint returnLength);

		/// <summary>
		/// The length must cover the label struct plus the SID it points to, i.e. Marshal.SizeOf of
		/// the struct plus GetLengthSid.
		/// </summary>
		[DllImport("advapi32.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool SetTokenInformation(
			SafeTokenHandle tokenHandle,
			TOKEN_INFORMATION_CLASS tokenInformationClass,
			ref TOKEN_MANDATORY_LABEL tokenInformation,
			uint tokenInformationLength);

		/// <summary>The string is allocated with LocalAlloc; the handle frees it with LocalFree.</summary>
		[DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool ConvertSidToStringSid(IntPtr sid, out SafeAllocHGlobalHandle stringSid);

		/// <summary>The SID is allocated with LocalAlloc; the handle frees it with LocalFree.</summary>
		[DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool ConvertStringSidToSid(string stringSid, out SafeAllocHGlobalHandle sid);

		/// <summary>
		/// Sets no last error; the result is defined only for a valid SID.
		/// </summary>
		[DllImport("advapi32.dll")]
		public static extern uint GetLengthSid(SafeAllocHGlobalHandle sid);

		/// <summary>
		/// cb in STARTUPINFO must be set first. The hProcess and hThread returned in
		/// PROCESS_INFORMATION must each be closed with CloseHandle.
		/// </summary>
		[DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool CreateProcessAsUser(
			SafeTokenHandle hToken,
			string lpApplicationName,
			string lpCommandLine,
			IntPtr lpProcessAttributes,
			IntPtr lpThreadAttributes,
			[MarshalAs(UnmanagedType.Bool)] bool bInheritHandles,
			uint dwCreationFlags,
			IntPtr lpEnvironment,
			IntPtr lpCurrentDirectory,
			ref STARTUPINFO lpStartupInfo,
			out PROCESS_INFORMATION lpProcessInformation);

		/// <summary>
		/// The token must be an impersonation token, e.g. one from DuplicateTokenEx with an
		/// impersonation TOKEN_TYPE.
		/// </summary>
		[DllImport("advapi32.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool SetThreadToken(ref IntPtr thread, SafeTokenHandle token);

		#endregion
	}
}
