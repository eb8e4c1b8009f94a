/*
 * Arrow enable codes: left, up and LTUP all equal 1; right, down and RTDN equal 2; and both is 1|2
 * = 3.
 */
namespace MelveNia.InteropServices {
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum ScrollBarArrow : uint {
		ENABLE_BOTH = 0x0000,
		DISABLE_BOTH = 0x0003,
		DISABLE_LEFT = 0x0001,
		DISABLE_RIGHT = 0x0002,
		DISABLE_UP = 0x0001,
		DISABLE_DOWN = 0x0002,
		DISABLE_LTUP = 0x0001,
		DISABLE_RTDN = 0x0002
	}
}
