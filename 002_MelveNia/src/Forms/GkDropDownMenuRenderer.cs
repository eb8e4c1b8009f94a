/*
 * Paints and measures the items of a drop-down menu. Each public static method builds a throwaway
 * renderer through the protected constructor and passes its arguments on to one of two virtual
 * methods. Draw paints a state-dependent background and frame, then an optional image and optional
 * text inside the padded bounds. MeasureSize returns the size that the same image, gap, text and
 * padding layout needs. Both methods place the content the same way, and both use
 * HorizontalTextGap for the space between image and text, so measured sizes fit what Draw paints.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;

namespace MelveNia.Forms
{
    [ComVisible(false)]
    public class GkDropDownMenuRenderer : GkRendererBase
    {
        /// <summary>
        /// Protected, so outside code can only reach the renderer through the static methods; each
        /// of those constructs this exact type, so overrides in a subclass take effect only where
        /// the subclass calls Draw or MeasureSize itself.
        /// </summary>
        protected GkDropDownMenuRenderer() : base() { }
        /// <summary>
        /// Applies to overloads that take text but no flags; overloads without text pass
        /// TextFormatFlags.Default, since no text is drawn anyway.
        /// </summary>
        protected static TextFormatFlags DefaultTextFormat
        {
            get
            {
                return TextFormatFlags.VerticalCenter;
            }
        }
        /// <summary>
        /// Gives the size an item needs for the given padding, text, font and image; see
        /// MeasureSize for how the parts add up.
        /// </summary>
        public static Size MeasureItem(Graphics g,
            Padding padding, string buttonText, Font font,
            Image image, Size imageSize)
        {
            return new GkDropDownMenuRenderer().MeasureSize(g, padding, buttonText, font, image, imageSize);
        }
        /// <summary>
        /// Draws only the state background with no padding, text or image, and treats the item as
        /// not focused.
        /// </summary>
        public static void DrawButton(Graphics g, Rectangle bounds, Color backColor,
            GkDropDownItemState state)
        {
            new GkDropDownMenuRenderer().Draw(g, bounds, Padding.Empty, backColor, (string)null, null, Color.Empty,
                TextFormatFlags.Default, (Image)null, Size.Empty, false, state);
        }
        public static void DrawButton(Graphics g, Rectangle bounds, Padding padding,
            Color backColor, bool focused, GkDropDownItemState state)
        {
           new GkDropDownMenuRenderer().Draw(g, bounds, padding, backColor, (string)null, null, Color.Empty, 
               TextFormatFlags.Default, (Image)null, Size.Empty, focused, state);
        }
        public static void DrawButton(Graphics g, Rectangle bounds, Padding padding, Color backColor,
            string buttonText, Font font, Color foreColor, bool focused, GkDropDownItemState state)
        {
            new GkDropDownMenuRenderer().Draw(g, bounds, padding, backColor,
                buttonText, font, foreColor, DefaultTextFormat, (Image)null, Size.Empty, focused, state);
        }
        public static void DrawButton(Graphics g, Rectangle bounds, Padding padding, Color backColor,
            string buttonText, Font font, Color foreColor, TextFormatFlags flags,
            bool focused, GkDropDownItemState state)
        {
            new GkDropDownMenuRenderer().Draw(g, bounds, padding, backColor,
                buttonText, font, foreColor, flags, (Image)null, Size.Empty, focused, state);
        }
        public static void DrawButton(Graphics g, Rectangle bounds, Padding padding, Color backColor,
            Image image, Size imageSize, bool focused, GkDropDownItemState state)
        {
            new GkDropDownMenuRenderer().Draw(g, bounds, padding, backColor,
                (string)null, null, Color.Empty, 
                TextFormatFlags.Default, image, imageSize, focused, state);
        }
        /// <summary>
        /// This overload has no focused argument, so it always passes false.
        /// </summary>
        public static void DrawButton(Graphics g, Rectangle bounds, Padding padding, Color backColor,
            string buttonText, Font font, Color foreColor,
            Image image, Size imageSize, GkDropDownItemState state)
        {
            new GkDropDownMenuRenderer().Draw(g, bounds, padding, backColor,
                buttonText, font, foreColor, DefaultTextFormat, image, imageSize, false, state);
        }
        public static void DrawButton(Graphics g, Rectangle bounds, Padding padding, Color backColor,
            string buttonText, Font font, Color foreColor,
            Image image, Size imageSize, bool focused, GkDropDownItemState state)
        {
            new GkDropDownMenuRenderer().Draw(g, bounds, padding, backColor,
                buttonText, font, foreColor, DefaultTextFormat, image, imageSize, focused, state);
        }
        public static void DrawButton(Graphics g, Rectangle bounds, Padding padding, Color backColor,
            string buttonText, Font font, Color foreColor,
            TextFormatFlags flags, Image image, Size imageSize, bool focused, GkDropDownItemState state)
        {
            new GkDropDownMenuRenderer().Draw(g, bounds, padding, backColor,
                buttonText, font, foreColor, flags, image, imageSize, focused, state);
        }
        /// <summary>
        /// The background is painted first because the image and text that follow are drawn over
        /// it.
        /// </summary>
        protected virtual void Draw(Graphics g, Rectangle bounds, Padding padding,
            Color backColor, string buttonText, Font font, Color foreColor,
            TextFormatFlags flags, Image image, Size imageSize, bool focused, GkDropDownItemState state)
        {
            // Only DroppedDown, Pressed and Hot get a background; any other state, Disabled
            // included, leaves whatever the caller has already painted in bounds.
            switch (state)
            {
                case GkDropDownItemState.DroppedDown:
                case GkDropDownItemState.Pressed:
                    {
                        using (SolidBrush brush = new SolidBrush(this.DroppedDownBackColor(backColor)))
                            g.FillRectangle(brush, bounds);
                        // DrawRectangle covers width+1 by height+1 pixels, hence the -1 and -3:
                        // for bounds (0,0,20,10) the white frame covers x 0..19 and y 0..9, and
                        // the black frame sits one pixel inside it at x 1..18 and y 1..8.
                        g.DrawRectangle(
                                Pens.White, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                        g.DrawRectangle(
                            Pens.Black, bounds.X + 1, bounds.Y + 1, bounds.Width - 3, bounds.Height - 3);
                        break;
                    }
                case GkDropDownItemState.Hot:
                    {
                        using (SolidBrush brush = new SolidBrush(this.HotBackColor(backColor)))
                            g.FillRectangle(brush, bounds);
                        g.DrawRectangle(
                                Pens.White, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                        g.DrawRectangle(
                            Pens.Black, bounds.X + 1, bounds.Y + 1, bounds.Width - 3, bounds.Height - 3);
                        break;
                    }
            }
            // Content area is bounds minus padding; for bounds (10,5,100,20) with a padding of 3
            // on every side it becomes (13,8,94,14).
            Rectangle newTextBounds = new Rectangle(bounds.X + padding.Left, bounds.Y + padding.Top,
                bounds.Width - padding.Horizontal, bounds.Height - padding.Vertical);
            if (image != null)
            {
                if (state == GkDropDownItemState.Disabled)
                {
                    // The image is aligned middle-left in the content area; disabled items use the
                    // gray variant with 0.6 instead of 0.8.
                    GraphicsHelper.DrawGrayImage(g, image, imageSize, 0.6f, newTextBounds, ContentAlignment.MiddleLeft);
                }
                else
                {
                    GraphicsHelper.DrawNormalImage(g, image, imageSize, 0.8f, newTextBounds, ContentAlignment.MiddleLeft);
                }
                // Text starts after the image, and after the gap only when there is text: with a
                // 16-pixel image, X goes 13→29→33 and Width goes 94→78→74.
                newTextBounds.X += imageSize.Width;
                newTextBounds.Width -= imageSize.Width;

                if (!string.IsNullOrEmpty(buttonText))
                {
                    newTextBounds.X += HorizontalTextGap;
                    newTextBounds.Width -= HorizontalTextGap;
                }
            }

            if (!string.IsNullOrEmpty(buttonText))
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
        /// Adds up the same parts that Draw lays out: text, then image width plus the gap, then
        /// padding; with no text and no image the result is just the padding.
        /// </summary>
        protected virtual Size MeasureSize(Graphics g, Padding padding, 
            string buttonText, Font font, Image image, Size imageSize)
        {
            Size backImageSize = Size.Empty;
            if (!string.IsNullOrEmpty(buttonText))
            {
                // SizeF.ToSize truncates, so a measured 40.7×13.2 text becomes 40×13.
                backImageSize = g.MeasureString(buttonText, font).ToSize();
            }

            // Worked example: text 40×13 plus a 16×16 image gives 56×16, the gap makes it 60×16,
            // and a padding of 3 on every side gives 66×22.
            if (image != null)
            {
                backImageSize.Width += imageSize.Width;
                backImageSize.Height = Math.Max(backImageSize.Height, imageSize.Height);

                if (!string.IsNullOrEmpty(buttonText))
                {
                    backImageSize.Width += HorizontalTextGap;
                }
            }
            backImageSize.Width += padding.Horizontal;
            backImageSize.Height += padding.Vertical;
            return backImageSize;
        }
        /// <summary>
        /// Must stay the same value in Draw and MeasureSize, or the measured width will not match
        /// the laid-out content.
        /// </summary>
        protected virtual int HorizontalTextGap
        {
            get
            {
                return 4;
            }
        }
        /// <summary>
        /// Blends white with backColor at 90 through ColorHelper.BlendColor; it is used for both
        /// the DroppedDown and Pressed states.
        /// </summary>
        protected virtual Color DroppedDownBackColor(Color backColor)
        {
            return ColorHelper.BlendColor(Color.White, backColor, 90);
        }
        /// <summary>
        /// Hot items blend a fixed light blue with backColor at 60.
        /// </summary>
        protected virtual Color HotBackColor(Color backColor)
        {
            return ColorHelper.BlendColor(Color.FromArgb(96, 160, 255), backColor, 60);
        }
    }
}
