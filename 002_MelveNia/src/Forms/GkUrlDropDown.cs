/*
 * An owner-drawn combo box with items of varying height, whose list shows each entry as an
 * optional icon column, a line of text in the URL font and a separator strip. Items that implement
 * IGkUrlDropDownItem may measure and draw themselves: returning true from their hook takes over
 * that step, and otherwise the default layout applies. OnDropDown measures every item to size the
 * list before it opens, and OnDrawItem then draws each entry. Once the handle exists, the native
 * edit and list handles are cached and the control registers itself as an application message
 * filter, so Escape closes an open list; Dispose removes the filter again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using MelveNia.InteropServices;

namespace MelveNia.Forms
{
    /// <summary>
    /// 文字列のハイパーリンクをコンボボックスに表示するコントロールを提供します。
    /// </summary>
    [ToolboxItem(false)]
    [ComVisible(false)]
    public class GkUrlDropDown : ComboBox, IMessageFilter
    {

        #region const, static

        /// <summary>
        /// コンボボックスで使用する垂直方向の余白です。
        /// </summary>
        private const int _verticalTextGap = 2;

        /// <summary>
        /// コンボボックスのアイテム間の境界線の高さです。
        /// </summary>
        private const int _borderHeight = 1;

        /// <summary>
        /// A bitmap shared by all instances, loaded once in the static constructor. It is the
        /// fallback icon, and its size sets the icon column width and the default item height,
        /// whatever icons the items supply.
        /// </summary>
        private static Bitmap _blankIcon;

        /// <summary>空白の画像を取得します。</summary>
        public static Image BlankIcon
        {
            get { return _blankIcon; }
        }

        #endregion

        #region field

        /// <summary>編集ボックスのハンドルです。</summary>
        private IntPtr _editBoxHandle;

        /// <summary>ドロップダウンリストのハンドルです。</summary>
        private IntPtr _dropDownListHandle;

        /// <summary>ドロップダウンのアイコンの余白です。</summary>
        private Padding _iconPadding;

        /// <summary>タイトルのフォントです。</summary>
        private Font _titleFont;

        /// <summary>タイトルの文字色です。</summary>
        private Color _titleFontColor;

        /// <summary>URLのフォントです。</summary>
        private Font _urlFont;

        /// <summary>URLフォントの文字色です。</summary>
        private Color _urlFontColor;

        /// <summary>ドロップダウンボタンの境界です。</summary>
        private Rectangle _dropDownButton;

        /// <summary>アイコンを表示するかどうかを示します。</summary>
        private bool _showIcon;

        /// <summary>アイテムの境界線を表示するかどうかを示します。</summary>
        private bool _showItemBorder;

        #endregion
        #region constructor and destructor

        static GkUrlDropDown()
        {
            _blankIcon = ComponentHelper.GetResourceBitmap("MelveNia.Forms.BlankImage.bmp");
            // Magenta pixels become transparent, so the blank image draws as see-through.
            _blankIcon.MakeTransparent(Color.Magenta);
        }

        ///<summary>
        ///<see cref="GkUrlDropDown"/>クラスのインスタンスを初期化します。
        ///</summary>
        public GkUrlDropDown()
            : base()
        {
            // Starting values come from the virtual Default* properties, so a subclass override
            // changes them; such overrides run before the subclass's own constructor body.
            _iconPadding = DefaultIconPadding;
            _titleFont = DefaultTitleFont;
            _titleFontColor = DefaultTitleFontColor;
            _urlFont = DefaultUrlFont;
            _urlFontColor = DefaultUrlFontColor;
            _showIcon = DefaultShowIcon;
            _showItemBorder = DefaultShowItemBorder;
            // This is only a starting value: with OwnerDrawVariable, each item's real height comes
            // from OnMeasureItem.
            ItemHeight = BlankIcon.Height;
            // The base property is set because the public DrawMode is hidden and read-only.
            base.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            // A placeholder; OnDropDown recalculates the list height each time the list opens.
            DropDownHeight = Height;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // This undoes the registration made in OnHandleCreated and runs whether or not
            // disposing is true.
            Application.RemoveMessageFilter(this);
        }

        #endregion
        #region properties

        [Description("アイコンの周囲の余白を指定します。")]
        [Category("配置")]
        public virtual Padding IconPadding
        {
            get { return _iconPadding; }
            set { _iconPadding = value; }
        }

        [Description("タイトルに使用するフォントです。")]
        [Category("表示")]
        public virtual Font TitleFont
        {
            get { return _titleFont; }
            set { _titleFont = value; }
        }

        [Description("タイトルに使用するフォントの色です。")]
        [Category("表示")]
        public virtual Color TitleFontColor
        {
            get { return _titleFontColor; }
            set { _titleFontColor = value; }
        }

        [Description("アドレスに使用するフォントです。")]
        [Category("表示")]
        public virtual Font UrlFont
        {
            get { return _urlFont; }
            set { _urlFont = value; }
        }

        [Description("アドレスに使用するフォントの色です。")]
        [Category("表示")]
        public virtual Color UrlFontColor
        {
            get { return _urlFontColor; }
            set { _urlFontColor = value; }
        }

        [Description("アイコンを表示するかどうかを示します。")]
        [Category("動作")]
        public virtual bool ShowIcon
        {
            get { return _showIcon; }
            set { _showIcon = value; }
        }

        [Description("ドロップダウンアイテムの境界線を表示するかどうかを示します。")]
        [Category("動作")]
        public virtual bool ShowItemBorder
        {
            get { return _showItemBorder; }
            set { _showItemBorder = value; }
        }

        [Description("コンボボックスの中の文字列を変更できるかどうかを示します。")]
        [Category("動作")]
        public virtual bool ReadOnly
        {
            // DropDownList style has no editable text box, so it stands for read-only and DropDown
            // for editable.
            get { return base.DropDownStyle == ComboBoxStyle.DropDownList; }
            set { base.DropDownStyle = value ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new int DropDownHeight
        {
            get { return base.DropDownHeight; }
            internal set { base.DropDownHeight = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ComboBoxStyle DropDownStyle
        {
            get { return base.DropDownStyle; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new int DropDownWidth
        {
            get { return base.DropDownWidth; }
            internal set { base.DropDownWidth = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DrawMode DrawMode
        {
            get { return base.DrawMode; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool IntegralHeight
        {
            // It always reports false; the base IntegralHeight setting is neither read nor changed
            // here.
            get { return false; }
        }

        [Browsable(false)]
        public virtual IntPtr EditBoxHandle
        {
            get { return _editBoxHandle; }
        }

        [Browsable(false)]
        public virtual IntPtr DropDownListHandle
        {
            get { return _dropDownListHandle; }
        }

        /// <summary>
        /// コンボボックスで使用する垂直方向の余白を示します。
        /// </summary>
        protected internal virtual int VerticalTextGap
        {
            get { return _verticalTextGap; }
        }

        /// <summary>
        /// コンボボックスのアイテム間の境界線の高さです。
        /// </summary>
        protected internal virtual int BorderHeight
        {
            get { return _borderHeight; }
        }

        /// <summary>ドロップダウンボタンの境界を示します。</summary>
        public virtual Rectangle DropDownButton
        {
            get { return _dropDownButton; }
        }

        protected virtual Padding DefaultIconPadding
        {
            get { return new Padding(2, 4, 4, 4); }
        }

        protected virtual Font DefaultTitleFont
        {
            // The default title font is one size unit larger than the control's default font. Each
            // call creates a new Font.
            get { return new Font(Control.DefaultFont.FontFamily, Control.DefaultFont.Size + 1); }
        }

        protected virtual Color DefaultTitleFontColor
        {
            get { return SystemColors.WindowText; }
        }

        protected virtual Font DefaultUrlFont
        {
            get { return new Font(Control.DefaultFont.FontFamily, Control.DefaultFont.Size, FontStyle.Underline); }
        }

        protected virtual Color DefaultUrlFontColor
        {
            get { return SystemColors.HotTrack; }
        }

        protected virtual bool DefaultShowIcon
        {
            get { return true; }
        }

        protected virtual bool DefaultShowItemBorder
        {
            get { return true; }
        }

        #endregion
        #region IMessageFilter メンバ

        /// <summary>
        /// Application-wide messages are routed through PreProcessMessage; returning true stops the
        /// message from being dispatched.
        /// </summary>
        bool IMessageFilter.PreFilterMessage(ref Message message)
        {
            return PreProcessMessage(ref message);
        }

        #endregion

        #region overrides

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            var info = new COMBOBOXINFO();
            info.cbSize = Marshal.SizeOf(info);
            NativeMethods.GetComboBoxInfo(Handle, ref info);
            _editBoxHandle = info.hwndEdit;
            _dropDownListHandle = info.hwndList;
            // The filter is added here, and Escape handling begins once the handle exists. A
            // recreated handle removes the earlier entry first, so the filter is held only once.
            Application.RemoveMessageFilter(this);
            Application.AddMessageFilter(this);
        }

        public override bool PreProcessMessage(ref Message message)
        {
            // Only messages addressed to the combo box's own window are examined. Keystrokes sent
            // to other windows, including the edit child, whose handle differs, pass through.
            if (IsHandleCreated && message.HWnd == Handle)
            {
                switch (message.Msg)
                {
                    case NativeMethods.WM_KEYDOWN:
                    case NativeMethods.WM_SYSKEYDOWN:
                        // For key-down messages, WParam carries the virtual key code.
                        var key = (Keys)(int)message.WParam;
                        // Escape is handled only while the list is open; the message is then
                        // consumed, so no other handler sees it.
                        if (key == Keys.Escape && DroppedDown)
                        {
                            DroppedDown = false;
                            return true;
                        }
                        break;
                }
            }
            return false;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (IsHandleCreated)
            {
                var info = new COMBOBOXINFO();
                // cbSize must be filled in before GetComboBoxInfo will populate the structure.
                info.cbSize = Marshal.SizeOf(typeof(COMBOBOXINFO));
                NativeMethods.GetComboBoxInfo(Handle, ref info);
                // X comes from the native button rectangle, the width is one pixel wider, and the
                // height is inset one pixel top and bottom. For example, a control 23 high gives Y
                // 1 and height 21.
                _dropDownButton = new Rectangle(info.rcButton.X, 1, info.rcButton.Width + 1, Height - 2);
            }
        }

        protected override void OnDropDown(EventArgs e)
        {
            using (Graphics graphics = CreateGraphics())
            {
                int width = Width;
                int height = 0;
                // Scroll bar width is reserved only when there are more items than can be shown
                // without scrolling.
                var scroll = Items.Count > MaxDropDownItems ? SystemInformation.VerticalScrollBarWidth : 0;
                for (int i = 0; i < Items.Count; i++)
                {
                    var e1 = new MeasureItemEventArgs(graphics, i);
                    OnMeasureItem(e1);
                    // The list is as wide as the widest item plus the scroll bar plus 2, and never
                    // narrower than the control. For example, with Width 200, an item 250 wide and
                    // a 17-pixel scroll bar, the width becomes 269.
                    width = Math.Max(e1.ItemWidth + scroll + 2, width);
                    // Height adds up only the first MaxDropDownItems items; the rest are reached
                    // by scrolling. With 8 as the limit and 20 items, only items 0 to 7 count.
                    if (i < MaxDropDownItems)
                    {
                        height += e1.ItemHeight;
                    }
                }
                DropDownWidth = width;
                // Two pixels are added for the frame, and the list is never shorter than the
                // control itself.
                DropDownHeight = Math.Max(height + 2, Height);
            }
            Invalidate();
            // Invalidate is called before the base method raises the DropDown event.
            base.OnDropDown(e);
            Cursor = Cursors.Default;
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            // Items that do not implement the interface, or whose hook returns false, fall through
            // to the default measurement.
            var item = Items[e.Index] as IGkUrlDropDownItem;
            if (item == null || item.OnMeasureItem(this, new GkMeasureItemEventArgs(this, e)) == false)
            {
                var text = Items[e.Index].ToString();
                // If ToString returns null, the text step is skipped and the incoming ItemWidth
                // and ItemHeight are kept.
                if (text != null)
                {
                    var size = e.Graphics.MeasureString(text, UrlFont);
                    // The gap is added on both sides of each axis. For example, text measuring 100
                    // by 15 gives 104 by 19.
                    e.ItemWidth = (int)size.Width + VerticalTextGap * 2;
                    e.ItemHeight = (int)size.Height + VerticalTextGap * 2;
                }
                if (ShowIcon)
                {
                    // The icon column is always sized from BlankIcon plus left and right padding
                    // (6 by default), and the row is at least as tall as the icon plus top and
                    // bottom padding (8 by default). With a blank icon 16 high, this gives max(24,
                    // 19) = 24.
                    e.ItemWidth += BlankIcon.Width + IconPadding.Horizontal;
                    e.ItemHeight = Math.Max(BlankIcon.Height + IconPadding.Vertical, e.ItemHeight);
                }
                if (ShowItemBorder)
                {
                    // The pixel for the separator strip is added after the icon adjustment, so it
                    // is never absorbed by the max.
                    e.ItemHeight += BorderHeight;
                }
            }
            // The base method raises the MeasureItem event afterwards, so external handlers see
            // the computed size and may change it.
            base.OnMeasureItem(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Nothing custom is drawn for the edit portion or for index -1; those cases reach only
            // the base drawing.
            if (e.Index != -1 && (e.State & DrawItemState.ComboBoxEdit) == 0)
            {
                var item = Items[e.Index] as IGkUrlDropDownItem;
                if (item == null || item.OnDrawItem(this, new GkDrawItemEventArgs(this, e)) == false)
                {
                    Graphics g = e.Graphics;
                    Rectangle rect = e.Bounds;
                    e.DrawBackground();
                    int y;
                    // The last item gets no separator. For the others, a strip is drawn at the
                    // bottom, and the rectangle shrinks so content stays above it.
                    if (ShowItemBorder && e.Index != Items.Count - 1)
                    {
                        y = rect.Bottom - BorderHeight;
                        g.FillRectangle(SystemBrushes.InactiveBorder, rect.Location.X, y, rect.Width, BorderHeight);
                        rect.Height -= BorderHeight;
                    }
                    if (ShowIcon)
                    {
                        // Items without the interface, and items whose Icon is null, show the
                        // blank image.
                        Image image = item == null ? BlankIcon : (item.Icon ?? BlankIcon);
                        GraphicsHelper.DrawNormalImage(g, image, image.Size, 1f, new Rectangle(rect.X + IconPadding.Left, rect.Y + IconPadding.Top, image.Width, image.Height), ContentAlignment.TopLeft);
                        // The text is shifted by the blank icon's width rather than the drawn
                        // icon's, so text lines up across all rows.
                        rect.X += BlankIcon.Width + IconPadding.Horizontal;
                        rect.Width -= BlankIcon.Width + IconPadding.Horizontal;
                    }
                    else
                    {
                        // Without icons, the text still gets a left inset of the gap size.
                        rect.X += VerticalTextGap;
                    }
                    var text = Items[e.Index].ToString();
                    if (text != null)
                    {
                        // Only the top edge moves; the height is not reduced, so vertical
                        // centering works within the shifted rectangle.
                        rect.Y += VerticalTextGap;
                        var flags = TextFormatFlags.VerticalCenter;
                        // Selected rows use the highlight text color to contrast with the
                        // highlight background that DrawBackground painted.
                        if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                        {
                            TextRenderer.DrawText(g, text, UrlFont, rect, SystemColors.HighlightText, flags);
                        }
                        else
                        {
                            TextRenderer.DrawText(g, text, UrlFont, rect, UrlFontColor, flags);
                        }
                    }
                }
            }
            // The base method raises the DrawItem event after the custom drawing, in every case,
            // including the skipped ones.
            base.OnDrawItem(e);
        }
        #endregion
    }
}
