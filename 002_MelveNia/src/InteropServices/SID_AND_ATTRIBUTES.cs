using System;

namespace MelveNia.InteropServices {
	/// <summary>
	/// A SID and its attribute bits. sid only points at the SID; whoever allocated it frees it.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public struct SID_AND_ATTRIBUTES {
		public IntPtr sid;
		public uint Attributes;
	}
}
