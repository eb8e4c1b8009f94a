/*
 * Places a rectangle of a given size inside a containing area according to a ContentAlignment
 * value, with integer and float overloads that follow the same steps. Each overload starts at the
 * area's top-left corner and then shifts X and Y by all or half of the spare width and height.
 * When the size is larger than the area, the spare space is negative, so the shift moves the
 * rectangle left or up and it extends past the area on both sides.
 */
using System.Drawing;
using System.Windows.Forms;
using MelveNia.Forms;
using System.Runtime.InteropServices;

namespace MelveNia
{
    [ComVisible(false)]
    public static class RectangleHelper
    {

        /// <summary>
        /// 指定した配置を示す System.Drawing.ContentAlignment 値に基づき、配置後の矩形情報を取得します。
        /// </summary>
        /// <param name="campus">配置先の領域矩形。</param>
        /// <param name="rectSize">配置する矩形のサイズ。</param>
        /// <param name="alignment">配置を表す System.Drawing.ContentAlignment。</param>
        /// <returns>配置後の矩形情報。</returns>
        public static Rectangle GetAlignmentRect(Rectangle campus, Size rectSize, ContentAlignment alignment)
        {
            // Starting at the area's own Location means each case only adds offsets; TopLeft needs
            // none, so the location is kept as is.
            Rectangle rect = new Rectangle(campus.Location, rectSize);

            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                    break;
                case ContentAlignment.MiddleLeft:
                    // Integer division drops the fraction: a spare height of 7 (area 11, rect 4)
                    // shifts the rectangle down by 3, leaving one more pixel below it than above.
                    rect.Y += (campus.Height - rectSize.Height) / 2;
                    break;
                case ContentAlignment.BottomLeft:
                    // Moves down by the full spare height so both bottoms line up: an area at Y 10
                    // with height 100 and a rect of height 30 gives Y 80, so the bottom edge is at
                    // 110.
                    rect.Y += campus.Height - rectSize.Height;
                    break;
                case ContentAlignment.TopCenter:
                    rect.X += (campus.Width - rectSize.Width) / 2;
                    break;
                case ContentAlignment.TopRight:
                    rect.X += campus.Width - rectSize.Width;
                    break;
                case ContentAlignment.MiddleCenter:
                    rect.Y += (campus.Height - rectSize.Height) / 2;
                    // Centring on both axes adds half the spare space to each; a spare of -5 from
                    // an oversized rect gives -2, because C# integer division rounds toward zero.
                    rect.X += (campus.Width - rectSize.Width) / 2;
                    break;
                case ContentAlignment.BottomCenter:
                    rect.Y += campus.Height - rectSize.Height;
                    rect.X += (campus.Width - rectSize.Width) / 2;
                    break;
                case ContentAlignment.MiddleRight:
                    rect.Y += (campus.Height - rectSize.Height) / 2;
                    rect.X += campus.Width - rectSize.Width;
                    break;
                case ContentAlignment.BottomRight:
                    rect.Y += campus.Height - rectSize.Height;
                    rect.X += campus.Width - rectSize.Width;
                    break;
                // Any value other than the nine named ones falls here and leaves the rectangle at
                // the top-left position.
                default:
                    break;
            }

            return rect;

        }

        /// <summary>
        /// 指定した配置を示す System.Drawing.ContentAlignment 値に基づき、配置後の矩形情報を取得します。
        /// </summary>
        /// <param name="campus">配置先の領域矩形。</param>
        /// <param name="rectSize">配置する矩形のサイズ。</param>
        /// <param name="alignment">配置を表す System.Drawing.ContentAlignment。</param>
        /// <returns>配置後の矩形情報。</returns>
        public static RectangleF GetAlignmentRect(RectangleF campus, SizeF rectSize, ContentAlignment alignment)
        {
            RectangleF rect = new RectangleF(campus.Location, rectSize);

            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                    break;
                case ContentAlignment.MiddleLeft:
                    // Dividing by 2f keeps the fraction, so a spare height of 7 shifts the
                    // rectangle by 3.5 and it sits exactly in the middle.
                    rect.Y += (campus.Height - rectSize.Height) / 2f;
                    break;
                case ContentAlignment.BottomLeft:
                    rect.Y += campus.Height - rectSize.Height;
                    break;
                case ContentAlignment.TopCenter:
                    rect.X += (campus.Width - rectSize.Width) / 2f;
                    break;
                case ContentAlignment.TopRight:
                    rect.X += campus.Width - rectSize.Width;
                    break;
                case ContentAlignment.MiddleCenter:
                    rect.Y += (campus.Height - rectSize.Height) / 2f;
                    rect.X += (campus.Width - rectSize.Width) / 2f;
                    break;
                case ContentAlignment.BottomCenter:
                    rect.Y += campus.Height - rectSize.Height;
                    rect.X += (campus.Width - rectSize.Width) / 2f;
                    break;
                case ContentAlignment.MiddleRight:
                    rect.Y += (campus.Height - rectSize.Height) / 2f;
                    rect.X += campus.Width - rectSize.Width;
                    break;
                case ContentAlignment.BottomRight:
                    rect.Y += campus.Height - rectSize.Height;
                    rect.X += campus.Width - rectSize.Width;
                    break;
                // As in the integer overload, an unmatched value leaves the rectangle at the
                // area's top-left corner.
                default:
                    break;
            }

            return rect;

        }

    }
}
