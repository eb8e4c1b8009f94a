using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace MelveNia.Forms
{
	/// <summary>
	/// Carries the ListViewSubItem added to or removed from an item, with its owner and index; a clear passes a null SubItem and index -1.
	/// </summary>
	[
	ComVisible(false),
	HostProtection(SecurityAction.LinkDemand, SharedState = true)
	]
	public class GkSubItemCollectionEditEventArgs : System.EventArgs
	{
		private ListViewItem _ownerItem;
		private ListViewItem.ListViewSubItem _subItem;
		private int _index;

		public GkSubItemCollectionEditEventArgs(ListViewItem ownerItem, ListViewItem.ListViewSubItem subItem, int index)
		{
			_ownerItem = ownerItem;
			_subItem = subItem;
			_index = index;
		}

		public virtual ListViewItem OwnerItem
		{
			get { return _ownerItem; }
		}

		public virtual ListViewItem.ListViewSubItem SubItem
		{
			get { return _subItem; }
		}

		public virtual int Index
		{
			get { return _index; }
		}
	}
}
