using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace MelveNia.Text
{
    /// <summary>
    /// 行単位で扱える可変文字列です。改行は \r\n、\n、\r のいずれも行の区切りとします。
    /// 空の文字列は 0 行、それ以外は改行の数 + 1 行です (末尾が改行なら最後の行は空)。
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IComMultiLineString))]
    [DebuggerTypeProxy(typeof(MultiLineStringDebugView))]
    public class MultiLineString : IMultiLineString, IComMultiLineString, IEnumerable<string>
    {
        /// <summary>
        /// This holds the text itself. Line positions are only a cache derived from it.
        /// </summary>
        private readonly StringBuilder _buffer = new StringBuilder();

        /// <summary>
        /// 各行の先頭の文字位置。変更のたびに破棄し、次に行が要るときに作り直します。
        /// </summary>
        [NonSerialized]
        private List<int> _lineStarts;

        /// <summary>MultiLineString クラスの新しいインスタンスを初期化します。</summary>
        public MultiLineString()
        {
        }

        #region プロパティ

        /// <summary>指定の行の文字列 (改行を除く) を取得または設定します。</summary>
        public string this[int lineIndex]
        {
            get { return _buffer.ToString(GetCharIndex(lineIndex), GetLineLength(lineIndex)); }
            set
            {
                int start = GetCharIndex(lineIndex);
                // The old line length is measured before Remove, then the new text goes in at the
                // same start. A value containing line breaks adds lines, and null empties the
                // line.
                _buffer.Remove(start, GetLineLength(lineIndex)).Insert(start, value);
                Changed();
            }
        }

        /// <summary>全文字数を取得または設定します。</summary>
        public int Length
        {
            get { return _buffer.Length; }
            // Shrinking may cut a \r\n pair in half. Growing pads with '\0' characters, which are
            // not line breaks.
            set { _buffer.Length = value; Changed(); }
        }

        /// <summary>行数を取得します。</summary>
        public int Lines
        {
            // An empty buffer counts as 0 lines even though LineStarts holds [0]. "a\n" has starts
            // [0, 2] and so 2 lines, the second one empty.
            get { return _buffer.Length == 0 ? 0 : LineStarts.Count; }
        }

        /// <summary>読み取り専用かどうかを取得します。</summary>
        public bool IsReadOnly
        {
            get { return false; }
        }

        private List<int> LineStarts
        {
            get
            {
                if (_lineStarts == null)
                {
                    // Each entry is the index where a line begins. Example: "ab\r\ncd\ne" gives
                    // [0, 4, 7].
                    _lineStarts = new List<int> { 0 };
                    for (int i = 0; i < _buffer.Length; i++)
                    {
                        char c = _buffer[i];
                        // This skips the '\n' of a \r\n pair so the pair makes one break. A lone
                        // '\r', even at the very end, is a break of its own.
                        if (c == '\r' && i + 1 < _buffer.Length && _buffer[i + 1] == '\n')
                            i++;
                        // The test uses c, the character before the skip, so after \r\n the next
                        // start is just past the '\n'.
                        if (c == '\r' || c == '\n')
                            _lineStarts.Add(i + 1);
                    }
                }
                return _lineStarts;
            }
        }

        #endregion

        #region 変更

        /// <summary>
        /// Every change must end here. _lineStarts is also not serialized, so after deserialization
        /// it is null and is rebuilt on first use.
        /// </summary>
        private MultiLineString Changed()
        {
            _lineStarts = null;
            return this;
        }

        public MultiLineString Append(StringBuilder value) { _buffer.Append(value.ToString()); return Changed(); }
        public MultiLineString Append(IMultiLineString value) { _buffer.Append(value.ToString()); return Changed(); }
        public MultiLineString Append(string value) { _buffer.Append(value); return Changed(); }
        /// <summary>文字列を count 回追加します。</summary>
        public MultiLineString Append(string value, int count) { _buffer.Insert(_buffer.Length, value, count); return Changed(); }
        public MultiLineString Append(string value, int startIndex, int length) { _buffer.Append(value, startIndex, length); return Changed(); }
        public MultiLineString Append(char[] value) { _buffer.Append(value); return Changed(); }
        public MultiLineString Append(char value, int count) { _buffer.Append(value, count); return Changed(); }
        public MultiLineString Append(char[] value, int startIndex, int charCount) { _buffer.Append(value, startIndex, charCount); return Changed(); }
        public MultiLineString Append(bool value) { _buffer.Append(value); return Changed(); }
        public MultiLineString Append(byte value) { _buffer.Append(value); return Changed(); }
        public MultiLineString Append(sbyte value) { _buffer.Append(value); return Changed(); }
        public MultiLineString Append(char value) { _buffer.Append(value); return Changed(); }
        public MultiLineString Append(short value) { _buffer.Append(value); return Changed(); }
        public MultiLineString Append(ushort value) { _buffer.Append(value); return Changed(); }
        public MultiLineString Append(int value) { _buffer.Append(value); return Changed(); }
        public MultiLineString Append(uint value) { _buffer.Append(value); return Changed(); }
        public MultiLineString Append(long value) { _buffer.Append(value); return Changed(); }
        public MultiLineString Append(ulong value) { _buffer.Append(value); return Changed(); }
        public MultiLineString Append(float value) { _buffer.Append(value); return Changed(); }
        public MultiLineString Append(double value) { _buffer.Append(value); return Changed(); }
        public MultiLineString Append(decimal value) { _buffer.Append(value); return Changed(); }
        public MultiLineString Append(object value) { _buffer.Append(value); return Changed(); }

        public MultiLineString AppendFormat(IFormatProvider provider, string format, params object[] args) { _buffer.AppendFormat(provider, format, args); return Changed(); }
        public MultiLineString AppendFormat(string format, params object[] args) { _buffer.AppendFormat(format, args); return Changed(); }
        public MultiLineString AppendFormat(string format, object arg0) { _buffer.AppendFormat(format, arg0); return Changed(); }
        public MultiLineString AppendFormat(string format, object arg0, object arg1) { _buffer.AppendFormat(format, arg0, arg1); return Changed(); }
        public MultiLineString AppendFormat(string format, object arg0, object arg1, object arg2) { _buffer.AppendFormat(format, arg0, arg1, arg2); return Changed(); }
        /// <summary>
        /// AppendLine adds Environment.NewLine, and \r\n counts as a single break.
        /// </summary>
        public MultiLineString AppendLine(string value) { _buffer.AppendLine(value); return Changed(); }
        public MultiLineString AppendLine() { _buffer.AppendLine(); return Changed(); }

        public MultiLineString Insert(int index, StringBuilder value) { _buffer.Insert(index, value.ToString()); return Changed(); }
        public MultiLineString Insert(int index, IMultiLineString value) { _buffer.Insert(index, value.ToString()); return Changed(); }
        public MultiLineString Insert(int index, string value) { _buffer.Insert(index, value); return Changed(); }
        /// <summary>文字列を count 回挿入します。</summary>
        public MultiLineString Insert(int index, string value, int count) { _buffer.Insert(index, value, count); return Changed(); }
        public MultiLineString Insert(int index, char[] value) { _buffer.Insert(index, value); return Changed(); }
        public MultiLineString Insert(int index, char[] value, int startIndex, int charCount) { _buffer.Insert(index, value, startIndex, charCount); return Changed(); }
        public MultiLineString Insert(int index, bool value) { _buffer.Insert(index, value); return Changed(); }
        public MultiLineString Insert(int index, byte value) { _buffer.Insert(index, value); return Changed(); }
        public MultiLineString Insert(int index, sbyte value) { _buffer.Insert(index, value); return Changed(); }
        public MultiLineString Insert(int index, char value) { _buffer.Insert(index, value); return Changed(); }
        public MultiLineString Insert(int index, short value) { _buffer.Insert(index, value); return Changed(); }
        public MultiLineString Insert(int index, ushort value) { _buffer.Insert(index, value); return Changed(); }
        public MultiLineString Insert(int index, int value) { _buffer.Insert(index, value); return Changed(); }
        public MultiLineString Insert(int index, uint value) { _buffer.Insert(index, value); return Changed(); }
        public MultiLineString Insert(int index, long value) { _buffer.Insert(index, value); return Changed(); }
        public MultiLineString Insert(int index, ulong value) { _buffer.Insert(index, value); return Changed(); }
        public MultiLineString Insert(int index, float value) { _buffer.Insert(index, value); return Changed(); }
        public MultiLineString Insert(int index, double value) { _buffer.Insert(index, value); return Changed(); }
        public MultiLineString Insert(int index, decimal value) { _buffer.Insert(index, value); return Changed(); }
        public MultiLineString Insert(int index, object value) { _buffer.Insert(index, value); return Changed(); }

        /// <summary>
        /// Removing by character position can split a \r\n pair. The remaining '\r' or '\n' then
        /// counts as a break by itself.
        /// </summary>
        public MultiLineString Remove(int startIndex, int length) { _buffer.Remove(startIndex, length); return Changed(); }

        /// <summary>
        /// 指定の行から lines 行を改行ごと削除します。最後の行まで削除する場合は、直前の行の改行も削除します。
        /// </summary>
        public MultiLineString RemoveLine(int lineIndex, int lines)
        {
            // Example with "a\nb\nc": RemoveLine(1, 1) removes "b\n", leaving "a\nc".
            // RemoveLine(1, 2) removes "\nb\nc", leaving "a". RemoveLine(0, 3) leaves "" with 0
            // lines.
            int start = GetCharIndex(lineIndex);
            // A range past the last line is clamped to the end of the buffer. lineIndex itself
            // must be a valid line, or GetCharIndex throws.
            int end = lineIndex + lines < Lines ? GetCharIndex(lineIndex + lines) : _buffer.Length;
            // Without this step, the break before the removed lines would stay and leave an empty
            // last line behind.
            if (end == _buffer.Length && lineIndex > 0)
                start = GetCharIndex(lineIndex - 1) + GetLineLength(lineIndex - 1);
            _buffer.Remove(start, end - start);
            return Changed();
        }

        public MultiLineString Replace(string oldValue, string newValue) { _buffer.Replace(oldValue, newValue); return Changed(); }
        public MultiLineString Replace(string oldValue, string newValue, int startIndex, int length) { _buffer.Replace(oldValue, newValue, startIndex, length); return Changed(); }
        public MultiLineString Replace(char oldValue, char newValue) { _buffer.Replace(oldValue, newValue); return Changed(); }
        public MultiLineString Replace(char oldValue, char newValue, int startIndex, int length) { _buffer.Replace(oldValue, newValue, startIndex, length); return Changed(); }

        /// <summary>すべての文字列を削除します。</summary>
        public void Clear()
        {
            _buffer.Length = 0;
            Changed();
        }

        #endregion

        #region 参照

        /// <summary>読み取り専用のラッパーを取得します。</summary>
        public ReadOnlyMultiLineString AsReadOnly()
        {
            return new ReadOnlyMultiLineString(this);
        }

        /// <summary>指定の行の長さ (改行を除く) を取得します。</summary>
        public int GetLineLength(int lineIndex)
        {
            int start = GetCharIndex(lineIndex);
            // The last line has no break after it and runs to the end of the buffer.
            if (lineIndex + 1 >= Lines)
                return _buffer.Length - start;
            // 次の行の直前は改行文字。\r\n なら 2 文字を除きます。
            int end = GetCharIndex(lineIndex + 1) - 1;
            if (_buffer[end] == '\n' && end > start && _buffer[end - 1] == '\r')
                end--;
            return end - start;
        }

        /// <summary>指定の行の先頭の文字位置を取得します。</summary>
        public int GetCharIndex(int lineIndex)
        {
            if (lineIndex < 0 || lineIndex >= Math.Max(Lines, 1))
                throw new ArgumentOutOfRangeException("lineIndex");
            return LineStarts[lineIndex];
        }

        /// <summary>文字位置を含む行番号を取得します。</summary>
        public int GetLineIndex(int charIndex)
        {
            if (charIndex < 0 || charIndex > _buffer.Length)
                throw new ArgumentOutOfRangeException("charIndex");
            int index = LineStarts.BinarySearch(charIndex);
            return index >= 0 ? index : ~index - 1;
        }

        /// <summary>指定の文字列と完全一致する最初の行番号を取得します。ない場合は -1 です。</summary>
        public int FindLineString(string value)
        {
            return FindLineString(value, 0);
        }

        /// <summary>startLine 以降で指定の文字列と完全一致する最初の行番号を取得します。ない場合は -1 です。</summary>
        public int FindLineString(string value, int startLine)
        {
            // This compares the line text without its break, using ordinal string equality. A
            // startLine at or past Lines returns -1, and a negative one throws.
            for (int i = startLine; i < Lines; i++)
            {
                if (this[i] == value)
                    return i;
            }
            return -1;
        }

        public char GetChar(int index)
        {
            return _buffer[index];
        }

        /// <summary>startLine から最後の行までを新しいインスタンスで取得します。</summary>
        public MultiLineString SubString(int startLine)
        {
            return SubString(startLine, Lines - startLine);
        }

        /// <summary>startLine から lines 行を新しいインスタンスで取得します。最後の行の改行は含みません。</summary>
        public MultiLineString SubString(int startLine, int lines)
        {
            MultiLineString result = new MultiLineString();
            // A lines value of 0 or less returns an empty instance without checking startLine.
            if (lines > 0)
            {
                int start = GetCharIndex(startLine);
                int last = startLine + lines - 1;
                // The copy ends at the end of the last requested line and excludes its break:
                // "a\nb\nc" with (0, 2) gives "a\nb".
                result.Append(_buffer.ToString(start, GetCharIndex(last) + GetLineLength(last) - start));
            }
            return result;
        }

        /// <summary>各行を配列の arrayIndex から 1 要素ずつコピーします。</summary>
        public void CopyTo(string[] array, int arrayIndex)
        {
            // The whole array is built first, so array needs room for Lines elements starting at
            // arrayIndex.
            ToArray().CopyTo(array, arrayIndex);
        }

        public void CopyTo(int sourceIndex, char[] destination, int destinationIndex, int charCount)
        {
            _buffer.CopyTo(sourceIndex, destination, destinationIndex, charCount);
        }

        public string[] ToArray()
        {
            return ToArray(0, Lines);
        }

        public string[] ToArray(int lineIndex)
        {
            return ToArray(lineIndex, Lines - lineIndex);
        }

        public string[] ToArray(int lineIndex, int lines)
        {
            // A negative lines count fails here with OverflowException.
            string[] result = new string[lines];
            for (int i = 0; i < lines; i++)
                result[i] = this[lineIndex + i];
            return result;
        }

        public override string ToString()
        {
            return _buffer.ToString();
        }

        public string ToString(int startIndex)
        {
            return _buffer.ToString(startIndex, _buffer.Length - startIndex);
        }

        public string ToString(int startIndex, int length)
        {
            return _buffer.ToString(startIndex, length);
        }

        /// <summary>行を順に列挙します。</summary>
        public IEnumerator<string> GetEnumerator()
        {
            // Lines is read again at every step, so changes made while enumerating change the
            // remaining items instead of throwing.
            for (int i = 0; i < Lines; i++)
                yield return this[i];
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// COM enumeration yields the same lines as the generic enumerator.
        /// </summary>
        IEnumerator IComMultiLineString.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region IMultiLineString

        /// <summary>
        /// These forward to the public methods, which return this. Chained calls through the
        /// interface therefore act on the same instance.
        /// </summary>
        IMultiLineString IMultiLineString.Append(StringBuilder value) { return Append(value); }
        IMultiLineString IMultiLineString.Append(IMultiLineString value) { return Append(value); }
        IMultiLineString IMultiLineString.Append(string value) { return Append(value); }
        IMultiLineString IMultiLineString.Append(string value, int count) { return Append(value, count); }
        IMultiLineString IMultiLineString.Append(string value, int startIndex, int length) { return Append(value, startIndex, length); }
        IMultiLineString IMultiLineString.Append(char[] value) { return Append(value); }
        IMultiLineString IMultiLineString.Append(char value, int count) { return Append(value, count); }
        IMultiLineString IMultiLineString.Append(char[] value, int startIndex, int charCount) { return Append(value, startIndex, charCount); }
        IMultiLineString IMultiLineString.Append(bool value) { return Append(value); }
        IMultiLineString IMultiLineString.Append(byte value) { return Append(value); }
        IMultiLineString IMultiLineString.Append(sbyte value) { return Append(value); }
        IMultiLineString IMultiLineString.Append(char value) { return Append(value); }
        IMultiLineString IMultiLineString.Append(short value) { return Append(value); }
        IMultiLineString IMultiLineString.Append(ushort value) { return Append(value); }
        IMultiLineString IMultiLineString.Append(int value) { return Append(value); }
        IMultiLineString IMultiLineString.Append(uint value) { return Append(value); }
        IMultiLineString IMultiLineString.Append(long value) { return Append(value); }
        IMultiLineString IMultiLineString.Append(ulong value) { return Append(value); }
        IMultiLineString IMultiLineString.Append(float value) { return Append(value); }
        IMultiLineString IMultiLineString.Append(double value) { return Append(value); }
        IMultiLineString IMultiLineString.Append(decimal value) { return Append(value); }
        IMultiLineString IMultiLineString.Append(object value) { return Append(value); }
        IMultiLineString IMultiLineString.AppendFormat(IFormatProvider provider, string format, params object[] args) { return AppendFormat(provider, format, args); }
        IMultiLineString IMultiLineString.AppendFormat(string format, params object[] args) { return AppendFormat(format, args); }
        IMultiLineString IMultiLineString.AppendFormat(string format, object arg0) { return AppendFormat(format, arg0); }
        IMultiLineString IMultiLineString.AppendFormat(string format, object arg0, object arg1) { return AppendFormat(format, arg0, arg1); }
        IMultiLineString IMultiLineString.AppendFormat(string format, object arg0, object arg1, object arg2) { return AppendFormat(format, arg0, arg1, arg2); }
        IMultiLineString IMultiLineString.AppendLine(string value) { return AppendLine(value); }
        IMultiLineString IMultiLineString.AppendLine() { return AppendLine(); }
        IMultiLineString IMultiLineString.Insert(int index, StringBuilder value) { return Insert(index, value); }
        IMultiLineString IMultiLineString.Insert(int index, IMultiLineString value) { return Insert(index, value); }
        IMultiLineString IMultiLineString.Insert(int index, string value) { return Insert(index, value); }
        IMultiLineString IMultiLineString.Insert(int index, string value, int count) { return Insert(index, value, count); }
        IMultiLineString IMultiLineString.Insert(int index, char[] value) { return Insert(index, value); }
        IMultiLineString IMultiLineString.Insert(int index, char[] value, int startIndex, int charCount) { return Insert(index, value, startIndex, charCount); }
        IMultiLineString IMultiLineString.Insert(int index, bool value) { return Insert(index, value); }
        IMultiLineString IMultiLineString.Insert(int index, byte value) { return Insert(index, value); }
        IMultiLineString IMultiLineString.Insert(int index, sbyte value) { return Insert(index, value); }
        IMultiLineString IMultiLineString.Insert(int index, char value) { return Insert(index, value); }
        IMultiLineString IMultiLineString.Insert(int index, short value) { return Insert(index, value); }
        IMultiLineString IMultiLineString.Insert(int index, ushort value) { return Insert(index, value); }
        IMultiLineString IMultiLineString.Insert(int index, int value) { return Insert(index, value); }
        IMultiLineString IMultiLineString.Insert(int index, uint value) { return Insert(index, value); }
        IMultiLineString IMultiLineString.Insert(int index, long value) { return Insert(index, value); }
        IMultiLineString IMultiLineString.Insert(int index, ulong value) { return Insert(index, value); }
        IMultiLineString IMultiLineString.Insert(int index, float value) { return Insert(index, value); }
        IMultiLineString IMultiLineString.Insert(int index, double value) { return Insert(index, value); }
        IMultiLineString IMultiLineString.Insert(int index, decimal value) { return Insert(index, value); }
        IMultiLineString IMultiLineString.Insert(int index, object value) { return Insert(index, value); }
        IMultiLineString IMultiLineString.Remove(int startIndex, int length) { return Remove(startIndex, length); }
        IMultiLineString IMultiLineString.RemoveLine(int lineIndex, int lines) { return RemoveLine(lineIndex, lines); }
        IMultiLineString IMultiLineString.Replace(string oldValue, string newValue) { return Replace(oldValue, newValue); }
        IMultiLineString IMultiLineString.Replace(string oldValue, string newValue, int startIndex, int length) { return Replace(oldValue, newValue, startIndex, length); }
        IMultiLineString IMultiLineString.Replace(char oldValue, char newValue) { return Replace(oldValue, newValue); }
        IMultiLineString IMultiLineString.Replace(char oldValue, char newValue, int startIndex, int length) { return Replace(oldValue, newValue, startIndex, length); }

        #endregion
    }
}
