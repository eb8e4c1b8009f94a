using System.Text;

namespace MelveNia
{
	/// <summary>
	/// パスを操作するヘルパー メソッドを提供します。
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public static class PathHelper
	{
		/// <summary>Windows のファイル名に使えない記号と、その代わりに使う全角文字</summary>
		private const string InvalidChars = "\\/:*?\"<>|";
		/// <summary>
		/// This must keep the same length and order as InvalidChars. A match at index i takes
		/// ReplaceChars[i], e.g. ':' at 2 becomes '：'.
		/// </summary>
		private const string ReplaceChars = "＼／：＊？”＜＞｜";

		/// <summary>
		/// ファイル名に使えない文字を置き換えます。
		/// </summary>
		/// <param name="fileName">ファイル名</param>
		/// <returns>記号を全角文字に、制御文字を空白に置き換えたファイル名</returns>
		public static string ReplaceInvalidFileNameChars(string fileName)
		{
			StringBuilder builder = new StringBuilder(fileName);
			for (int i = 0; i < builder.Length; i++)
			{
				int index = InvalidChars.IndexOf(builder[i]);
				// Control characters below U+0020, such as tab or line breaks, become spaces.
				if (index != -1)
					builder[i] = ReplaceChars[index];
				else if (builder[i] < ' ')
					builder[i] = ' ';
			}
			return builder.ToString();
		}
	}
}
