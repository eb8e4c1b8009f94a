using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using MelveNia.InteropServices;

namespace MelveNia.Forms
{
	/// <summary>
	/// Carries one custom draw notification of a GkCommandBar button; the handler draws on Graphics and sets Result.
	/// </summary>
	[
	ComVisible(false),
	HostProtection(SecurityAction.LinkDemand, SharedState = true)
	]
	public class GkCommandItemCustomDrawEventArgs : System.EventArgs
	{
		private Graphics _graphics;
		private Rectangle _bounds;
		private GkCommandItem _item;
		private CDIS _state;
		private CDDS _drawStage;
		private GkCommandItemCustomDrawResult _result;

		public GkCommandItemCustomDrawEventArgs(Graphics graphics, Rectangle bounds, GkCommandItem item, CDIS state, CDDS drawStage)
		{
			_graphics = graphics;
			_bounds = bounds;
			_item = item;
			_state = state;
			_drawStage = drawStage;
		}

		public virtual Graphics Graphics
		{
			get { return _graphics; }
		}

		public virtual Rectangle Bounds
		{
			get { return _bounds; }
		}

		public virtual GkCommandItem Item
		{
			get { return _item; }
		}

		public virtual CDIS State
		{
			get { return _state; }
		}

		public virtual CDDS DrawStage
		{
			get { return _drawStage; }
		}

		/// <summary>
		/// NotHandled (the default) and CustonDraw let the toolbar draw the button; SkipDefault stops it.
		/// </summary>
		public virtual GkCommandItemCustomDrawResult Result
		{
			get { return _result; }
			set { _result = value; }
		}
	}
}
