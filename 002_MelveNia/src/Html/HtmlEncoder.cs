using System;
using System.Net;
using System.Runtime.InteropServices;

namespace MelveNia.Html
{
	/// <summary>
	/// HTMLの特殊文字のエスケープ
	/// </summary>
	[ComVisible(false)]
	public static class HtmlEncoder
	{
		/// <summary>
		/// &amp; &lt; &gt; &quot; をエスケープします。テキストとアトリビュートの値の両方に使います。
		/// </summary>
		public static string EncodeValue(string value)
		{
			return value.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
		}

		/// <summary>
		/// 名前付き (&amp;amp; 等) と数値 (&amp;#12354; &amp;#x3042;) の文字参照を文字に戻します。
		/// </summary>
		public static string DecodeValue(string value)
		{
			return WebUtility.HtmlDecode(value);
		}
	}
}
