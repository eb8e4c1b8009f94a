using System;
using System.Runtime.InteropServices;
using System.Text;

namespace MelveNia.Html
{
	/// <summary>
	/// Html要素
	/// </summary>
	[ComVisible(false)]
	public class HtmlElement : HtmlNode
	{
		/// <summary>
		/// 終了タグを持たない要素名
		/// </summary>
		private static readonly string[] VoidElements = { "area", "base", "br", "col", "embed", "hr", "img", "input", "link", "meta", "param", "source", "track", "wbr" };

		private string _name;
		private HtmlNodeCollection _nodes;
		private HtmlAttributeCollection _attributes;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="name">要素名</param>
		public HtmlElement(string name)
		{
			_name = name;
			_nodes = new HtmlNodeCollection(this);
			_attributes = new HtmlAttributeCollection();
		}

		#region public property

		/// <summary>
		/// 要素名
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// 子ノード
		/// </summary>
		public HtmlNodeCollection Nodes
		{
			get { return _nodes; }
		}

		/// <summary>
		/// アトリビュート
		/// </summary>
		public HtmlAttributeCollection Attributes
		{
			get { return _attributes; }
		}

		/// <summary>
		/// 子孫のテキストを順に連結した文字列
		/// </summary>
		public string Text
		{
			get
			{
				StringBuilder text = new StringBuilder();
				foreach (HtmlNode node in _nodes)
				{
					// Children are assumed to be HtmlText or HtmlElement only; any other HtmlNode
					// type makes the cast throw.
					if (node is HtmlText)
						text.Append(((HtmlText)node).Text);
					else
						text.Append(((HtmlElement)node).Text);
				}
				return text.ToString();
			}
		}

		/// <summary>
		/// 終了タグを持たない要素か
		/// </summary>
		internal bool IsVoid
		{
			// Compared in lower case, so "BR" counts as void.
			get { return Array.IndexOf(VoidElements, _name.ToLowerInvariant()) >= 0; }
		}

		/// <summary>
		/// 子のテキストをエスケープしないか (script と style)
		/// </summary>
		internal bool NoEscaping
		{
			get
			{
				string name = _name.ToLowerInvariant();
				// Case-insensitive: "SCRIPT" also keeps its text unescaped.
				return name == "script" || name == "style";
			}
		}

		/// <summary>
		/// HTML文字列
		/// </summary>
		public override string HTML
		{
			get
			{
				// The name is written as stored, so its case is kept.
				StringBuilder html = new StringBuilder("<").Append(_name);
				foreach (HtmlAttribute attribute in _attributes)
					html.Append(' ').Append(attribute.HTML);
				html.Append('>');
				// A void element writes only its start tag unless children were added to it; in
				// that case an end tag follows so the children are kept.
				if (IsVoid && _nodes.Count == 0)
					return html.ToString();
				foreach (HtmlNode node in _nodes)
					html.Append(node.HTML);
				return html.Append("</").Append(_name).Append('>').ToString();
			}
		}

		/// <summary>
		/// XHMTLフォーマットのHTML文字列。要素名は小文字で、子のない要素は空要素タグで書きます。
		/// </summary>
		public override string XHTML
		{
			get
			{
				string name = _name.ToLowerInvariant();
				StringBuilder html = new StringBuilder("<").Append(name);
				foreach (HtmlAttribute attribute in _attributes)
					html.Append(' ').Append(attribute.XHTML);
				// Any childless element, void or not, becomes "<x />", e.g. an empty div becomes
				// "<div />".
				if (_nodes.Count == 0)
					return html.Append(" />").ToString();
				html.Append('>');
				foreach (HtmlNode node in _nodes)
					html.Append(node.XHTML);
				return html.Append("</").Append(name).Append('>').ToString();
			}
		}

		#endregion

		/// <summary>
		/// 文字列形式へ変換します
		/// </summary>
		public override string ToString()
		{
			return HTML;
		}
	}
}
