using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using MelveNia.Html;
using HtmlDocument = MelveNia.Html.HtmlDocument;
using HtmlElement = MelveNia.Html.HtmlElement;
using MelveNia.Scripting;
using MelveNia.Text;
using Xunit;

namespace MelveNia.Tests
{
	public class TextTests
	{
		[Fact]
		public void NaturalComparerSortsNumerals()
		{
			var comparer = new NaturalComparer();
			var names = new List<string> { "第十二章", "第3章", "第二章", "第1章", "章Ⅻ", "章Ⅳ", "章⑳", "章①", "file10", "File 2", "file1" };
			names.Sort(comparer.Compare);
			Assert.Equal(new[] { "file1", "File 2", "file10", "章①", "章Ⅳ", "章Ⅻ", "章⑳", "第1章", "第二章", "第3章", "第十二章" }, names);
			// Under Default both spellings read as the number 2015.
			Assert.Equal(0, comparer.Compare("二〇一五", "二千十五"));
			Assert.Equal(0, comparer.Compare("ａｂｃ", "ABC"));
			Assert.NotEqual(0, comparer.Compare("かな", "カナ"));
			Assert.Equal(0, new NaturalComparer(NaturalSortOrder.Ascending, NaturalComparerOptions.Default | NaturalComparerOptions.IgnoreKana).Compare("かな", "カナ"));
			// The '-' passed as the third argument is skipped, so this compares a2 with a10, and
			// Descending turns the usual negative result positive.
			Assert.True(new NaturalComparer(NaturalSortOrder.Descending, NaturalComparerOptions.Default, new[] { '-' }).Compare("a-2", "a10") > 0);
		}

		[Fact]
		public void NaturalComparerWithoutIgnoreOptionsKeepsForms()
		{
			var strict = new NaturalComparer(NaturalSortOrder.Ascending, NaturalComparerOptions.NumberAll);
			Assert.True(strict.Compare("x2", "x②") < 0);
			Assert.True(strict.Compare("x01", "x1") < 0);
			Assert.True(strict.Compare("a b", "ab") < 0);
			Assert.NotEqual(0, strict.Compare("ABC", "abc"));
			Assert.True(strict.Compare(null, "a") < 0);
			Assert.Equal(0, new NaturalComparer(NaturalSortOrder.None, NaturalComparerOptions.Default).Compare("a", "b"));
			// Number alone: the Roman numerals are plain text.
			Assert.True(new NaturalComparer(NaturalSortOrder.Ascending, NaturalComparerOptions.Number).Compare("Ⅱ", "10") > 0);
		}

		[Fact]
		public void MultiLineStringEditsTextAndLines()
		{
			var text = new MultiLineString();
			Assert.Equal(0, text.Lines);
			// A lone '\r' also ends a line, so 42 becomes a line of its own.
			text.Append("first\n").Append("second\r\nthird").Append('\r').Append(42);
			IMultiLineString face = text;
			face.Insert(0, "zero\n").Insert(text.GetCharIndex(2) + 3, "_", 2);
			Assert.Equal(new[] { "zero", "first", "sec__ond", "third", "42" }, text.ToArray());
			Assert.Equal(2, text.GetLineIndex(text.GetCharIndex(2) + 8));
			// The length leaves out the line break.
			Assert.Equal(8, text.GetLineLength(2));
			Assert.Equal(3, text.FindLineString("third"));
			Assert.Equal(-1, text.FindLineString("third", 4));
			text.RemoveLine(1, 1).Replace("third", "3rd").Remove(0, 2);
			text[0] = "0";
			// Each line keeps its own break: \n, \r\n and \r.
			Assert.Equal("0\nsec__ond\r\n3rd\r42", text.ToString());
			text.RemoveLine(3, 1);
			Assert.Equal("0\nsec__ond\r\n3rd", text.ToString());
			Assert.Equal("sec__ond\r\n3rd", text.SubString(1).ToString());

			ReadOnlyMultiLineString view = text.AsReadOnly();
			Assert.True(view.IsReadOnly);
			Assert.Throws<NotSupportedException>(() => view.Append("x"));
			Assert.Throws<NotSupportedException>(() => view[0] = "x");
			// The view is live, so text appended afterwards shows up in it.
			text.AppendLine().Append("live");
			Assert.Equal("live", view[view.Lines - 1]);
			Assert.Equal(text.ToArray(), view.ToArray());
		}

