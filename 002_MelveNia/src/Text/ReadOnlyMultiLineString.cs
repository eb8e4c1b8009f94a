using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace MelveNia.Text
{
    /// <summary>
    /// MultiLineString の読み取り専用のラッパーです。元のインスタンスの変更はこのラッパーにも見えます。
    /// 変更するメンバーは NotSupportedException をスローします。
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IComMultiLineString))]
    public class ReadOnlyMultiLineString : IComMultiLineString, IEnumerable<string>
    {
        /// <summary>
        /// The wrapped instance is kept as given, not copied, and every read below goes straight to
        /// it.
        /// </summary>
        private readonly MultiLineString _list;

        /// <summary>ReadOnlyMultiLineString クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="list">ラップする MultiLineString。</param>
        public ReadOnlyMultiLineString(MultiLineString list)
        {
            _list = list;
        }

        public string this[int lineIndex]
        {
            get { return _list[lineIndex]; }
            set { throw ReadOnly(); }
        }

        public int Length
        {
            get { return _list.Length; }
            set { throw ReadOnly(); }
        }

        public int Lines
        {
            get { return _list.Lines; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        /// <summary>
        /// This returns the exception instead of throwing it, so each member can write throw
        /// ReadOnly() and the compiler accepts a non-void member with no return.
        /// </summary>
        private static NotSupportedException ReadOnly()
        {
            return new NotSupportedException("読み取り専用の文字列は変更できません。");
        }

        /// <summary>
        /// Every mutator throws before touching _list, so nothing that only holds this wrapper can
        /// change the text, not even by a call that would change nothing.
        /// </summary>
        public MultiLineString Append(string value) { throw ReadOnly(); }
        public MultiLineString AppendFormat(string format, params object[] args) { throw ReadOnly(); }
        public MultiLineString AppendLine(string value) { throw ReadOnly(); }
        public MultiLineString Insert(int index, string value, int count) { throw ReadOnly(); }
        public MultiLineString Remove(int startIndex, int length) { throw ReadOnly(); }
        public MultiLineString RemoveLine(int startIndex, int lines) { throw ReadOnly(); }
        public MultiLineString Replace(string oldValue, string newValue, int startIndex, int length) { throw ReadOnly(); }
        public void Clear() { throw ReadOnly(); }

        /// <summary>
        /// It is already read-only, so it returns itself instead of wrapping again.
        /// </summary>
        public ReadOnlyMultiLineString AsReadOnly() { return this; }
        public int GetLineLength(int lineIndex) { return _list.GetLineLength(lineIndex); }
        public int GetCharIndex(int lineIndex) { return _list.GetCharIndex(lineIndex); }
        public int GetLineIndex(int index) { return _list.GetLineIndex(index); }
        public int FindLineString(string value, int startLine) { return _list.FindLineString(value, startLine); }
        public char GetChar(int index) { return _list.GetChar(index); }
        /// <summary>
        /// The result comes from _list as it is and is not wrapped.
        /// </summary>
        public MultiLineString SubString(int startLine, int lines) { return _list.SubString(startLine, lines); }
        public void CopyTo(string[] array, int arrayIndex) { _list.CopyTo(array, arrayIndex); }
        public string[] ToArray(int lineIndex, int lines) { return _list.ToArray(lineIndex, lines); }
        public string ToString(int startIndex, int length) { return _list.ToString(startIndex, length); }
        public override string ToString() { return _list.ToString(); }

        public IEnumerator<string> GetEnumerator() { return _list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        /// <summary>
        /// Both non-generic enumerators go through the generic one, so all three yield the same
        /// lines.
        /// </summary>
        IEnumerator IComMultiLineString.GetEnumerator() { return GetEnumerator(); }
    }
}
