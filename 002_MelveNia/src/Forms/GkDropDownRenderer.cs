/*
 * Paints and measures a split or whole drop-down button: a content area with optional image and
 * text, plus a DropDownWidth-wide strip on the right edge that always shows the "6" glyph in the
 * Marlett font. Every public static method creates a temporary renderer and passes its arguments
 * on to the virtual Draw, MeasureSize or DropDownBounds. Draw and GetDropDownBounds both get the
 * strip from DropDownBounds, so hit-testing and painting share one rectangle. isWholeDropDown
 * decides whether Pressed and Hot draw a divider between the content and the strip. MeasureSize
 * adds the strip width on top of the same image, gap, text and padding layout that Draw uses.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;

namespace MelveNia.Forms
{
    [ComVisible(false)]
    public class GkDropDownRenderer : GkRendererBase
    {
        /// <summary>
        /// Protected, so callers use the static methods; each one constructs this exact type, so
        /// subclass overrides apply only where the subclass calls the virtual members itself.
        /// </summary>
        protected GkDropDownRenderer() : base(){}
        /// <summary>
        /// Used by overloads that take text but no flags; overloads without text pass
        /// TextFormatFlags.Default.
        /// </summary>
        protected static TextFormatFlags DefaultTextFormat
        {
            get
            {
                return TextFormatFlags.VerticalCenter;
            }
        }
        /// <summary>
        /// Lets callers find the arrow strip, for example to hit-test a click, using the same
        /// rectangle Draw paints the glyph into.
        /// </summary>
        public static Rectangle GetDropDownBounds(Rectangle bounds)
        {
            return new GkDropDownRenderer().DropDownBounds(bounds);
        }
        /// <summary>
        /// Returned width includes the drop-down strip; see MeasureSize.
        /// </summary>
        public static Size MeasureItem(Graphics g,
            Padding padding, bool isWholeDropDown,
            string buttonText, Font font,
            Image image, Size imageSize)
        {
            return new GkDropDownRenderer().MeasureSize(g, padding, isWholeDropDown,
            buttonText, font, image, imageSize);
        }
        /// <summary>
        /// Draws only the background, frame and glyph, with no padding, text or image, and treats
        /// the item as not focused.
        /// </summary>
        public static void DrawButton(Graphics g, Rectangle bounds, Color backColor,
            bool isWholeDropDown, GkDropDownItemState state)
        {
            new GkDropDownRenderer().Draw(
                g, bounds, Padding.Empty, backColor,
                isWholeDropDown, null, null, Color.Empty,
                TextFormatFlags.Default, (Image)null,
                Size.Empty, false, state);
        }
        public static void DrawButton(Graphics g, Rectangle bounds, Padding padding,
            Color backColor, bool isWholeDropDown,
            bool focused, GkDropDownItemState state)
        {
            new GkDropDownRenderer().Draw(
                g, bounds, padding, backColor,
                isWholeDropDown, null, null, Color.Empty,
                TextFormatFlags.Default, (Image)null,
                Size.Empty, focused, state);
        }
        public static void DrawButton(Graphics g, Rectangle bounds, Padding padding,
            Color backColor, bool isWholeDropDown,
            string buttonText, Font font, Color foreColor,
            bool focused, GkDropDownItemState state)
        {
            new GkDropDownRenderer().Draw(
                g, bounds, padding, backColor,
                isWholeDropDown, buttonText, font, foreColor,
                DefaultTextFormat, (Image)null, Size.Empty, focused, state);
        }
        public static void DrawButton(Graphics g, Rectangle bounds, Padding padding,
            Color backColor, bool isWholeDropDown,
            string buttonText, Font font, Color foreColor,
            TextFormatFlags flags, bool focused, GkDropDownItemState state)
        {
            new GkDropDownRenderer().Draw(
                g, bounds, padding, backColor,
                isWholeDropDown, buttonText, font, foreColor,
                flags, (Image)null, Size.Empty, focused, state);
        }
        public static void DrawButton(Graphics g, Rectangle bounds, Padding padding,
            Color backColor, bool isWholeDropDown,
            Image image, Size imageSize,
            bool focused, GkDropDownItemState state)
        {
            new GkDropDownRenderer().Draw(
                g, bounds, padding, backColor,
                isWholeDropDown, null, null, Color.Empty,
                TextFormatFlags.Default, image, imageSize, focused, state);
        }
        /// <summary>
        /// No focused argument here, so false is passed.
        /// </summary>
        public static void DrawButton(Graphics g, Rectangle bounds, Padding padding,
            Color backColor, bool isWholeDropDown,
            string buttonText, Font font, Color foreColor,
            Image image, Size imageSize, GkDropDownItemState state)
        {
            new GkDropDownRenderer().Draw(
                g, bounds, padding, backColor,
                isWholeDropDown, buttonText, font, foreColor,
                DefaultTextFormat, image, imageSize, false, state);
        }
        public static void DrawButton(Graphics g, Rectangle bounds, Padding padding,
            Color backColor, bool isWholeDropDown,
            string buttonText, Font font, Color foreColor,
            Image image, Size imageSize, bool focused, GkDropDownItemState state)
        {
            new GkDropDownRenderer().Draw(
                g, bounds, padding, backColor,
                isWholeDropDown, buttonText, font, foreColor,
                DefaultTextFormat, image, imageSize, focused, state);
        }
        public static void DrawButton(Graphics g, Rectangle bounds, Padding padding,
            Color backColor, bool isWholeDropDown,
            string buttonText, Font font, Color foreColor,
            TextFormatFlags flags,
            Image image, Size imageSize, bool focused, GkDropDownItemState state)
        {
            new GkDropDownRenderer().Draw(
                g, bounds, padding, backColor,
                isWholeDropDown, buttonText, font, foreColor,
                flags, image, imageSize, focused, state);
        }
        protected virtual int HorizontalTextGap
        {
            get
            {
                return 4;
            }
        }
        /// <summary>
        /// Width in pixels of the glyph strip; DropDownBounds, MeasureSize and, through
        /// DropDownBounds, Draw all read it, so an override changes all three together.
        /// </summary>
        protected virtual int DropDownWidth
        {
            get
            {
                return 13;
            }
        }
        protected virtual void Draw(Graphics g, Rectangle bounds, Padding padding,
            Color backColor, bool isWholeDropDown,
            string buttonText, Font font, Color foreColor,
            TextFormatFlags flags, Image image, Size imageSize,
            bool focused, GkDropDownItemState state)
        {
            // Computed before the switch because both the divider line and the glyph are drawn in
            // it.
            Rectangle dropDownRectangle = this.DropDownBounds(bounds);
            switch (state)
            {
                // DroppedDown gets a single black frame and no divider, even for split buttons.
                case GkDropDownItemState.DroppedDown:
                    {
                        using (SolidBrush brush = new SolidBrush(this.DroppedDownBackColor(backColor)))
                            g.FillRectangle(brush, bounds);
                        // DrawRectangle covers width+1 by height+1 pixels, so the -1 keeps the
                        // frame inside bounds: for (0,0,100,22) it covers x 0..99 and y 0..21.
                        g.DrawRectangle(
                            Pens.Black, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                        break;
                    }
                case GkDropDownItemState.Pressed:
                    {
                        using (SolidBrush brush = new SolidBrush(this.PressedBackColor(backColor)))
                            g.FillRectangle(brush, bounds);
                        g.DrawRectangle(
                            Pens.Black, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                        // For a split button, a vertical line at the strip's left edge separates
                        // the content from the arrow part; a whole drop-down has no divider.
                        if(!isWholeDropDown)
                        {
                            g.DrawLine(Pens.Black, dropDownRectangle.X,
                                dropDownRectangle.Y, dropDownRectangle.X, dropDownRectangle.Bottom);
                        }
                        break;
                    }
                case GkDropDownItemState.Hot:
                    using (SolidBrush brush = new SolidBrush(this.HotBackColor(backColor)))
                        g.FillRectangle(brush, bounds);
                    g.DrawRectangle(
                            Pens.Black, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                    if (!isWholeDropDown)
                    {
                        g.DrawLine(Pens.Black, dropDownRectangle.X,
                            dropDownRectangle.Y, dropDownRectangle.X, dropDownRectangle.Bottom);
                    }
                    break;
                // Every other state, Normal and Disabled included, gets a plain fill in backColor
                // with no frame.
                default :
                    using (SolidBrush brush = new SolidBrush(backColor))
                        g.FillRectangle(brush, bounds);
                    break;
            }

            // The glyph is drawn in every state, after the background so it stays on top; only its
            // color changes, to GrayText when disabled.
            if (state == GkDropDownItemState.Disabled)
            {
                // NoPadding together with both centering flags centers the glyph exactly in the
                // 13-pixel strip, without the extra side padding TextRenderer adds by default.
                TextRenderer.DrawText(g, "6", Marlett, dropDownRectangle, SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter
                    | TextFormatFlags.VerticalCenter
                    | TextFormatFlags.NoPadding
                );
            }
            else
            {
                TextRenderer.DrawText(g, "6", Marlett, dropDownRectangle, SystemColors.WindowText,
                    TextFormatFlags.HorizontalCenter
                    | TextFormatFlags.VerticalCenter
                    | TextFormatFlags.NoPadding
                );
            }
            // Content area is bounds minus padding; for bounds (0,0,100,22) with a padding of 3 on
            // every side it becomes (3,3,94,16).
            Rectangle newTextBounds = new Rectangle(bounds.X + padding.Left, bounds.Y + padding.Top,
                bounds.Width - padding.Horizontal, bounds.Height - padding.Vertical);
            // Image is placed middle-left, then the text start moves past it: a 16-pixel image
            // with text moves X 3→19→23 and cuts Width 94→78→74.
            if (image != null)
            {
                if (state == GkDropDownItemState.Disabled)
                {
                    GraphicsHelper.DrawGrayImage(g, image, imageSize, 0.6f, newTextBounds, ContentAlignment.MiddleLeft);
                }
                else
                {
                    GraphicsHelper.DrawNormalImage(g, image, imageSize, 0.8f, newTextBounds, ContentAlignment.MiddleLeft);
                }
                newTextBounds.X += imageSize.Width;
                newTextBounds.Width -= imageSize.Width;

                if (!string.IsNullOrEmpty(buttonText))
                {
                    newTextBounds.X += HorizontalTextGap;
                    newTextBounds.Width -= HorizontalTextGap;
                }
            }

            if(!string.IsNullOrEmpty(buttonText))
            {
                // Disabled text ignores foreColor and uses the system gray text color.
                if (state == GkDropDownItemState.Disabled)
                {
                    TextRenderer.DrawText(g, buttonText, font, newTextBounds, SystemColors.GrayText, flags);
                }
                else
                {
                    TextRenderer.DrawText(g, buttonText, font, newTextBounds, foreColor, flags);
                }
            }
        }
        /// <summary>
        /// Same sum as the menu renderer, plus DropDownWidth: text measured with MeasureString and
        /// truncated by ToSize, image width and the larger height added, the gap only when both
        /// image and text exist, then padding and strip width.
        /// </summary>
        protected virtual Size MeasureSize(Graphics g,
            Padding padding, bool isWholeDropDown,
            string buttonText, Font font, Image image, Size imageSize)
        {
            Size backImageSize = Size.Empty;
            if(!string.IsNullOrEmpty(buttonText))
            {
                // SizeF.ToSize truncates; 40.7×13.2 becomes 40×13.
                backImageSize = g.MeasureString(buttonText, font).ToSize();
            }

            if(image != null)
            {
                backImageSize.Width += imageSize.Width;
                backImageSize.Height = Math.Max(backImageSize.Height, imageSize.Height);

                if (!string.IsNullOrEmpty(buttonText))
                {
                    backImageSize.Width += HorizontalTextGap;
                }
            }
            // Example: text 40×13 with a 16×16 image gives 56×16, the gap makes it 60×16, and a
            // padding of 3 on every side plus the 13-pixel strip gives a width of 60+6+13=79 and a
            // height of 16+6=22.
            backImageSize.Width += padding.Horizontal + DropDownWidth;
            backImageSize.Height += padding.Vertical;
            return backImageSize;
        }
        /// <summary>
        /// The strip is the rightmost DropDownWidth pixels at full height: bounds (0,0,100,22)
        /// gives (87,0,13,22). If bounds is narrower than 13, X falls left of bounds.X.
        /// </summary>
        protected virtual Rectangle DropDownBounds(Rectangle bounds)
        {
            return new Rectangle(bounds.Right - DropDownWidth, bounds.Y, DropDownWidth, bounds.Height);
        }
        /// <summary>
        /// Blends white with backColor at 90 through ColorHelper.BlendColor.
        /// </summary>
        protected virtual Color DroppedDownBackColor(Color backColor)
        {
            return ColorHelper.BlendColor(Color.White, backColor, 90);
        }
        /// <summary>
        /// Pressed blends a darker blue than Hot, at the same 90 used for DroppedDown.
        /// </summary>
        protected virtual Color PressedBackColor(Color backColor)
        {
            return ColorHelper.BlendColor(Color.FromArgb(75, 128, 204), backColor, 90);
        }
        /// <summary>
        /// Hot blends a fixed light blue with backColor at 60, the same as the menu renderer's Hot
        /// color.
        /// </summary>
        protected virtual Color HotBackColor(Color backColor)
        {
            return ColorHelper.BlendColor(Color.FromArgb(96, 160, 255), backColor, 60);
        }
    }
}
