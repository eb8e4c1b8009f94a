using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace MelveNia.Forms
{
	/// <summary>
	/// Carries the ListViewItem added to, removed from or moved in a GkListView; OldIndex is -1 unless it was moved.
	/// </summary>
	[
	ComVisible(false),
	HostProtection(SecurityAction.LinkDemand, SharedState = true)
	]
	public class GkItemCollectionEditEventArgs : System.EventArgs
	{
		private ListViewItem _item;
		private int _oldIndex;
		private int _index;

		public GkItemCollectionEditEventArgs(ListViewItem item, int index)
			: this(item, -1, index)
		{
		}

		public GkItemCollectionEditEventArgs(ListViewItem item, int oldIndex, int index)
		{
			_item = item;
			_oldIndex = oldIndex;
			_index = index;
		}

		public virtual ListViewItem Item
		{
			get { return _item; }
		}

		public virtual int OldIndex
		{
			get { return _oldIndex; }
		}

		public virtual int Index
		{
			get { return _index; }
		}
	}
}
