using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace MelveNia.Forms
{
	/// <summary>
	/// Carries the ListViewItem whose Checked value has changed.
	/// </summary>
	[
	ComVisible(false),
	HostProtection(SecurityAction.LinkDemand, SharedState = true)
	]
	public class GkItemCheckedEventArgs : System.EventArgs
	{
		private ListViewItem _item;

		public GkItemCheckedEventArgs(ListViewItem item)
		{
			_item = item;
		}

		public virtual ListViewItem Item
		{
			get { return _item; }
		}
	}
}
