using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace MelveNia.Forms
{
	/// <summary>
	/// Carries the mouse button and the ListViewItem that starts a drag.
	/// </summary>
	[
	ComVisible(false),
	HostProtection(SecurityAction.LinkDemand, SharedState = true)
	]
	public class GkItemDragEventArgs : System.EventArgs
	{
		private MouseButtons _button;
		private ListViewItem _item;

		public GkItemDragEventArgs(MouseButtons button, ListViewItem item)
		{
			_button = button;
			_item = item;
		}

		public virtual MouseButtons Button
		{
			get { return _button; }
		}

		public virtual ListViewItem Item
		{
			get { return _item; }
		}
	}
}
