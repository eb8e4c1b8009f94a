using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// 検索タグ情報 (NicoSearchTag) のコレクションです。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(INicoSearchTags))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("Count = {Count}")]
    public class NicoSearchTags : INicoSearchTags
    {
        /// <summary>
        /// 検索タグ情報の一覧です。
        /// </summary>
        protected List<NicoSearchTag> _items = new List<NicoSearchTag>();

        #region INicoSearchTags Members
        /// <summary>指定した位置にある検索タグ情報を取得します。</summary>
        public NicoSearchTag this[int index] { get { return _items[index]; } }
        /// <summary>検索タグ情報の数を取得します。</summary>
        public int Count { get { return _items.Count; } }
        /// <summary>
        /// 指定のタグ名を持つ検索タグ情報が含まれているかどうかを取得します。
        /// </summary>
        public bool ContainsKey(string videoId)
        {
            // videoId is compared with each tag's Name; a miss scans the whole list.
            return FindValue(videoId) != null;
        }
        /// <summary>
        /// タグ名に対応する検索タグ情報を取得します。ないときは null を返します。
        /// </summary>
        public NicoSearchTag FindValue(string videoId)
        {
            // Ordinal, case-sensitive match on Name; the first of any duplicates is returned, or
            // null when none match.
            return _items.Find(delegate(NicoSearchTag item) { return item.Name == videoId; });
        }
        /// <summary>検索タグ情報を列挙します。</summary>
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
        #endregion
    }

    /// <summary>
    /// 検索タグ情報を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(INicoSearchTag))]
    [DebuggerDisplay("Name = {Name}, UseFrequency = {UseFrequency}")]
    public class NicoSearchTag : INicoSearchTag
    {
        /// <summary>Name フィールドを表します。</summary>
        protected string _name;
        /// <summary>UseFrequency フィールドを表します。</summary>
        protected int _useFrequency;

        /// <summary>
        /// NicoSearchTag クラスの新しいインスタンスを初期化します。
        /// </summary>
        public NicoSearchTag()
        {
            // Name starts empty; UseFrequency stays 0 until a derived type sets the protected
            // fields.
            _name = "";
        }

        #region INicoSearchTag Members
        /// <summary>タグ名を取得します。</summary>
        public string Name { get { return _name; } }
        /// <summary>使用頻度を取得します。</summary>
        public int UseFrequency { get { return _useFrequency; } }
        #endregion
    }
}
