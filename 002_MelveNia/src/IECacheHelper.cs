using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using MelveNia;
using MelveNia.InteropServices;

namespace MelveNia
{
	/// <summary>
	/// Provides access to the helper method for Internet Explorer Cache Management.
	/// </summary>
	[ComVisible(false)]
	public sealed class IECacheHelper
	{
		/// <summary>
		/// Begins the enumeration of the Internet Explorer Cache.
		/// </summary>
		/// <param name="pattern">A search pattern used to match against entry when searching the Internet Explorer Cache.</param>
		/// <param name="handle">Returns a handle used in calling FindNextUrlCacheEntry.</param>
		/// <param name="info">Returns the information of the Internet Explorer Cache file of the first located Internet Explorer Cache.</param>
		/// <returns>True if the operation was successful.</returns>
		public static bool FindFirstUrlCacheEntry(string pattern, out SafeFindFirstUrlCacheEntryHandle handle, out INTERNET_CACHE_ENTRY_INFO info)
		{
			// Stays false on any error other than buffer size or end of entries, so callers can
			// tell a real failure from an empty result.
			bool returnValue = false;
			SafeAllocHGlobalHandle pBuffer = SafeAllocHGlobalHandle.InvalidHandle;
			uint dwBufferSize = 0;

			info = new INTERNET_CACHE_ENTRY_INFO();

			// The first call passes no buffer on purpose, to learn the size needed for the entry;
			// dwBufferSize returns that size.
			handle = NativeMethods.FindFirstUrlCacheEntry(pattern, pBuffer, out dwBufferSize);
			if (handle.IsInvalid) {
				int lastError = Marshal.GetLastWin32Error();

				// ERROR_INSUFFICIENT_BUFFER
				if (lastError == (int)Win32ErrorCode.ERROR_INSUFFICIENT_BUFFER) {
					try {
						// The buffer is freed in finally right after the struct is copied out. Any
						// string pointers inside info point into freed memory, unless the
						// marshaller copies them.
						pBuffer = SafeAllocHGlobalHandle.Alloc((int)dwBufferSize);
						// The handle from the sizing call was invalid, so this handle replaces it
						// and owns the enumeration.
						handle = NativeMethods.FindFirstUrlCacheEntry(pattern, pBuffer, out dwBufferSize);
						info = pBuffer.PtrToStructure<INTERNET_CACHE_ENTRY_INFO>();
						returnValue = true;
					} finally {
						pBuffer.Close();
					}
				}

				// ERROR_NO_MORE_ITEMS
				else if (lastError == (int)Win32ErrorCode.ERROR_NO_MORE_ITEMS) {
					// An empty cache counts as success with an invalid handle. GetMSIECacheEntries
					// checks for that case and returns an empty list.
					returnValue = true;
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Continues the enumeration of the Internet Explorer Cache.
		/// </summary>
		/// <param name="handle">Handle returned from FindFirstUrlCacheEntry.</param>
		/// <param name="info">Returns the information of the Internet Explorer Cache file of the first located Internet Explorer Cache.</param>
		/// <returns>True if the operation was successful.</returns>
		public static bool FindNextUrlCacheEntry(SafeFindFirstUrlCacheEntryHandle handle, out INTERNET_CACHE_ENTRY_INFO info)
		{
			SafeAllocHGlobalHandle pBuffer = SafeAllocHGlobalHandle.InvalidHandle;
			uint dwBufferSize = 0;
			bool returnValue = false;

			info = new INTERNET_CACHE_ENTRY_INFO();

			// Peek at the next entry, and find out it's size.
			returnValue = NativeMethods.FindNextUrlCacheEntry(handle, pBuffer, out dwBufferSize);
			if (returnValue == false) {
				int lastError = Marshal.GetLastWin32Error();

				// ERROR_INSUFFICIENT_BUFFER
				if (lastError == (int)Win32ErrorCode.ERROR_INSUFFICIENT_BUFFER) {
					try {
						pBuffer = SafeAllocHGlobalHandle.Alloc((int)dwBufferSize);
						returnValue = NativeMethods.FindNextUrlCacheEntry(handle, pBuffer, out dwBufferSize);
						info = pBuffer.PtrToStructure<INTERNET_CACHE_ENTRY_INFO>();
					} finally {
						pBuffer.Close();
					}
				}

				// ERROR_NO_MORE_ITEMS
				else if (lastError == (int)Win32ErrorCode.ERROR_NO_MORE_ITEMS) {
					// Reaching the end of the enumeration returns false, which ends the do/while
					// loop in GetMSIECacheEntries.
					returnValue = false;
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Gets a collection of Internet Explorer Cache entries.
		/// </summary>
		/// <param name="pattern">A search pattern used to match against entry when searching the Internet Explorer Cache.</param>
		/// <param name="entryFlags">The MelveNia.InteropServices.INTERNET_CACHE_ENTRY_TYPE enumeration value used to match against an Internet Explorer Cache entry.</param>
		/// <param name="regex">A regular expression used to match against an Internet Explorer Cache entry.</param>
		/// <returns>Returns the information of the Internet Explorer Cache file in a read-only collection (ReadOnlyCollection<INTERNET_CACHE_ENTRY_INFO> collection).</returns>
		public static ReadOnlyCollection<INTERNET_CACHE_ENTRY_INFO> GetMSIECacheEntries(string pattern, uint entryFlags, string regex)
		{
			List<INTERNET_CACHE_ENTRY_INFO> ieCaches = new List<INTERNET_CACHE_ENTRY_INFO>();
			SafeFindFirstUrlCacheEntryHandle handle = SafeFindFirstUrlCacheEntryHandle.InvalidHandle;

			try {
				INTERNET_CACHE_ENTRY_INFO nextEntry;
				// False here means a failure other than "no more items", and it surfaces as
				// ArgumentException.
				if (!FindFirstUrlCacheEntry(pattern, out handle, out nextEntry)) {
					throw new ArgumentException();
				}

				// ERROR_NO_MORE_ITEMS
				if (handle.IsInvalid) {
					return ieCaches.AsReadOnly();
				}

				// The first entry is tested before any call to FindNextUrlCacheEntry, so a
				// do/while is needed rather than a while loop.
				do {
					// The entry must share at least one flag bit with entryFlags and match regex
					// without regard to case. An entryFlags of 0 matches nothing.
					if (((uint)nextEntry.CacheEntryType & entryFlags) != 0 &&
					    Regex.IsMatch(nextEntry.lpszSourceUrlName, regex, RegexOptions.IgnoreCase)) {
						ieCaches.Add(nextEntry);
					}
				} while (FindNextUrlCacheEntry(handle, out nextEntry));
			} finally {
				// FindCloseUrlCache() でインターネット ファイルの列挙を終了する。
				if (!handle.IsInvalid)
					NativeMethods.FindCloseUrlCache(handle);
			}

			return ieCaches.AsReadOnly();
		}

		/// <summary>
		/// Gets information about an entry in the Internet Explorer Cache.
		/// </summary>
		/// <param name="url">The source name of a Internet Explorer Cache entry.</param>
		/// <returns>Returns the information of the Internet Explorer Cache file corresponding with the specified source URL.</returns>
		public static INTERNET_CACHE_ENTRY_INFO GetUrlCacheEntryInfo(string url)
		{
			SafeAllocHGlobalHandle pBuffer = SafeAllocHGlobalHandle.InvalidHandle;
			uint dwBufferSize = 0;

			NativeMethods.GetUrlCacheEntryInfo(url, pBuffer, out dwBufferSize);
			int lastError = Marshal.GetLastWin32Error();

			switch ((Win32ErrorCode)lastError) {
				case Win32ErrorCode.ERROR_SUCCESS:
				// ERROR_SUCCESS shares the sizing path because the first call passes no buffer, so
				// the call is repeated with one.
				case Win32ErrorCode.ERROR_INSUFFICIENT_BUFFER:
					try {
						pBuffer = SafeAllocHGlobalHandle.Alloc((int)dwBufferSize);
						if (NativeMethods.GetUrlCacheEntryInfo(url, pBuffer, out dwBufferSize))
							return pBuffer.PtrToStructure<INTERNET_CACHE_ENTRY_INFO>();
						return new INTERNET_CACHE_ENTRY_INFO();
					} finally {
						pBuffer.Close();
					}
				case Win32ErrorCode.ERROR_FILE_NOT_FOUND:
				case Win32ErrorCode.ERROR_ACCESS_DENIED:
						// A missing or denied entry gives an empty struct rather than an
						// exception; any other error throws.
						return new INTERNET_CACHE_ENTRY_INFO();
				default:
					throw new ApplicationException("Error calling GetUrlCacheEntryInfo: " + lastError);
			}
		}

		/// <summary>
		/// Gets a cookie from Internet Explorer cookie.
		/// </summary>
		/// <param name="url">A URL of cookie.</param>
		/// <returns>A string that contains cookie data.</returns>
		public static string LoadIECookie(string url)
		{
			// Starts with a 4096-character buffer. On failure, size reports the required length,
			// and 0 means there is no cookie.
			string cookieText = new string('\0', 4096);
			uint size = (uint)cookieText.Length;
			if (!NativeMethods.InternetGetCookie(url, null/* do not use */, cookieText, ref size)) {
				if (size == 0) {
					 return "";
				}
				// When CookieText is insufficient
				cookieText = new string('\0', (int)size);
				// The result of the retry is ignored; a second failure leaves a string made only
				// of '\0', which trims to "".
				NativeMethods.InternetGetCookie(url, null/* do not use */, cookieText, ref size);
			}

			// Removes the unused padding after the cookie text.
			return cookieText.TrimEnd('\0');
		}

		/// <summary>
		/// Registers a cookie into Internet Explorer cookie.
		/// </summary>
		/// <param name="url">A URL of cookie.</param>
		/// <param name="cookie">Cookie to save.</param>
		/// <returns>A bool value that determines whether saving is successful.</returns>
		public static bool SaveIECookie(string url, Cookie cookie)
		{
			// The cookie name goes as the separate name argument, and the header holds the value
			// followed by its attributes.
			return NativeMethods.InternetSetCookie(url, cookie.Name, GetCookieHeader(cookie));
		}

		private static string GetCookieHeader(Cookie cookie)
		{
			StringBuilder headerBuilder = new StringBuilder();
			headerBuilder.Append(cookie.Value);
			if (cookie.Port != "")
				headerBuilder.Append("; port=" + cookie.Port);
			if (cookie.Expires != DateTime.MinValue)
				headerBuilder.Append("; expires=" + cookie.Expires.ToString("ddd, dd-MMM-yyyy HH:mm:ss 'GMT'", new CultureInfo("en-US")));
			if (cookie.Domain != "")
				headerBuilder.Append("; domain=" + cookie.Domain);
			if (cookie.Path != "")
				headerBuilder.Append("; path=" + cookie.Path);
			if (cookie.Secure)
				headerBuilder.Append("; secure");
			if (cookie.HttpOnly)
				headerBuilder.Append("; httponly");
			if (cookie.Comment != "")
				headerBuilder.Append("; comment=" + cookie.Comment);
			if (cookie.CommentUri != null)
				headerBuilder.Append("; comment-url=" + cookie.CommentUri.AbsoluteUri);
			return headerBuilder.ToString();
		}
	}
}
