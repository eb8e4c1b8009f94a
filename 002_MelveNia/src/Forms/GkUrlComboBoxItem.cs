using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MelveNia.Forms {
	/// <summary>
	/// Specialized objects that can be added to a GkUrlDropDown control.
	/// Displays Url, and optionally, a title and icon.
	/// </summary>
	[ComVisible(false)]
	public class GkUrlComboBoxItem : IGkUrlDropDownItem {
		private string _title;
		private string _url;
		private Image _favicon;
		
		/// <summary>
		/// Initializes a new instance of GkUrlComboBoxItem.
		/// </summary>
		public GkUrlComboBoxItem(string title, string url)
			: this(title, url, GkUrlDropDown.BlankIcon)
		{
			// Calls other ctor
		}

		/// <summary>
		/// Initializes a new instance of GkUrlComboBoxItem.
		/// </summary>
		public GkUrlComboBoxItem(string title, string url, Image favicon) {
			// Null title and url become empty strings, so the measure and draw code can test
			// against "" without null checks.
			_title = title ?? "";
			_url = url ?? "";
			// Favicon is kept as given; measuring and drawing read its Width and Height whenever
			// ShowIcon is true.
			_favicon = favicon;
		}

		/// <summary>
		/// Returns item title.
		/// </summary>
		public string Title {
			get { return _title; }
		}

		/// <summary>
		/// Returns item url.
		/// </summary>
		public string Url {
			get { return _url; }
		}

		/// <summary>
		/// Returns icon assigned to the item.
		/// </summary>
		public Image Favicon {
			get { return _favicon; }
		}

		/// <summary>
		/// Returns item url.
		/// </summary>
		public override string ToString() {
			return Url;
		}



		#region IGkUrlDropDownItem Members

		/// <summary>
		/// Returns item icon.
		/// </summary>
		Image IGkUrlDropDownItem.Icon {
			get { return Favicon; }
		}

		/// <summary>
		/// Called when the item is measured for drawing.
		/// </summary>
		protected virtual bool OnMeasureItem(object sender, GkMeasureItemEventArgs e) {
			// Get default item width and height
			e.ItemWidth = 0;
			// Height starts with one text margin above and one below the text block.
			e.ItemHeight = e.TextMargin * 2;

			// Measure title height
			if (Title != "") {
				SizeF Size = e.Graphics.MeasureString(Title, e.TitleFont);
				// Each line of text adds its own margin on top, so title 15 and url 13 with margin
				// 2 give 4 + 17 + 13 = 34.
				e.ItemHeight += (int)Size.Height + e.TextMargin;
				e.ItemWidth = Math.Max(e.ItemWidth, (int)Size.Width);
			}

			// Measure url height
			SizeF Size1 = e.Graphics.MeasureString(Url, e.UrlFont);
			e.ItemHeight += (int)Size1.Height;
			// Horizontal margins are added once, after the wider of the two strings is taken.
			e.ItemWidth = Math.Max(e.ItemWidth, (int)Size1.Width) + e.TextMargin * 2;

			// Ensure the icon fits within the item height, including padding
			if (e.ShowIcon) {
				// The icon sits to the left of the text, so its padded width adds to the text
				// width, while its padded height only needs to fit inside the item height.
				e.ItemWidth += Favicon.Width + e.IconPadding.Horizontal;
				e.ItemHeight = Math.Max(Favicon.Height + e.IconPadding.Vertical, e.ItemHeight);
			}

			// Allow enough room for separator line
			if (e.ShowItemBorder)
				e.ItemHeight += e.BorderHeight;

			// Returning true reports that this item set its own size.
			return true;
		}

		/// <summary>
		/// Called when the item is about to draw its self.
		/// </summary>
		protected virtual bool OnDrawItem(object sender, GkDrawItemEventArgs e) {
			Graphics G = e.Graphics;
			Rectangle R = e.Bounds;

			// The background is filled first so the separator, icon and text are drawn over the
			// selection highlight.
			e.DrawBackground();

			// Draw the separator line
			if (e.ShowItemBorder) {
				// The separator takes the bottom BorderHeight pixels of the bounds, matching the
				// height reserved while measuring; R is then shrunk so no text is laid out over
				// it.
				int y = R.Bottom - e.BorderHeight;
				G.FillRectangle(SystemBrushes.InactiveBorder, R.Location.X, y, R.Width, e.BorderHeight);
				R.Height -= e.BorderHeight;
			}

			// Draw the icon
			if (e.ShowIcon) {
				Rectangle IconRect = new Rectangle(R.X + e.IconPadding.Left, R.Y + e.IconPadding.Top, Favicon.Width, Favicon.Height);
				GraphicsHelper.DrawNormalImage(G, Favicon, Favicon.Size, 1, IconRect, ContentAlignment.TopLeft);
				// Text starts to the right of the padded icon; without an icon, one text margin is
				// used as the left offset instead.
				R.X += Favicon.Width + e.IconPadding.Horizontal;
				R.Width -= Favicon.Width + e.IconPadding.Horizontal;
			}
			else R.X += e.TextMargin;

			// Draw the title
			if (Title != "") {
				// The title is drawn one margin below the top, as in the measured height.
				R.Y += e.TextMargin;
				TextFormatFlags Flags = TextFormatFlags.Default;
				// With no url the title is the only line, so it is centred vertically in the
				// remaining rectangle.
				if (Url == "")
					Flags |= TextFormatFlags.VerticalCenter;
				if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
					TextRenderer.DrawText(G, Title, e.TitleFont, R, SystemColors.HighlightText, Flags);
				else TextRenderer.DrawText(G, Title, e.TitleFont, R, e.TitleFontColor, Flags);
			}

			// Draw the url
			if (Url != "") {
				// The url goes below the title. When the title is empty it is still measured here,
				// so the offset is a margin plus the measured height of empty text.
				R.Y += e.TextMargin + (int)G.MeasureString(Title, e.TitleFont).Height;
				TextFormatFlags Flags = TextFormatFlags.Default;
				// With no title the url is the only line and is centred vertically.
				if (Title == "")
					Flags |= TextFormatFlags.VerticalCenter;
				// Selected items use the system highlight text colour so the text stays readable
				// on the highlight background.
				if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
					TextRenderer.DrawText(G, Url, e.UrlFont, R, SystemColors.HighlightText, Flags);
				else TextRenderer.DrawText(G, Url, e.UrlFont, R, e.UrlFontColor, Flags);
			}

			return true;
		}

		/// <summary>
		/// Called when the item is measured for drawing.
		/// </summary>
		bool IGkUrlDropDownItem.OnMeasureItem(object sender, GkMeasureItemEventArgs e) {
			return OnMeasureItem(sender, e);
		}

		/// <summary>
		/// Called when the item is about to draw its self.
		/// </summary>
		bool IGkUrlDropDownItem.OnDrawItem(object sender, GkDrawItemEventArgs e) {
			return OnDrawItem(sender, e);
		}

		#endregion

	}
}
