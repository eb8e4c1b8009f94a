using System;
using System.Runtime.InteropServices;

namespace MelveNia.Html
{
	/// <summary>
	/// Html要素のアトリビュート
	/// </summary>
	[ComVisible(false)]
	public class HtmlAttribute
	{
		private string _name;
		private string _value;

		/// <summary>
		/// コンストラクタ。値のないアトリビュートは空文字列の値を持ちます。
		/// </summary>
		/// <param name="name">アトリビュート名</param>
		/// <param name="value">値</param>
		public HtmlAttribute(string name, string value)
		{
			_name = name;
			_value = value ?? string.Empty;
		}

		/// <summary>
		/// アトリビュート名
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// 値 (エスケープ解除済み)
		/// </summary>
		public string Value
		{
			get { return _value; }
			set { _value = value ?? string.Empty; }
		}

		/// <summary>
		/// HTML文字列。値が空なら名前だけを書きます。
		/// </summary>
		public string HTML
		{
			get
			{
				if (_value.Length == 0)
					return _name;
				return _name + "=\"" + HtmlEncoder.EncodeValue(_value) + "\"";
			}
		}

		/// <summary>
		/// XHMTLフォーマットのHTML文字列。名前は小文字で、値は常に書きます。
		/// </summary>
		public string XHTML
		{
			get
			{
				return _name.ToLowerInvariant() + "=\"" + HtmlEncoder.EncodeValue(_value) + "\"";
			}
		}

		/// <summary>
		/// 文字列形式へ変換します
		/// </summary>
		public override string ToString()
		{
			return HTML;
		}
	}
}
