/*
 * Declares the contract for editable text that can be addressed both by character position and by
 * line. The editing members (Append, AppendFormat, AppendLine, Insert, Remove, RemoveLine,
 * Replace) all return IMultiLineString, so calls can be chained. The query members convert between
 * line and character positions, read lines or ranges out as strings or arrays, and hand out a
 * ReadOnlyMultiLineString. The overloads largely follow the parameter shapes of StringBuilder,
 * with extra forms that take a StringBuilder or IMultiLineString value.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace MelveNia.Text
{
   /// <summary>
   /// ComVisible(false) hides this interface from COM clients, unlike INaturalComparer.
   /// </summary>
   [ComVisible(false)]
   public interface IMultiLineString
   {
       // Properties
       int Length { get; set; }
       int Lines { get; }

       /// <summary>文字列を追加します。</summary>
       /// <param name="value">末尾に追加する文字列を保有する System.Text.StringBuilder。</param>
       IMultiLineString Append(StringBuilder value);
       /// <summary>文字列を追加します。</summary>
       /// <param name="value">末尾に追加する文字列を保有する IMultiLineString。</param>
       IMultiLineString Append(IMultiLineString value);
       /// <summary>文字列を追加します。</summary>
       /// <param name="value">現在の StringBuilder に追加する文字列。</param>
       IMultiLineString Append(string value);
       /// <summary>文字列を追加します。</summary>
       /// <param name="value">現在の StringBuilder に追加する文字列。</param>
       IMultiLineString Append(string value, int count);
       /// <summary>文字列を追加します。</summary>
       /// <param name="value">現在の StringBuilder に追加する文字列。</param>
       IMultiLineString Append(string value, int startIndex, int length);
       /// <summary>文字列を追加します。</summary>
       /// <param name="value">現在の StringBuilder に追加する文字の配列。</param>
       IMultiLineString Append(char[] value);
       /// <summary>文字列を追加します。</summary>
       /// <param name="value">現在の StringBuilder に追加する文字列。</param>
       IMultiLineString Append(char value, int count);
       /// <summary>文字列を追加します。</summary>
       /// <param name="value">現在の StringBuilder に追加する文字列。</param>
       IMultiLineString Append(char[] value, int startIndex, int charCount);
       /// <summary>文字列を追加します。</summary>
       /// <param name="value">現在の StringBuilder に追加する文字列。</param>
       IMultiLineString Append(bool value);
       /// <summary>
       /// The undocumented overloads follow the same pattern: each takes one value of the given
       /// type to add at the end and returns IMultiLineString for chaining.
       /// </summary>
       IMultiLineString Append(byte value);
       IMultiLineString Append(sbyte value);
       IMultiLineString Append(char value);
       IMultiLineString Append(short value);
       IMultiLineString Append(ushort value);
       IMultiLineString Append(int value);
       IMultiLineString Append(uint value);
       IMultiLineString Append(long value);
       IMultiLineString Append(ulong value);
       IMultiLineString Append(float value);
       IMultiLineString Append(double value);
       IMultiLineString Append(decimal value);
       IMultiLineString Append(object value);
       IMultiLineString AppendFormat(IFormatProvider provider, string format, params object[] args);
       IMultiLineString AppendFormat(string format, params object[] args);
       IMultiLineString AppendFormat(string format, object arg0);
       IMultiLineString AppendFormat(string format, object arg0, object arg1);
       IMultiLineString AppendFormat(string format, object arg0, object arg1, object arg2);
       /// <summary>
       /// AppendLine is the only member that adds a line break explicitly, with or without text
       /// before it.
       /// </summary>
       IMultiLineString AppendLine(string value);
       IMultiLineString AppendLine();
       /// <summary>
       /// Each Insert overload takes the character position first, then a value of one of the types
       /// Append accepts.
       /// </summary>
       IMultiLineString Insert(int index, StringBuilder value);
       IMultiLineString Insert(int index, IMultiLineString value);
       IMultiLineString Insert(int index, string value);
       IMultiLineString Insert(int index, string value, int count);
       IMultiLineString Insert(int index, char[] value);
       IMultiLineString Insert(int index, char[] value, int startIndex, int charCount);
       IMultiLineString Insert(int index, bool value);
       IMultiLineString Insert(int index, byte value);
       IMultiLineString Insert(int index, sbyte value);
       IMultiLineString Insert(int index, char value);
       IMultiLineString Insert(int index, short value);
       IMultiLineString Insert(int index, ushort value);
       IMultiLineString Insert(int index, int value);
       IMultiLineString Insert(int index, uint value);
       IMultiLineString Insert(int index, long value);
       IMultiLineString Insert(int index, ulong value);
       IMultiLineString Insert(int index, float value);
       IMultiLineString Insert(int index, double value);
       IMultiLineString Insert(int index, decimal value);
       IMultiLineString Insert(int index, object value);
       /// <summary>
       /// Remove works in characters (start and length), whereas RemoveLine takes a line index and
       /// a number of lines.
       /// </summary>
       IMultiLineString Remove(int startIndex, int length);
       IMultiLineString RemoveLine(int lineIndex, int lines);
       IMultiLineString Replace(string oldValue, string newValue);
       /// <summary>
       /// The four-argument Replace forms restrict replacement to the character range given by
       /// startIndex and length.
       /// </summary>
       IMultiLineString Replace(string oldValue, string newValue, int startIndex, int length);
       IMultiLineString Replace(char oldValue, char newValue);
       IMultiLineString Replace(char oldValue, char newValue, int startIndex, int length);

       // Methods
       void Clear();
       ReadOnlyMultiLineString AsReadOnly();
       /// <summary>
       /// GetLineLength, GetCharIndex and GetLineIndex translate between line indexes and character
       /// indexes.
       /// </summary>
       int GetLineLength(int lineIndex);
       int GetCharIndex(int lineIndex);
       int GetLineIndex(int charIndex);
       int FindLineString(string value);
       int FindLineString(string value, int startLine);
       char GetChar(int index);
       /// <summary>
       /// SubString takes line positions, not character positions, and returns the concrete
       /// MultiLineString type.
       /// </summary>
       MultiLineString SubString(int startLine);
       MultiLineString SubString(int startLine, int lines);
       void CopyTo(string[] array, int arrayIndex);
       /// <summary>
       /// The string-array CopyTo fills entries from arrayIndex; the char-array form copies
       /// charCount characters from sourceIndex.
       /// </summary>
       void CopyTo(int sourceIndex, char[] destination, int destinationIndex, int charCount);
       string[] ToArray();
       string[] ToArray(int lineIndex);
       string[] ToArray(int lineIndex, int lines);
       string ToString();
       string ToString(int startIndex);
       string ToString(int startIndex, int length);
   }
}
