/*
 * Item kinds for NMLVCUSTOMDRAW.dwItemType: ITEM is 0 and GROUP is 1.
 */
namespace MelveNia.InteropServices {

	[System.Runtime.InteropServices.ComVisible(false)]
	public enum LVCDI {
		ITEM,
		GROUP
	}

}
