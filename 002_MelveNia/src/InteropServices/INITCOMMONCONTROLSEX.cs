using System.Runtime.InteropServices;

namespace MelveNia.InteropServices {
	/// <summary>
	/// The structure is passed to the native call. Set dwSize to the structure size before passing
	/// it; with Pack = 1 and two 4-byte fields, that size is 8 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	[System.Runtime.InteropServices.ComVisible(false)]
	public struct INITCOMMONCONTROLSEX {

		/// <summary>The size, in bytes, of this structure.</summary>
		public int dwSize;

		/// <summary>
		/// One or more of the Common Control classes to be registered.
		/// <para>
		/// This value must be a combination of the <see cref="MelveNia.InteropServices.InitCommonControls" />
		/// values
		/// </para>
		/// </summary>
		public InitCommonControls dwICC;

	}
}
