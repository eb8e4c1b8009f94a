using System.Drawing;

namespace MelveNia
{
	/// <summary>
	/// 色を操作するヘルパー メソッドを提供します。
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public static class ColorHelper
	{
		/// <summary>
		/// 背景色の上に前景色を指定した不透明度で重ねた色を返します。
		/// </summary>
		/// <param name="foreColor">重ねる色</param>
		/// <param name="backColor">背景色</param>
		/// <param name="alpha">foreColor の不透明度 (0 - 255)</param>
		public static Color BlendColor(Color foreColor, Color backColor, int alpha)
		{
			return Color.FromArgb(
				(foreColor.R * alpha + backColor.R * (255 - alpha)) / 255,
				(foreColor.G * alpha + backColor.G * (255 - alpha)) / 255,
				(foreColor.B * alpha + backColor.B * (255 - alpha)) / 255);
		}
	}
}
