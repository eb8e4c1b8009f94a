using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace MelveNia.Forms
{
	/// <summary>
	/// Carries the ListViewItem whose selection state has changed, its index and the new state.
	/// </summary>
	[
	ComVisible(false),
	HostProtection(SecurityAction.LinkDemand, SharedState = true)
	]
	public class GkListViewItemSelectionChangedEventArgs : System.EventArgs
	{
		private ListViewItem _item;
		private int _itemIndex;
		private bool _isSelected;

		public GkListViewItemSelectionChangedEventArgs(ListViewItem item, int itemIndex, bool isSelected)
		{
			_item = item;
			_itemIndex = itemIndex;
			_isSelected = isSelected;
		}

		public virtual ListViewItem Item
		{
			get { return _item; }
		}

		public virtual int ItemIndex
		{
			get { return _itemIndex; }
		}

		public virtual bool IsSelected
		{
			get { return _isSelected; }
		}
	}
}
