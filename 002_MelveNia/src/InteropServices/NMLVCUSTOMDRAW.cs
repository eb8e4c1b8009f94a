/*
 * List-view custom-draw data that extends NMCUSTOMDRAW, which must stay first; colors are plain
 * ints, and dwItemType tells an item from a group.
 */
using MelveNia.Collections;
using System.Windows.Forms;

namespace MelveNia.InteropServices {
	[System.Runtime.InteropServices.ComVisible(false)]
	public struct NMLVCUSTOMDRAW {
		public NMCUSTOMDRAW nmcd;
		public int clrText;
		public int clrTextBk;
		public int iSubItem;
		public LVCDI dwItemType;
		public int clrFace;
		public ICE iIconEffect;
		public int iIconPhase;
		public int iPartId;
		public int iStateId;
		public RECT rcText;
		public LVGA uAlign;
	}
}
