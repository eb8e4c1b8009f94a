using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace MelveNia.Forms
{
	/// <summary>
	/// Carries what a handler needs to draw a ListViewSubItem of a GkListView in the details view; DrawDefault set to true leaves the drawing to the control.
	/// </summary>
	[
	ComVisible(false),
	HostProtection(SecurityAction.LinkDemand, SharedState = true)
	]
	public class GkDrawListViewSubItemEventArgs : System.EventArgs
	{
		private Graphics _graphics;
		private Rectangle _bounds;
		private ListViewItem _item;
		private ListViewItem.ListViewSubItem _subItem;
		private int _itemIndex;
		private int _columnIndex;
		private GkColumnHeader _header;
		private ListViewItemStates _itemState;
		/// <summary>
		/// Starts false, so the handler's own drawing is used unless it hands the sub-item back to
		/// the control.
		/// </summary>
		private bool _drawDefault;

		/// <summary>
		/// Here the bounds come before the item, the reverse of GkDrawListViewItemEventArgs. Keep
		/// the argument order in mind when raising it.
		/// </summary>
		public GkDrawListViewSubItemEventArgs(Graphics graphics, Rectangle bounds, ListViewItem item, ListViewItem.ListViewSubItem subItem, int itemIndex, int columnIndex, GkColumnHeader header, ListViewItemStates itemState)
		{
			_graphics = graphics;
			_bounds = bounds;
			_item = item;
			_subItem = subItem;
			_itemIndex = itemIndex;
			_columnIndex = columnIndex;
			_header = header;
			_itemState = itemState;
		}

		public virtual Graphics Graphics
		{
			get { return _graphics; }
		}

		public virtual Rectangle Bounds
		{
			get { return _bounds; }
		}

		public virtual ListViewItem Item
		{
			get { return _item; }
		}

		public virtual ListViewItem.ListViewSubItem SubItem
		{
			get { return _subItem; }
		}

		public virtual int ItemIndex
		{
			get { return _itemIndex; }
		}

		public virtual int ColumnIndex
		{
			get { return _columnIndex; }
		}

		public virtual GkColumnHeader Header
		{
			get { return _header; }
		}

		/// <summary>
		/// This is the state of the owning item. The sub-item carries no state of its own here.
		/// </summary>
		public virtual ListViewItemStates ItemState
		{
			get { return _itemState; }
		}

		/// <summary>
		/// Settable for each sub-item, so a handler can draw selected columns itself and leave the
		/// others to the control.
		/// </summary>
		public virtual bool DrawDefault
		{
			get { return _drawDefault; }
			set { _drawDefault = value; }
		}
	}
}
