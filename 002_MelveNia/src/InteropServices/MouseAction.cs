/*
 * Kinds of mouse action; None comes first, so a default value means no action.
 */
namespace MelveNia.InteropServices {

	[System.Runtime.InteropServices.ComVisible(false)]
	public enum MouseAction {
		None,
		Move,
		Down,
		Up,
		DoubleClick
	}

}
