using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// 動画のタグ情報を言語ごとに保持するコレクションです。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(INicoTags))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("Count = {Count}")]
    public class NicoTags : INicoTags
    {
        /// <summary>
        /// LocaleCode の値を添字とする、言語ごとのタグ一覧です。
        /// </summary>
        protected NicoTagList[] _lists;

        /// <summary>
        /// 空の NicoTags クラスの新しいインスタンスを初期化します。
        /// </summary>
        public NicoTags()
        {
            // One list per LocaleCode value, in array order. The indexer casts the locale to int,
            // so only values 0 to 3 are valid.
            _lists = new NicoTagList[] { new NicoTagList(), new NicoTagList(), new NicoTagList(), new NicoTagList() };
        }

        /// <summary>
        /// 指定された言語のタグ一覧にタグを追加します。
        /// </summary>
        /// <param name="locale">タグが投稿された言語。</param>
        /// <param name="name">タグ名。</param>
        /// <param name="locked">タグがロックされているかどうか。</param>
        public void Add(LocaleCode locale, string name, bool locked)
        {
            // No duplicate check: adding the same name twice to one locale gives two tags.
            this[locale].Add(new NicoTag(name, locked));
        }

        #region INicoTags Members
        /// <summary>
        /// 指定された言語のタグ一覧を取得します。
        /// </summary>
        public NicoTagList this[LocaleCode locale]
        {
            // A LocaleCode outside 0 to 3 throws IndexOutOfRangeException.
            get { return _lists[(int)locale]; }
        }
        /// <summary>日本語で投稿されたタグ一覧を取得します。</summary>
        public NicoTagList Japan { get { return this[LocaleCode.Japan]; } }
        /// <summary>繁体字中国語で投稿されたタグ一覧を取得します。</summary>
        public NicoTagList Taiwan { get { return this[LocaleCode.Taiwan]; } }
        /// <summary>スペイン語で投稿されたタグ一覧を取得します。</summary>
        public NicoTagList Spanien { get { return this[LocaleCode.Spanien]; } }
        /// <summary>ドイツ語 (LocaleCode.Germany) で投稿されたタグ一覧を取得します。</summary>
        public NicoTagList Deutschland { get { return this[LocaleCode.Germany]; } }
        /// <summary>
        /// すべての言語を合わせたタグ数を取得します。
        /// </summary>
        public int Count
        {
            get
            {
                int count = 0;
                // Sums the tags in all four lists, not the number of lists; 2 Japan and 3 Taiwan
                // tags give 5.
                foreach (NicoTagList list in _lists)
                    count += list.Count;
                return count;
            }
        }
        /// <summary>
        /// すべての言語のタグ (NicoTag) を言語順に列挙します。
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            // A lazy iterator yields tags in LocaleCode numeric order, then in insertion order;
            // adding a tag during enumeration throws InvalidOperationException from the List
            // enumerator.
            foreach (NicoTagList list in _lists)
                foreach (NicoTag tag in list)
                    yield return tag;
        }
        #endregion
    }

    /// <summary>
    /// 一つの言語で投稿されたタグ (NicoTag) の一覧です。
    /// </summary>
    [ComVisible(true)]
    [DebuggerDisplay("Count = {Count}")]
    public class NicoTagList : IEnumerable
    {
        /// <summary>
        /// タグの一覧です。
        /// </summary>
        protected List<NicoTag> _items = new List<NicoTag>();

        /// <summary>
        /// タグを追加します。
        /// </summary>
        internal void Add(NicoTag tag)
        {
            // Internal, so outside and COM callers can only read tags; adding goes through
            // NicoTags.Add or this assembly.
            _items.Add(tag);
        }

        /// <summary>指定した位置にあるタグを取得します。</summary>
        [DispId(0)]
        public NicoTag this[int index] { get { return _items[index]; } }
        /// <summary>タグ数を取得します。</summary>
        public int Count { get { return _items.Count; } }
        /// <summary>タグを列挙します。</summary>
        [DispId(-4)]
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }

    /// <summary>
    /// タグ情報を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(INicoTag))]
    [DebuggerDisplay("Name = {Name}, Locked = {Locked}")]
    public class NicoTag : INicoTag
    {
        /// <summary>Name フィールドを表します。</summary>
        protected string _name;
        /// <summary>Locked フィールドを表します。</summary>
        protected bool _locked;

        /// <summary>
        /// タグ名とロックを指定して、NicoTag クラスの新しいインスタンスを初期化します。
        /// </summary>
        public NicoTag(string name, bool locked)
        {
            // Name is stored as given, without trimming or a null check.
            _name = name;
            _locked = locked;
        }

        /// <summary>タグ名を取得します。</summary>
        public string Name { get { return _name; } }
        /// <summary>タグのロックを取得します。</summary>
        public bool Locked { get { return _locked; } }
    }
}
