using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace MelveNia.Forms
{
	/// <summary>
	/// Carries what a handler needs to draw a ListViewItem of a GkListView; DrawDefault set to true leaves the drawing to the control.
	/// </summary>
	[
	ComVisible(false),
	HostProtection(SecurityAction.LinkDemand, SharedState = true)
	]
	public class GkDrawListViewItemEventArgs : System.EventArgs
	{
		private Graphics _graphics;
		private ListViewItem _item;
		private Rectangle _bounds;
		private int _itemIndex;
		private ListViewItemStates _state;
		/// <summary>
		/// Starts false, so the handler's own drawing is used unless it hands the item back to the
		/// control.
		/// </summary>
		private bool _drawDefault;

		/// <summary>
		/// Here the item comes before the bounds. GkDrawListViewSubItemEventArgs takes the bounds
		/// first.
		/// </summary>
		public GkDrawListViewItemEventArgs(Graphics graphics, ListViewItem item, Rectangle bounds, int itemIndex, ListViewItemStates state)
		{
			_graphics = graphics;
			_item = item;
			_bounds = bounds;
			_itemIndex = itemIndex;
			_state = state;
		}

		public virtual Graphics Graphics
		{
			get { return _graphics; }
		}

		public virtual ListViewItem Item
		{
			get { return _item; }
		}

		public virtual Rectangle Bounds
		{
			get { return _bounds; }
		}

		public virtual int ItemIndex
		{
			get { return _itemIndex; }
		}

		public virtual ListViewItemStates State
		{
			get { return _state; }
		}

		/// <summary>
		/// Settable for each item, so a handler can draw some rows itself and leave the others to
		/// the control.
		/// </summary>
		public virtual bool DrawDefault
		{
			get { return _drawDefault; }
			set { _drawDefault = value; }
		}
	}
}
