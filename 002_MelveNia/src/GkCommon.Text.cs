/*
 * Declares the COM contract for a multi-line string that can be addressed by line or by character.
 * The default indexer reads and writes whole lines. Remove, RemoveLine, SubString and ToString
 * select ranges by character or by line. GetCharIndex and GetLineIndex convert between the two
 * index spaces, and GetLineLength gives a single line's length. The editing methods return a
 * MultiLineString, so calls can be chained on the result, and AsReadOnly gives a read-only
 * wrapper. The Japanese Description attributes are the help text shown to COM type browsers.
 */
#region ReferencedAssemblies
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics.CodeAnalysis;
using System.IO.Compression;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Versioning;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Schema;
#endregion
namespace MelveNia
{
	namespace Text
	{
		[Guid("188BA738-B727-476b-A1E1-977C08F0E5D0")]
		public interface IComMultiLineString
		{
			/// <summary>
			/// DispId 0 makes this the default member, so a COM client can read or assign a line as
			/// s(3) without naming the indexer.
			/// </summary>
			[DispId(0)]
			string this[int lineIndex]
			{
				get;
				set;
			}

			/// <summary>
			/// Length has a setter, so it can be assigned as well as read.
			/// </summary>
			[DispId(1)]
			int Length
			{
				get;
				set;
			}

			[DispId(2)]
			int Lines { get; }

			[DispId(3)]
			bool IsReadOnly { get; }

			/// <summary>
			/// The DispIds run from 0 to 21 without gaps, plus -4 for the enumerator, so a new
			/// member should take 22.
			/// </summary>
			[DispId(4)]
			[Description("文字列をインスタンス文字列の末尾に追加します。")]
			MultiLineString Append(string value);

			[Description("0 個以上の書式指定を含んでいる書式付き文字列をインスタンス文字列の末尾に追加します。")]
			[DispId(5)]
			MultiLineString AppendFormat(string format, params object[] args);

			[Description("文字列と既定の行終端記号をインスタンス文字列の末尾に追加します。")]
			[DispId(6)]
			MultiLineString AppendLine(string value);

			/// <summary>
			/// Insert takes a count argument in addition to the index and the text.
			/// </summary>
			[Description("文字列をインスタンス文字列の指定した位置に挿入します。")]
			[DispId(7)]
			MultiLineString Insert(int index, string value, int count);

			/// <summary>
			/// Remove counts in characters, while RemoveLine below takes a start and a number of
			/// lines.
			/// </summary>
			[Description("インスタンス文字列の指定範囲内を削除します。")]
			[DispId(8)]
			MultiLineString Remove(int startIndex, int length);

			[DispId(9)]
			[Description("インスタンス文字列の指定範囲内を削除します。")]
			MultiLineString RemoveLine(int startIndex, int lines);

			[DispId(10)]
			[Description("インスタンス文字列の指定範囲内に出現する指定の文字列を置換します。")]
			MultiLineString Replace(string oldValue, string newValue, int startIndex, int length);

			[DispId(11)]
			[Description("すべてのインスタンス文字列を削除します。")]
			void Clear();

			[Description("現在のインスタンスの読み取り専用のラッパークラスを取得します。")]
			[DispId(12)]
			ReadOnlyMultiLineString AsReadOnly();

			[Description("指定の行の長さを取得します。")]
			[DispId(13)]
			int GetLineLength(int lineIndex);

			[DispId(14)]
			[Description("指定の行の文字位置を取得します。")]
			int GetCharIndex(int lineIndex);

			[DispId(15)]
			[Description("文字位置に対応する行番号を取得します。")]
			int GetLineIndex(int index);

			/// <summary>
			/// The search starts at startLine and matches whole lines exactly, not substrings.
			/// </summary>
			[Description("指定の文字列と完全一致する最初の行番号を取得します。")]
			[DispId(16)]
			int FindLineString(string value, int startLine);

			[DispId(17)]
			[Description("インスタンス文字列の指定の位置にある文字を取得します。")]
			char GetChar(int index);

			/// <summary>
			/// Despite its name, SubString selects by lines (startLine, lines).
			/// ToString(startIndex, length) further down selects by characters.
			/// </summary>
			[Description("インスタンス文字列の指定範囲にある部分文字列を取得します。")]
			[DispId(18)]
			MultiLineString SubString(int startLine, int lines);

			[Description("インスタンス文字列の指定範囲にある部分文字列をコピーします。")]
			[DispId(19)]
			void CopyTo(string[] array, int arrayIndex);

			[DispId(20)]
			[Description("インスタンス文字列を行ごとに分割した配列を取得します。")]
			string[] ToArray(int lineIndex, int lines);

			[Description("インスタンス文字列の指定範囲にある部分文字列を取得します。")]
			[DispId(21)]
			string ToString(int startIndex, int length);

			/// <summary>
			/// DispId -4 is the standard COM enumerator id, which lets For Each loops in COM
			/// clients walk the string.
			/// </summary>
			[DispId(-4)]
			[Description("オブジェクトを反復処理する列挙体を取得します。")]
			IEnumerator GetEnumerator();
		}
	}
}