		[Fact]
		public void HtmlDocumentParsesQueriesAndWritesBack()
		{
			// The script body holds a raw "</div>", the comment holds tags, the paragraphs are
			// never closed and a stray </span> closes nothing.
			const string page = "<!DOCTYPE html>\n<HTML><head><title>A &amp; B</title>"
				+ "<script>if (a < b && c) { x = \"</div>\"; }</script></head><body class=main>"
				+ "<!-- note <b>x</b> --><div id='top'><p>One &lt;two&gt; &#x3042;<br>line<p>Two<img src=a.png></div>"
				+ "<form name=\"mylist_form\"><input type=\"hidden\" name=\"csrf_token\" value=\"tok&amp;1\"><input type=checkbox checked name=c>"
				+ "<select name=\"group_id\"><option value=\"1\">とりあえず<option value=\"2\" selected>お気に入り</option></select></form></span></body></HTML>";
			HtmlDocument document = HtmlDocument.Create(page);

			// As WatchInfoContents.GetFormParam reads the mylist form.
			HtmlNodeCollection nodes = document.Nodes.FindByAttributeNameValue("name", "mylist_form", true);
			var form = (HtmlElement)nodes[0];
			HtmlElement token = form.Nodes.FindByName("input", true).Cast<HtmlElement>().First(el => el.Attributes["name"] == "csrf_token");
			// Attribute names match regardless of case, and entities in values are decoded.
			Assert.Equal("tok&1", token.Attributes["VALUE"]);
			var options = ((HtmlElement)nodes.FindByAttributeNameValue("name", "group_id", true)[0]).Nodes.FindByName("option", false).Cast<HtmlElement>();
			Assert.Equal(new[] { "1:とりあえず", "2:お気に入り" }, options.Select(el => el.Attributes["value"] + ":" + el.Text));
			var checkbox = (HtmlElement)document.Nodes.FindByAttributeName("checked")[0];
			// A bare attribute reads as an empty string and an absent one as null.
			Assert.Equal("", checkbox.Attributes["checked"]);
			Assert.Null(checkbox.Attributes["value"]);

			Assert.Equal("if (a < b && c) { x = \"</div>\"; }", ((HtmlElement)document.Nodes.FindByName("script")[0]).Text);
			HtmlNodeCollection paragraphs = document.Nodes.FindByName("p");
			Assert.Equal(2, paragraphs.Count);
			// The second p closes at </div>, so its parent is the div, not the first p.
			Assert.Equal("div", paragraphs[1].Parent.Name);
			Assert.Equal("One <two> あline", ((HtmlElement)paragraphs[0]).Text);

			Assert.Contains("<p>One &lt;two&gt; あ<br>line</p><p>Two<img src=\"a.png\"></p></div>", document.HTML);
			Assert.Contains("<script>if (a < b && c)", document.HTML);
			// Writing back is stable: parsing the output yields the same output.
			Assert.Equal(document.HTML, HtmlDocument.Create(document.HTML).HTML);
			var xml = new XmlDocument();
			xml.LoadXml(document.XHTML);
			Assert.Equal("1", xml.SelectSingleNode("//select/option[2]/preceding-sibling::option/@value").Value);
			Assert.Contains("<input type=\"checkbox\" checked=\"\" name=\"c\" />", document.XHTML);

			// A removed node has no parent, and removing it again changes nothing.
			HtmlNode image = document.Nodes.FindByName("img")[0];
			image.Remove();
			Assert.Null(image.Parent);
			image.Remove();
			Assert.Equal("<p>Two</p>", paragraphs[1].HTML);
		}

		[Fact]
		public void CSharpScriptEngineRunsInItsOwnDomain()
		{
			// Not disposed: Dispose unloads the engine's domain from inside it, which under Mono leaves
			// the test host hanging on any later failing test. The domain ends with the host.
			string output = Path.Combine(Path.GetTempPath(), "script-" + Guid.NewGuid().ToString("N"));
			CSharpScriptEngine engine = new ScriptEngineFactory().CreateCSharpScriptEngine("calc", "ScriptDomain", output, null);
			engine.AppendSourceCode("public static class Calc {\n public static int Add(int a, int b) { return a + b; }\n");
			engine.AppendSourceCode(" public static string Domain() { return System.AppDomain.CurrentDomain.FriendlyName; }\n}\n");
			Assert.True(engine.Build(true, false));
			Assert.True(File.Exists(Path.Combine(output, "calc.dll")));
			// Deleting the output folder before invoking shows the calls below don't need calc.dll
			// on disk.
			Directory.Delete(output, true);
			Assert.Equal(5, engine.InvokeStaticMethod("Calc", "Add", new object[] { 2, 3 }));
			Assert.Equal("ScriptDomain", engine.InvokeStaticMethod("Calc", "Domain", null));
			Assert.Throws<TypeNotFoundException>(() => engine.InvokeStaticMethod("NoSuch", "Add", null));

			engine.AppendSourceCode("class Broken { int x = \"s\"; }");
			Assert.False(engine.Build(false, false));
			Assert.Equal("CS0029", engine.Errors[0].ErrorNumber);
			Assert.Equal(5, engine.Errors[0].Line);
			Assert.Equal(5, engine.SourceCode.Lines);
		}

