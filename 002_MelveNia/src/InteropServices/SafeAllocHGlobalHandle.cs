using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace MelveNia.InteropServices {

	/// <summary>
	/// Owns a block of unmanaged memory from the global heap (LocalAlloc) and frees it on release.
	/// The Win32 calls that return LocalAlloc memory can hand it back through this class as well.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class SafeAllocHGlobalHandle : SafeHandleZeroOrMinusOneIsInvalid {

		/// <summary>Used by the marshaller for out parameters.</summary>
		private SafeAllocHGlobalHandle()
			: base(true) {
		}

		private SafeAllocHGlobalHandle(IntPtr handle)
			: base(true) {
			SetHandle(handle);
		}

		/// <summary>
		/// A new handle to no memory (NULL), to pass where the API takes no buffer. Each call gives
		/// its own instance, so closing one does not affect the others.
		/// </summary>
		public static SafeAllocHGlobalHandle InvalidHandle {
			get { return new SafeAllocHGlobalHandle(IntPtr.Zero); }
		}

		/// <summary>Allocates cb bytes.</summary>
		public static SafeAllocHGlobalHandle Alloc(int cb) {
			return new SafeAllocHGlobalHandle(Marshal.AllocHGlobal(cb));
		}

		/// <summary>Copies a string into new memory as null-terminated Unicode.</summary>
		public static SafeAllocHGlobalHandle StringUni(string s) {
			return new SafeAllocHGlobalHandle(Marshal.StringToHGlobalUni(s));
		}

		/// <summary>Copies the memory into a new structure of type T.</summary>
		public T PtrToStructure<T>() {
			return (T)Marshal.PtrToStructure(handle, typeof(T));
		}

		/// <summary>Reads the memory as a null-terminated string in the platform's character set.</summary>
		public string PtrToStringAuto() {
			return Marshal.PtrToStringAuto(handle);
		}

		/// <summary>The raw pointer, for fields that hold it without owning it.</summary>
		public static implicit operator IntPtr(SafeAllocHGlobalHandle safeHandle) {
			return safeHandle.DangerousGetHandle();
		}

		protected override bool ReleaseHandle() {
			Marshal.FreeHGlobal(handle);
			return true;
		}
	}
}
