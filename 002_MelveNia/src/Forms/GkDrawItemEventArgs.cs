using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MelveNia.Forms {
	/// <summary>
	/// Contains information required to draw a list item in a GkUrlDropDown control.
	/// </summary>
	[ComVisible(false)]
	public class GkDrawItemEventArgs : EventArgs {
		private GkUrlDropDown _comboBox;
		/// <summary>
		/// Drawing values come from this wrapped DrawItemEventArgs; item style values come from the
		/// control.
		/// </summary>
		private DrawItemEventArgs _eventArgs;
		
		/// <summary>
		/// Initializes a new instance of GkDrawItemEventArgs.
		/// </summary>
		public GkDrawItemEventArgs(GkUrlDropDown comboBox, DrawItemEventArgs eventArgs) {
			_comboBox = comboBox;
			_eventArgs = eventArgs;
		}

		/// <summary>
		/// Gets the graphics used to draw the items.
		/// </summary>
		public virtual Graphics Graphics {
			get { return _eventArgs.Graphics; }
		}

		/// <summary>
		/// Gets the index of the item to be drawn.
		/// </summary>
		public virtual int Index {
			get { return _eventArgs.Index; }
		}

		/// <summary>
		/// Gets the state of the item to be drawn.
		/// </summary>
		public virtual DrawItemState State {
			get { return _eventArgs.State; }
		}

		/// <summary>
		/// Gets the background color of the item to be drawn.
		/// </summary>
		public virtual Color BackColor {
			get { return _eventArgs.BackColor; }
		}

		/// <summary>
		/// Gets the rectangle that represents the bounds of the item that is being drawn.
		/// </summary>
		public virtual Rectangle Bounds {
			get { return _eventArgs.Bounds; }
		}

		/// <summary>
		/// Specifies how the icon is positioned and sized inside its bounding space.
		/// </summary>
		public virtual Padding IconPadding {
			get { return _comboBox.IconPadding; }
		}

		/// <summary>
		/// Gets the font used to draw the title text for the title button area.
		/// </summary>
		public virtual Font TitleFont {
			get { return _comboBox.TitleFont; }
		}

		/// <summary>
		/// Gets the color used to draw the title for the title button area.
		/// </summary>
		public virtual Color TitleFontColor {
			get { return _comboBox.TitleFontColor; }
		}

		/// <summary>
		/// Gets the font used to draw the url text for selectable items.
		/// </summary>
		public virtual Font UrlFont {
			get { return _comboBox.UrlFont; }
		}

		/// <summary>
		/// Gets the color used to draw the url for selectable items.
		/// </summary>
		public virtual Color UrlFontColor {
			get { return _comboBox.UrlFontColor; }
		}

		/// <summary>
		/// Gets the display state for icons.
		/// </summary>
		public virtual bool ShowIcon {
			get { return _comboBox.ShowIcon; }
		}

		/// <summary>
		/// Gets the display state for item borders.
		/// </summary>
		public virtual bool ShowItemBorder {
			// The last item in the list gets no separator line, since no item follows it. An Index
			// of -1 is not the last item, so the border setting applies to it.
			get { return _comboBox.ShowItemBorder && _eventArgs.Index != _comboBox.Items.Count - 1; }
		}

		/// <summary>
		/// Gets the text gap between the top/bottom of each list item. 
		/// </summary>
		public virtual int TextMargin {
			get { return _comboBox.VerticalTextGap; }
		}

		/// <summary>
		/// Gets the height of the separator line drawn between items.
		/// </summary>
		public virtual int BorderHeight {
			get { return _comboBox.BorderHeight; }
		}

		/// <summary>
		/// Draws the background of an item.
		/// </summary>
		public virtual void DrawBackground() {
			// Forwards to the wrapped args, which fill Bounds with BackColor, the highlight colour
			// when the item is selected.
			_eventArgs.DrawBackground();
		}

		/// <summary>
		/// Draws the focus rectangle around an item.
		/// </summary>
		public virtual void DrawFocusRectangle() {
			// Not called by the combo box item itself; it is available for items that want a focus
			// cue.
			_eventArgs.DrawFocusRectangle();
		}
	}
}
