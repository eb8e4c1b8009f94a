using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MelveNia.Forms {
	/// <summary>
	/// Contains information requred to measure a list item in a GkUrlDropDown control.
	/// </summary>
	[ComVisible(false)]
	public class GkMeasureItemEventArgs : EventArgs {
		private GkUrlDropDown _comboBox;
		/// <summary>
		/// Size changes are written straight through to this wrapped MeasureItemEventArgs, so the
		/// list control sees the values set by the item.
		/// </summary>
		private MeasureItemEventArgs _eventArgs;
		

		/// <summary>
		/// Initializes a new instance of GkMeasureItemEventArgs.
		/// </summary>
		public GkMeasureItemEventArgs(GkUrlDropDown comboBox, MeasureItemEventArgs eventArgs) {
			// Style values are read from the control each time they are accessed, so changes to
			// the control are picked up on the next measure.
			_comboBox = comboBox;
			_eventArgs = eventArgs;
		}

		/// <summary>
		/// Gets the graphics used to measure the items.
		/// </summary>
		public Graphics Graphics {
			get { return _eventArgs.Graphics; }
		}

		/// <summary>
		/// Gets the index of the item to be measured.
		/// </summary>
		public int Index {
			get { return _eventArgs.Index; }
		}

		/// <summary>
		/// Gets or sets the width of the item.
		/// </summary>
		public int ItemWidth {
			get { return _eventArgs.ItemWidth; }
			// Writes go to the wrapped event args, which the list control reads once measuring is
			// done.
			set { _eventArgs.ItemWidth = value; }
		}

		/// <summary>
		/// Gets or sets the height of the item.
		/// </summary>
		public int ItemHeight {
			get { return _eventArgs.ItemHeight; }
			set { _eventArgs.ItemHeight = value; }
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
			// This is the control setting alone. The draw args also hide the border on the last
			// item, so the height measured for the last item can include a border strip that is
			// never drawn.
			get { return _comboBox.ShowItemBorder; }
		}

		/// <summary>
		/// Gets the text gap between the top/bottom of each list item. 
		/// </summary>
		public virtual int TextMargin {
			// Maps to the control's VerticalTextGap. The same gap is used above the text, below it
			// and between the title and the url.
			get { return _comboBox.VerticalTextGap; }
		}

		/// <summary>
		/// Gets the height of the separator line drawn between items.
		/// </summary>
		public virtual int BorderHeight {
			get { return _comboBox.BorderHeight; }
		}

	}
}
