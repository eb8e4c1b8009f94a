/*
 * Origins that a position move counts from: start, current spot or end, as 0, 1 and 2.
 */
namespace MelveNia.InteropServices {
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum MoveMethodAPI : uint {
		BEGIN = 0,
		CURRENT = 1,
		END = 2
	}
}
