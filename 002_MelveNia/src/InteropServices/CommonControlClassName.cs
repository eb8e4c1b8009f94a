/*
 * Gathers Win32 window class names for standard controls as string constants, so native calls can
 * take a class name without spelling it inline; each must match the registered class exactly, as
 * TextBox maps to the Edit class.
 */
using System;
using System.Runtime.InteropServices;

namespace MelveNia.InteropServices
{
	[ComVisible( false )]
	public class CommonControlClassName
	{
		public const string
			Animate     = "SysAnimate32",
			ComboBox    = "ComboBox",
			ComboBoxEx  = "ComboBoxEx32",
			DateTime    = "SysDateTimePick32",
			Header      = "SysHeader32",
			Hotkey      = "msctls_hotkey32",
			IPAddress   = "SysIPAddress32",
			ListView    = "SysListView32",
			Calendar    = "SysMonthCal32",
			Pager       = "SysPager",
			Progress    = "msctls_progress32",
			Statusbar   = "msctls_statusbar32",
			ReBar       = "ReBarWindow32",
			Tab         = "SysTabControl32",
			TextBox     = "Edit" ,
			ToolBar     = "ToolbarWindow32",
			Tooltips    = "tooltips_class32",
			Trackbar    = "msctls_trackbar32",
			TreeView    = "SysTreeView32",
			UpDown      = "msctls_updown32";
	}
}
