/*
 * Scroll bar selector: horizontal is 0, vertical 1, control 2 and both 3.
 */
namespace MelveNia.InteropServices {
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum ScrollBarType {
		HORZ = 0,
		VERT = 1,
		CTL = 2,
		BOTH = 3
	}
}
