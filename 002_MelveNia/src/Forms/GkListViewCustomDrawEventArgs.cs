using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using MelveNia.InteropServices;

namespace MelveNia.Forms
{
	/// <summary>
	/// Carries one custom draw notification (NMLVCUSTOMDRAW) of a GkListView item or sub-item; the handler may change the colors and sets Result.
	/// </summary>
	[
	ComVisible(false),
	HostProtection(SecurityAction.LinkDemand, SharedState = true)
	]
	public class GkListViewCustomDrawEventArgs : System.EventArgs
	{
		private Graphics _graphics;
		private Rectangle _bounds;
		private int _itemIndex;
		private int _subItemIndex;
		private CDDS _drawStage;
		private CDIS _itemState;
		private Color _foreColor;
		/// <summary>
		/// Both colors start with the values passed in, and a handler may replace either one.
		/// </summary>
		private Color _backColor;
		/// <summary>
		/// Holds the enum's default value until a handler sets it.
		/// </summary>
		private GkListViewCustomDrawResult _result;

		public GkListViewCustomDrawEventArgs(Graphics graphics, Rectangle bounds, int itemIndex, int subItemIndex, CDDS drawStage, CDIS itemState, Color foreColor, Color backColor)
		{
			_graphics = graphics;
			_bounds = bounds;
			_itemIndex = itemIndex;
			_subItemIndex = subItemIndex;
			_drawStage = drawStage;
			_itemState = itemState;
			_foreColor = foreColor;
			_backColor = backColor;
		}

		public virtual Graphics Graphics
		{
			get { return _graphics; }
		}

		public virtual Rectangle Bounds
		{
			get { return _bounds; }
		}

		public virtual int ItemIndex
		{
			get { return _itemIndex; }
		}

		public virtual int SubItemIndex
		{
			get { return _subItemIndex; }
		}

		public virtual CDDS DrawStage
		{
			get { return _drawStage; }
		}

		/// <summary>
		/// Several CDIS flags can be set together, so test each one with a bitwise AND.
		/// </summary>
		public virtual CDIS ItemState
		{
			get { return _itemState; }
		}

		public virtual Color ForeColor
		{
			get { return _foreColor; }
			set { _foreColor = value; }
		}

		public virtual Color BackColor
		{
			get { return _backColor; }
			set { _backColor = value; }
		}

		public virtual GkListViewCustomDrawResult Result
		{
			get { return _result; }
			set { _result = value; }
		}
	}
}
