using System;
using Microsoft.Win32.SafeHandles;

namespace MelveNia.InteropServices {

	/// <summary>
	/// Owns an Internet Explorer cache enumeration handle and ends the enumeration with
	/// FindCloseUrlCache.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class SafeFindFirstUrlCacheEntryHandle : SafeHandleZeroOrMinusOneIsInvalid {

		/// <summary>Used by the marshaller for return values.</summary>
		private SafeFindFirstUrlCacheEntryHandle()
			: base(true) {
		}

		private SafeFindFirstUrlCacheEntryHandle(IntPtr handle)
			: base(true) {
			SetHandle(handle);
		}

		/// <summary>A new handle to no enumeration.</summary>
		public static SafeFindFirstUrlCacheEntryHandle InvalidHandle {
			get { return new SafeFindFirstUrlCacheEntryHandle(IntPtr.Zero); }
		}

		protected override bool ReleaseHandle() {
			return NativeMethods.FindCloseUrlCache(handle);
		}
	}
}
