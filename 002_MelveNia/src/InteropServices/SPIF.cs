/*
 * Settings-update flags; SENDCHANGE and SENDWININICHANGE share the value 2, so they can be used
 * interchangeably.
 */
namespace MelveNia.InteropServices {
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum SPIF {
		None = 0x0000,
		SPIF_UPDATEINIFILE = 0x0001,
		SPIF_SENDCHANGE = 0x0002,
		SPIF_SENDWININICHANGE = 0x0002
	}
}
