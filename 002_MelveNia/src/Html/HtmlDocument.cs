using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace MelveNia.Html
{
	/// <summary>
	/// Htmlドキュメント。Create で HTML 文字列を解析してノードの木を作ります。
	/// 閉じられていない要素や対応のない終了タグも受け付けます。コメント、DOCTYPE、処理命令は読み飛ばします。
	/// </summary>
	[ComVisible(false)]
	public class HtmlDocument
	{
		/// <summary>
		/// 開いている p 要素を暗黙に閉じる要素名
		/// </summary>
		private static readonly string[] BlockElements = { "p", "div", "ul", "ol", "dl", "table", "form", "pre", "blockquote", "hr", "h1", "h2", "h3", "h4", "h5", "h6" };

		private HtmlNodeCollection _nodes;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public HtmlDocument()
		{
			_nodes = new HtmlNodeCollection();
		}

		#region public property

		/// <summary>
		/// ルートのノード (親は null)
		/// </summary>
		public HtmlNodeCollection Nodes
		{
			get { return _nodes; }
		}

		/// <summary>
		/// HTML文字列
		/// </summary>
		public string HTML
		{
			get
			{
				StringBuilder html = new StringBuilder();
				foreach (HtmlNode node in _nodes)
					html.Append(node.HTML);
				return html.ToString();
			}
		}

		/// <summary>
		/// XHMTLフォーマットのHTML文字列
		/// </summary>
		public string XHTML
		{
			get
			{
				StringBuilder html = new StringBuilder();
				foreach (HtmlNode node in _nodes)
					html.Append(node.XHTML);
				return html.ToString();
			}
		}

		#endregion

		/// <summary>
		/// HTML文字列を解析してドキュメントを作成します。
		/// </summary>
		/// <param name="html">HTML文字列</param>
		public static HtmlDocument Create(string html)
		{
			HtmlDocument document = new HtmlDocument();
			document.Parse(html);
			return document;
		}

		#region private methods

		private void Parse(string html)
		{
			List<HtmlElement> open = new List<HtmlElement>();
			int i = 0;
			while (i < html.Length)
			{
				// Recomputed on every pass because end tags and ReadElement change the open stack.
				HtmlNodeCollection nodes = open.Count == 0 ? _nodes : open[open.Count - 1].Nodes;
				if (string.CompareOrdinal(html, i, "<!--", 0, 4) == 0)
				{
					// An unterminated comment consumes the rest of the input.
					i = After(html, html.IndexOf("-->", i + 4, StringComparison.Ordinal), 3);
				}
				else if (string.CompareOrdinal(html, i, "<!", 0, 2) == 0 || string.CompareOrdinal(html, i, "<?", 0, 2) == 0)
				{
					// DOCTYPE and processing instructions end at the first '>', even one inside
					// quotes.
					i = After(html, html.IndexOf('>', i), 1);
				}
				else if (string.CompareOrdinal(html, i, "</", 0, 2) == 0 && i + 2 < html.Length && char.IsLetter(html[i + 2]))
				{
					// 同名の開いている要素まで閉じます。ない場合は無視します。
					int end = html.IndexOf('>', i);
					// Without '>' the name runs to the end of the input. Anything after the name,
					// such as "</p x>", stays in it and matches no element, so the tag is ignored.
					string name = html.Substring(i + 2, (end < 0 ? html.Length : end) - i - 2).Trim();
					int index = open.FindLastIndex(delegate(HtmlElement e) { return string.Equals(e.Name, name, StringComparison.OrdinalIgnoreCase); });
					// Removing from index closes that element and everything opened inside it,
					// e.g. open [div, p, b] and "</div>" leaves [].
					if (index >= 0)
						open.RemoveRange(index, open.Count - index);
					i = After(html, end, 1);
				}
				else if (html[i] == '<' && i + 1 < html.Length && char.IsLetter(html[i + 1]))
				{
					i = ReadElement(html, i + 1, open);
				}
				else
				{
					// The search starts at i+1, so a '<' that starts no tag (such as "< 3")
					// becomes text and the loop still advances.
					int end = html.IndexOf('<', i + 1);
					if (end < 0)
						end = html.Length;
					string text = HtmlEncoder.DecodeValue(html.Substring(i, end - i));
					// Adjacent text runs are merged, e.g. "a < b" split at the stray '<', or text
					// on both sides of a skipped comment.
					HtmlText last = nodes.Count > 0 ? nodes[nodes.Count - 1] as HtmlText : null;
					if (last != null)
						last.Text += text;
					else
						nodes.Add(new HtmlText(text));
					i = end;
				}
			}
		}

		/// <summary>
		/// 開始タグ (要素名の位置から) とアトリビュートを読み、要素を木に加えます。
		/// script と style は終了タグまでをそのままテキストにします。
		/// </summary>
		/// <returns>タグの次の位置</returns>
		private int ReadElement(string html, int i, List<HtmlElement> open)
		{
			int start = i;
			// The name ends at whitespace, '>' or '/', so "<br/>" gives "br".
			while (i < html.Length && !char.IsWhiteSpace(html[i]) && html[i] != '>' && html[i] != '/')
				i++;
			HtmlElement element = new HtmlElement(html.Substring(start, i - start));
			bool selfClosing = false;
			while (i < html.Length && html[i] != '>')
			{
				// Every character other than '>' resets this, so only a '/' directly before '>'
				// marks the tag as self-closing.
				selfClosing = html[i] == '/';
				if (char.IsWhiteSpace(html[i]) || selfClosing)
				{
					i++;
					continue;
				}
				start = i;
				while (i < html.Length && !char.IsWhiteSpace(html[i]) && html[i] != '>' && html[i] != '=' && html[i] != '/')
					i++;
				// A character that cannot start a name, such as a stray '=', is skipped so the
				// loop always advances.
				if (i == start)
				{
					i++;
					continue;
				}
				string name = html.Substring(start, i - start);
				string value = null;
				int equal = i;
				// Looks ahead with equal so that, without '=', i stays after the name and the
				// attribute gets no value.
				while (equal < html.Length && char.IsWhiteSpace(html[equal]))
					equal++;
				if (equal < html.Length && html[equal] == '=')
				{
					i = equal + 1;
					while (i < html.Length && char.IsWhiteSpace(html[i]))
						i++;
					if (i < html.Length && (html[i] == '"' || html[i] == '\''))
					{
						// An unclosed quote takes the rest of the input as the value.
						int end = html.IndexOf(html[i], i + 1);
						if (end < 0)
							end = html.Length;
						value = html.Substring(i + 1, end - i - 1);
						i = Math.Min(end + 1, html.Length);
					}
					else
					{
						start = i;
						// An unquoted value may contain '/' and quotes, so "src=x/>" keeps the
						// slash in the value.
						while (i < html.Length && !char.IsWhiteSpace(html[i]) && html[i] != '>')
							i++;
						value = html.Substring(start, i - start);
					}
					value = HtmlEncoder.DecodeValue(value);
				}
				element.Attributes.Add(new HtmlAttribute(name, value));
			}
			// Steps past '>', or stays at the end when the tag is unterminated.
			i = Math.Min(i + 1, html.Length);

			string lower = element.Name.ToLowerInvariant();
			// Repeats while it can, e.g. open [table, tr, td] and "<tr>" closes td and then tr, so
			// the new row becomes a child of table.
			while (open.Count > 0 && ClosesImplied(lower, open[open.Count - 1].Name.ToLowerInvariant()))
				open.RemoveAt(open.Count - 1);
			(open.Count == 0 ? _nodes : open[open.Count - 1].Nodes).Add(element);

			if (element.NoEscaping)
			{
				// script and style contents are never parsed or decoded; a '<' inside them stays
				// text. The match ignores case.
				int end = html.IndexOf("</" + lower, i, StringComparison.OrdinalIgnoreCase);
				if (end < 0)
					end = html.Length;
				if (end > i)
					element.Nodes.Add(new HtmlText(html.Substring(i, end - i)));
				// Without an end tag, end equals the length, IndexOf returns -1 and parsing stops
				// at the end.
				i = After(html, html.IndexOf('>', end), 1);
			}
			else if (!selfClosing && !element.IsVoid)
			{
				// Self-closing and void elements never enter the stack, so the content after them
				// becomes their siblings.
				open.Add(element);
			}
			return i;
		}

		/// <summary>
		/// 開始タグ name が、開いている要素 openName を暗黙に閉じるか
		/// </summary>
		private static bool ClosesImplied(string name, string openName)
		{
			switch (openName)
			{
				case "p":
					// An open p is closed by a block-level start tag.
					return Array.IndexOf(BlockElements, name) >= 0;
				case "li":
					return name == "li";
				case "option":
					return name == "option" || name == "optgroup";
				case "dt":
				case "dd":
					return name == "dt" || name == "dd";
				case "tr":
					return name == "tr";
				case "td":
				case "th":
					// A cell is closed by the next cell or the next row.
					return name == "td" || name == "th" || name == "tr";
				default:
					return false;
			}
		}

		/// <summary>
		/// 見つかった位置 index の length 文字後。見つからなければ (-1) 末尾。
		/// </summary>
		private static int After(string html, int index, int length)
		{
			// -1 means not found, so the caller continues from the end of the input.
			return index < 0 ? html.Length : index + length;
		}

		#endregion
	}
}
