using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace MelveNia.Forms
{
	/// <summary>
	/// Asks a handler for the ListViewItem of a virtual list at ItemIndex; the handler sets Item.
	/// </summary>
	[
	ComVisible(false),
	HostProtection(SecurityAction.LinkDemand, SharedState = true)
	]
	public class GkRetrieveVirtualItemEventArgs : System.EventArgs
	{
		private int _itemIndex;
		private ListViewItem _item;

		public GkRetrieveVirtualItemEventArgs(int itemIndex)
		{
			_itemIndex = itemIndex;
		}

		public virtual int ItemIndex
		{
			get { return _itemIndex; }
		}

		public virtual ListViewItem Item
		{
			get { return _item; }
			set { _item = value; }
		}
	}
}
