using System;
using Microsoft.Win32.SafeHandles;

namespace MelveNia.InteropServices {

	/// <summary>
	/// Owns an access token handle and closes it with CloseHandle.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class SafeTokenHandle : SafeHandleZeroOrMinusOneIsInvalid {

		/// <summary>Used by the marshaller for out parameters.</summary>
		private SafeTokenHandle()
			: base(true) {
		}

		private SafeTokenHandle(IntPtr handle)
			: base(true) {
			SetHandle(handle);
		}

		/// <summary>A new handle to no token.</summary>
		public static SafeTokenHandle InvalidHandle {
			get { return new SafeTokenHandle(IntPtr.Zero); }
		}

		protected override bool ReleaseHandle() {
			return NativeMethods.CloseHandle(handle);
		}
	}
}
