using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace MelveNia.Forms
{
	/// <summary>
	/// Carries the ListViewItem the mouse rests over.
	/// </summary>
	[
	ComVisible(false),
	HostProtection(SecurityAction.LinkDemand, SharedState = true)
	]
	public class GkListViewItemMouseHoverEventArgs : System.EventArgs
	{
		private ListViewItem _item;

		public GkListViewItemMouseHoverEventArgs(ListViewItem item)
		{
			_item = item;
		}

		/// <summary>
		/// The item under the mouse at the moment the event is raised.
		/// </summary>
		public virtual ListViewItem Item
		{
			get { return _item; }
		}
	}
}
