/*
 * Local mouse hook callback that receives the hook code, the message number and the mouse data.
 */
namespace MelveNia.InteropServices {
	
	[System.Runtime.InteropServices.ComVisible(false)]
	public delegate bool LocalMouseHookProc(MouseHookCode code, int message, LocalMouseHookInfo mouseInfo);
}
