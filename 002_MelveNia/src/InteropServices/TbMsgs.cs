namespace MelveNia.InteropServices {

	/// <summary>
	/// Toolbar control messages (WM_USER + n). Where a message has ANSI and Unicode forms, the
	/// Unicode (W) value is given, as the library passes text as Unicode.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum TbMsgs : uint {
		TB_GETSTATE = 0x0412,
		TB_DELETEBUTTON = 0x0416,
		TB_BUTTONCOUNT = 0x0418,
		TB_GETITEMRECT = 0x041D,
		TB_BUTTONSTRUCTSIZE = 0x041E,
		TB_SETCMDID = 0x042A,
		TB_SETIMAGELIST = 0x0430,
		TB_GETBUTTONINFO = 0x043F,
		TB_SETBUTTONINFO = 0x0440,
		TB_INSERTBUTTON = 0x0443,
		TB_GETHOTITEM = 0x0447,
		TB_SETEXTENDEDSTYLE = 0x0454
	}
}
