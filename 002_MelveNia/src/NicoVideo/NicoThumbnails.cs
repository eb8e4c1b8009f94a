using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// サムネイル情報 (NicoThumbnail) の一覧です。
    /// </summary>
    [ComVisible(true)]
    [DebuggerDisplay("Count = {Count}")]
    public class NicoThumbnails : IEnumerable
    {
        /// <summary>
        /// サムネイル情報の一覧です。
        /// </summary>
        protected List<NicoThumbnail> _items = new List<NicoThumbnail>();

        /// <summary>指定した位置にあるサムネイル情報を取得します。</summary>
        [DispId(0)]
        public NicoThumbnail this[int index] { get { return _items[index]; } }
        /// <summary>サムネイル情報の数を取得します。</summary>
        public int Count { get { return _items.Count; } }
        /// <summary>サムネイル情報を列挙します。</summary>
        [DispId(-4)]
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }

    /// <summary>
    /// サムネイル情報を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(INicoThumbnail))]
    [DebuggerDisplay("VideoId = {VideoId}, Title = {Title}")]
    public class NicoThumbnail : INicoThumbnail
    {
        /// <summary>RawData フィールドを表します。</summary>
        protected string _rawData;
        /// <summary>VideoId フィールドを表します。</summary>
        protected string _videoId;
        /// <summary>Title フィールドを表します。</summary>
        protected string _title;
        /// <summary>Description フィールドを表します。</summary>
        protected string _description;
        /// <summary>Length フィールドを表します。</summary>
        protected int _length;
        /// <summary>FirstRetrieve フィールドを表します。</summary>
        protected DateTime _firstRetrieve;
        /// <summary>LastResBody フィールドを表します。</summary>
        protected string _lastResBody;
        /// <summary>WatchUrl フィールドを表します。</summary>
        protected string _watchUrl;
        /// <summary>ThumbnailUrl フィールドを表します。</summary>
        protected string _thumbnailUrl;
        /// <summary>ViewCount フィールドを表します。</summary>
        protected int _viewCount;
        /// <summary>CommentCount フィールドを表します。</summary>
        protected int _commentCount;
        /// <summary>MylistCount フィールドを表します。</summary>
        protected int _mylistCount;
        /// <summary>Image フィールドを表します。</summary>
        protected object _image;
        /// <summary>Advertisement フィールドを表します。</summary>
        protected NicoAdvertisement _advertisement;

        /// <summary>
        /// NicoThumbnail クラスの新しいインスタンスを初期化します。
        /// </summary>
        public NicoThumbnail()
        {
            _rawData = "";
            _videoId = "";
            _title = "";
            _description = "";
            _lastResBody = "";
            _watchUrl = "";
            _thumbnailUrl = "";
        }

        #region INicoThumbnail Members
        /// <summary>取得した生のデータを取得します。</summary>
        public string RawData { get { return _rawData; } }
        /// <summary>動画 ID を取得します。</summary>
        public string VideoId { get { return _videoId; } }
        /// <summary>タイトルを取得します。</summary>
        public string Title { get { return _title; } }
        /// <summary>説明文を取得します。</summary>
        public string Description { get { return _description; } }
        /// <summary>再生時間を取得します。</summary>
        public int Length { get { return _length; } }
        /// <summary>投稿日時を取得します。</summary>
        public DateTime FirstRetrieve { get { return _firstRetrieve; } }
        /// <summary>最新のコメントを取得します。</summary>
        public string LastResBody { get { return _lastResBody; } }
        /// <summary>視聴ページのアドレスを取得します。</summary>
        public string WatchUrl { get { return _watchUrl; } }
        /// <summary>サムネイル画像のアドレスを取得します。</summary>
        public string ThumbnailUrl { get { return _thumbnailUrl; } }
        /// <summary>再生数を取得します。</summary>
        public int ViewCount { get { return _viewCount; } }
        /// <summary>コメント数を取得します。</summary>
        public int CommentCount { get { return _commentCount; } }
        /// <summary>マイリスト数を取得します。</summary>
        public int MylistCount { get { return _mylistCount; } }
        /// <summary>サムネイル画像を取得します。</summary>
        public object Image { get { return _image; } }
        /// <summary>広告情報を取得します。</summary>
        public NicoAdvertisement Advertisement { get { return _advertisement; } }
        #endregion
    }
}
