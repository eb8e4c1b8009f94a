/*
 * Draws an image into an aligned rectangle with GDI+, either in its original colors or converted
 * to gray, and in both cases scales its opacity by a given alpha. Both public methods follow the
 * same steps: build a 5x5 color matrix, load it into a short-lived ImageAttributes, align the
 * target rectangle with RectangleHelper.GetAlignmentRect, then draw. They differ only in the
 * matrix. The three luminance weights are shared by the gray path only.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace MelveNia
{
    [ComVisible(false)]
    public static class GraphicsHelper
    {
        /// <summary>
        /// Luminance weights for red, green and blue. They sum to about 1.0 (0.298912 + 0.586611 +
        /// 0.114478), so a white pixel stays white after the gray conversion.
        /// </summary>
        private static float NtscRed = 0.298912F;
        private static float NtscGreen = 0.586611F;
        private static float NtscBlue = 0.114478F;

        /// <summary>
        /// 描画します。
        /// </summary>
        /// <param name="graphics">描画に使用するグラフィックス。</param>
        /// <param name="image">描画するイメージ。</param>
        /// <param name="imageSize">描画するイメージのサイズ。</param>
        /// <param name="alpha">イメージの不透明度。</param>
        /// <param name="bounds">描画する範囲。</param>
        /// <param name="alignment">配置。</param>
        public static void DrawNormalImage(Graphics graphics, Image image, Size imageSize, float alpha, Rectangle bounds, ContentAlignment alignment)
        {
            // An identity matrix except at [3][3], which multiplies each pixel's alpha. For
            // example, alpha 0.5 turns a fully opaque pixel half transparent, and alpha 1 leaves
            // the image unchanged.
            float[][] colorMatrix = new float[][]{
                new float[]{1F, 0F, 0F, 0F, 0F},
                new float[]{0F, 1F, 0F, 0F, 0F},
                new float[]{0F, 0F, 1F, 0F, 0F},
                new float[]{0F, 0F, 0F, alpha, 0F},
                new float[]{0F, 0F, 0F, 0F, 1F}
            };

            using (ImageAttributes attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(new ColorMatrix(colorMatrix));
                // The source rectangle below takes its width and height from this aligned
                // rectangle, so source and destination are the same size and pixels are copied one
                // to one rather than scaled.
                bounds = RectangleHelper.GetAlignmentRect(bounds, imageSize, alignment);

                graphics.DrawImage(
                    image,
                    bounds,
                    0,
                    0,
                    bounds.Width,
                    bounds.Height,
                    GraphicsUnit.Pixel,
                    attributes);
            }
        }

        /// <summary>
        /// グレースケールで描画します。
        /// </summary>
        /// <param name="graphics">描画に使用するグラフィックス。</param>
        /// <param name="image">描画するイメージ。</param>
        /// <param name="imageSize">描画するイメージのサイズ。</param>
        /// <param name="alpha">イメージの不透明度。</param>
        /// <param name="bounds">描画する範囲。</param>
        /// <param name="alignment">配置。</param>
        public static void DrawGrayImage(Graphics graphics, Image image, Size imageSize, float alpha, Rectangle bounds, ContentAlignment alignment)
        {
            float red = NtscRed;
            float green = NtscGreen;
            float blue = NtscBlue;
            // GDI+ multiplies a row vector by this matrix, so row 0 says how input red feeds every
            // output channel. Each output R, G and B equals 0.298912R + 0.586611G + 0.114478B. For
            // example, pure red (255,0,0) becomes about (76,76,76). Alpha is scaled as in
            // DrawNormalImage.
            float[][] colorMatrix = new float[][]{
                new float[]{red,   red,   red,   0F, 0F},
                new float[]{green, green, green, 0F, 0F},
                new float[]{blue,  blue,  blue,  0F, 0F},
                new float[]{0F,    0F,    0F,    alpha, 0F},
                new float[]{0F,    0F,    0F,    0F, 1F}
            };

            using (ImageAttributes attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(new ColorMatrix(colorMatrix));
                bounds = RectangleHelper.GetAlignmentRect(bounds, imageSize, alignment);

                graphics.DrawImage(
                    image,
                    bounds,
                    0,
                    0,
                    bounds.Width,
                    bounds.Height,
                    GraphicsUnit.Pixel,
                    attributes);
            }
        }
    }
}