		[Fact]
		public void XmlHelperScopesWriteAndRead()
		{
			var ints = new XmlSerializer(typeof(int));
			var writer = new StringWriter();
			using (XmlWriter w = XmlWriter.Create(writer, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
			{
				using (XmlHelper.WriteStartElement(w, "Column"))
				{
					using (XmlHelper.WriteStartElement(w, "Tag")) { }
					using (XmlHelper.WriteStartElement(w, "Width")) ints.Serialize(w, 40);
					using (XmlHelper.WriteStartElement(w, "Extra")) { w.WriteElementString("First", "1"); w.WriteElementString("Unread", "x"); }
					using (XmlHelper.WriteStartElement(w, "Last")) w.WriteString("end");
				}
			}
			using (XmlReader r = XmlReader.Create(new StringReader(writer.ToString())))
			{
				// Moves past the whitespace onto the root, since the unnamed ReadStartElement
				// takes whatever element is current.
				r.MoveToContent();
				using (XmlHelper.ReadStartElement(r))
				{
					using (XmlHelper.ReadStartElement(r, "Tag")) { }
					using (XmlHelper.ReadStartElement(r, "Width")) Assert.Equal(40, ints.Deserialize(r));
					// The scope skips the element left unread behind the whitespace.
					using (XmlHelper.ReadStartElement(r, "Extra")) Assert.Equal("1", r.ReadElementString("First"));
					using (XmlHelper.ReadStartElement(r, "Last")) Assert.Equal("end", r.ReadString());
				}
				// Each closed scope has consumed its end tag, the root's included.
				Assert.True(r.EOF);
			}
		}

		[Fact]
		public void StringHelperDecodesAndEncrypts()
		{
			Assert.Equal(@"\u5929\u6C17", StringHelper.UnicodeEscape("天気", true));
			// A line break between escapes stays in the text.
			Assert.Equal("天\n気", StringHelper.UnicodeUnescape("\\u5929\n\\u6C17"));
			// The decoded backslash is not read again as the start of an escape.
			Assert.Equal("a\\\nbA", StringHelper.HexUnescape("a\\x5C\nb\\x41"));
			Assert.Equal("41e38182", StringHelper.HexEscape(Encoding.UTF8.GetBytes("Aあ"), false));
			// The octal escapes are UTF-8 bytes, joined across escapes into characters.
			Assert.Equal("p=天気\n&x=A", StringHelper.OctalUnescape("p=\\345\\244\\251\\346\\260\\227\n&x=\\101"));
			Assert.Equal("こんにちは", StringHelper.Base64Decode(Convert.ToBase64String(Encoding.UTF8.GetBytes("こんにちは")), Encoding.UTF8));
			string subject = Convert.ToBase64String(Encoding.GetEncoding("iso-2022-jp").GetBytes("件名"));
			Assert.Equal("Re: 件名 (2)", StringHelper.RFC2183Decode("Re: =?ISO-2022-JP?B?" + subject + "?= (2)"));
			// Whitespace between two encoded words is dropped, but the space before plain text
			// stays.
			Assert.Equal("あい b", StringHelper.RFC2183Decode("=?UTF-8?Q?=E3=81=82?= =?UTF-8?B?44GE?= b"));
			// Adjacent encoded words, one with a lowercase encoding letter.
			Assert.Equal("あい", StringHelper.RFC2183Decode("=?utf-8?q?=E3=81=82?==?UTF-8?b?44GE?="));
			// Only the first segment carries the charset and language prefix; the rest are bare
			// percent-encoding joined on.
			Assert.Equal("天気.txt", StringHelper.RFC2231Decode(new[] { "UTF-8''%E5%A4%A9%E6%B0%97", "%2Etxt" }));
			Assert.Equal("秘密 secret", StringHelper.Decrypt(StringHelper.Encrypt("秘密 secret")));
		}
	}
}
