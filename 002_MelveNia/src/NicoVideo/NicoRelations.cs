using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// オススメ動画情報 (NicoRelation) のコレクションです。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(INicoRelations))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("Count = {Count}")]
    public class NicoRelations : INicoRelations
    {
        /// <summary>
        /// オススメ動画情報の一覧です。
        /// </summary>
        protected List<NicoRelation> _items = new List<NicoRelation>();

        #region INicoRelations Members
        /// <summary>指定した位置にあるオススメ動画情報を取得します。</summary>
        public NicoRelation this[int index] { get { return _items[index]; } }
        /// <summary>オススメ動画情報の数を取得します。</summary>
        public int Count { get { return _items.Count; } }
        /// <summary>
        /// 指定の動画 ID を持つオススメ動画情報が含まれているかどうかを取得します。
        /// </summary>
        public bool ContainsKey(string videoId)
        {
            // Delegates to FindValue, so a miss scans every item.
            return FindValue(videoId) != null;
        }
        /// <summary>
        /// 動画 ID に対応するオススメ動画情報を取得します。ないときは null を返します。
        /// </summary>
        public NicoRelation FindValue(string videoId)
        {
            // Linear search with ordinal, case-sensitive comparison; the first match wins, and
            // null is returned when nothing matches.
            return _items.Find(delegate(NicoRelation item) { return item.VideoId == videoId; });
        }
        /// <summary>オススメ動画情報を列挙します。</summary>
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
        #endregion
    }

    /// <summary>
    /// オススメ動画情報を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(INicoRelation))]
    [DebuggerDisplay("VideoId = {VideoId}, Title = {Title}")]
    public class NicoRelation : INicoRelation
    {
        /// <summary>VideoId フィールドを表します。</summary>
        protected string _videoId;
        /// <summary>Url フィールドを表します。</summary>
        protected string _url;
        /// <summary>Thumbnail フィールドを表します。</summary>
        protected string _thumbnail;
        /// <summary>Title フィールドを表します。</summary>
        protected string _title;
        /// <summary>FirstRetrieve フィールドを表します。</summary>
        protected DateTime _firstRetrieve;
        /// <summary>Length フィールドを表します。</summary>
        protected TimeSpan _length;
        /// <summary>View フィールドを表します。</summary>
        protected int _view;
        /// <summary>Comment フィールドを表します。</summary>
        protected int _comment;
        /// <summary>Mylist フィールドを表します。</summary>
        protected int _mylist;

        /// <summary>
        /// NicoRelation クラスの新しいインスタンスを初期化します。
        /// </summary>
        public NicoRelation()
        {
            // Strings start empty, not null. The other fields keep their defaults until a derived
            // type sets them: FirstRetrieve is DateTime.MinValue, Length is TimeSpan.Zero, and
            // View, Comment and Mylist are 0, so unset values look like real zeros. This class has
            // no public setter or adder; the protected fields and _items are for derived types to
            // fill.
            _videoId = "";
            _url = "";
            _thumbnail = "";
            _title = "";
        }

        #region INicoRelation Members
        /// <summary>動画 ID を取得します。</summary>
        public string VideoId { get { return _videoId; } }
        /// <summary>視聴ページのアドレスを取得します。</summary>
        public string Url { get { return _url; } }
        /// <summary>サムネイル画像のアドレスを取得します。</summary>
        public string Thumbnail { get { return _thumbnail; } }
        /// <summary>タイトルを取得します。</summary>
        public string Title { get { return _title; } }
        /// <summary>投稿日時を取得します。</summary>
        public DateTime FirstRetrieve { get { return _firstRetrieve; } }
        /// <summary>再生時間を取得します。</summary>
        public TimeSpan Length { get { return _length; } }
        /// <summary>再生数を取得します。</summary>
        public int View { get { return _view; } }
        /// <summary>コメント数を取得します。</summary>
        public int Comment { get { return _comment; } }
        /// <summary>マイリスト数を取得します。</summary>
        public int Mylist { get { return _mylist; } }
        #endregion
    }
}
