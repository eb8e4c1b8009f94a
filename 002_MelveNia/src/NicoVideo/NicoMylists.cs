using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// マイリスト情報 (NicoMylist) のコレクションです。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(INicoMylists))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("Count = {Count}")]
    public class NicoMylists : INicoMylists
    {
        /// <summary>
        /// マイリスト情報の一覧です。
        /// </summary>
        protected List<NicoMylist> _items = new List<NicoMylist>();

        /// <summary>
        /// マイリスト情報を追加します。
        /// </summary>
        public void Add(NicoMylist mylist)
        {
            // Duplicate IDs are not checked here; FindValue then returns the earliest one added.
            _items.Add(mylist);
        }

        #region INicoMylists Members
        /// <summary>指定した位置にあるマイリスト情報を取得します。</summary>
        public NicoMylist this[int index] { get { return _items[index]; } }
        /// <summary>マイリスト数を取得します。</summary>
        public int Count { get { return _items.Count; } }
        /// <summary>
        /// 指定のマイリスト ID がマイリスト情報に含まれているかどうかを取得します。
        /// </summary>
        public bool ContainsKey(string mylistId)
        {
            // Goes through FindValue, so a miss scans every item.
            return FindValue(mylistId) != null;
        }
        /// <summary>
        /// マイリスト ID に対応するマイリスト情報を取得します。ないときは null を返します。
        /// </summary>
        public NicoMylist FindValue(string mylistId)
        {
            // Linear search with ordinal, case-sensitive equality; returns the first match, or
            // null.
            return _items.Find(delegate(NicoMylist mylist) { return mylist.MylistId == mylistId; });
        }
        /// <summary>マイリスト情報を列挙します。</summary>
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
        #endregion
    }

    /// <summary>
    /// マイリスト情報を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(INicoMylist))]
    [DebuggerDisplay("MylistId = {MylistId}, MylistName = {MylistName}")]
    public class NicoMylist : INicoMylist
    {
        /// <summary>MylistId フィールドを表します。</summary>
        protected string _mylistId;
        /// <summary>MylistName フィールドを表します。</summary>
        protected string _mylistName;

        /// <summary>
        /// マイリスト名と ID を指定して、NicoMylist クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="name">マイリスト名。</param>
        /// <param name="id">マイリスト ID。</param>
        public NicoMylist(string name, string id)
        {
            // Arguments come name first, then id; both are stored as given, with no null check.
            _mylistName = name;
            _mylistId = id;
        }

        /// <summary>マイリスト ID を取得します。</summary>
        public string MylistId { get { return _mylistId; } }
        /// <summary>マイリスト名を取得します。</summary>
        public string MylistName { get { return _mylistName; } }
    }
}
