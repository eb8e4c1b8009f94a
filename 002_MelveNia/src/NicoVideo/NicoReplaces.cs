using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// 置換語 (NicoReplace) の一覧です。
    /// </summary>
    [ComVisible(true)]
    [DebuggerDisplay("Count = {Count}")]
    public class NicoReplaces : IEnumerable
    {
        /// <summary>
        /// 置換語の一覧です。
        /// </summary>
        protected List<NicoReplace> _items = new List<NicoReplace>();

        /// <summary>指定した位置にある置換語を取得します。</summary>
        [DispId(0)]
        public NicoReplace this[int index] { get { return _items[index]; } }
        /// <summary>置換語の数を取得します。</summary>
        public int Count { get { return _items.Count; } }
        /// <summary>置換語を列挙します。</summary>
        [DispId(-4)]
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }

    /// <summary>
    /// 置換語を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(INicoReplace))]
    [DebuggerDisplay("Search = {Search}, Replace = {Replace}")]
    public class NicoReplace : INicoReplace
    {
        /// <summary>Search フィールドを表します。</summary>
        protected string _search;
        /// <summary>Replace フィールドを表します。</summary>
        protected string _replace;

        /// <summary>
        /// NicoReplace クラスの新しいインスタンスを初期化します。
        /// </summary>
        public NicoReplace()
        {
            // Both start empty, so unset values read as "" rather than null, also over COM. This
            // class has no setter; the protected fields are filled by derived types. The indexer's
            // DispId(0) makes it the default member, and DispId(-4) lets COM callers enumerate
            // with For Each.
            _search = "";
            _replace = "";
        }

        #region INicoReplace Members
        /// <summary>置換前の文字列を取得します。</summary>
        public string Search { get { return _search; } }
        /// <summary>置換後の文字列を取得します。</summary>
        public string Replace { get { return _replace; } }
        #endregion
    }
}
