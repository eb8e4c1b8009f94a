using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace MelveNia.Forms
{
	/// <summary>
	/// Carries what a handler needs to draw a column header of a GkListView; DrawDefault set to true leaves the drawing to the control.
	/// </summary>
	[
	ComVisible(false),
	HostProtection(SecurityAction.LinkDemand, SharedState = true)
	]
	public class GkDrawListViewColumnHeaderEventArgs : System.EventArgs
	{
		private Graphics _graphics;
		private Rectangle _bounds;
		private int _columnIndex;
		private GkColumnHeader _header;
		private ListViewItemStates _state;
		private bool _drawDefault;

		public GkDrawListViewColumnHeaderEventArgs(Graphics graphics, Rectangle bounds, int columnIndex, GkColumnHeader header, ListViewItemStates state)
		{
			_graphics = graphics;
			_bounds = bounds;
			_columnIndex = columnIndex;
			_header = header;
			_state = state;
		}

		public virtual Graphics Graphics
		{
			get { return _graphics; }
		}

		public virtual Rectangle Bounds
		{
			get { return _bounds; }
		}

		public virtual int ColumnIndex
		{
			get { return _columnIndex; }
		}

		public virtual GkColumnHeader Header
		{
			get { return _header; }
		}

		public virtual ListViewItemStates State
		{
			get { return _state; }
		}

		public virtual bool DrawDefault
		{
			get { return _drawDefault; }
			set { _drawDefault = value; }
		}
	}
}
