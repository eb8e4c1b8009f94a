using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using MelveNia.Net;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// サムネイル情報の取得の結果を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IThumbnailInfoContents))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("VideoId = {VideoId}")]
    public class ThumbnailInfoContents : IThumbnailInfoContents
    {
        /// <summary>RawData フィールドを表します。</summary>
        protected string _rawData;
        /// <summary>ErrorCode フィールドを表します。</summary>
        protected string _errorCode;
        /// <summary>ErrorDescription フィールドを表します。</summary>
        protected string _errorDescription;
        /// <summary>Deleted フィールドを表します。</summary>
        protected NicoDeletedStatus _deleted;
        /// <summary>VideoId フィールドを表します。</summary>
        protected string _videoId;
        /// <summary>ThreadId フィールドを表します。</summary>
        protected string _threadId;
        /// <summary>Title フィールドを表します。</summary>
        protected string _title;
        /// <summary>Description フィールドを表します。</summary>
        protected string _description;
        /// <summary>Type フィールドを表します。</summary>
        protected string _type;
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
        /// <summary>Tags フィールドを表します。</summary>
        protected NicoTags _tags;
        /// <summary>Embeddable フィールドを表します。</summary>
        protected bool _embeddable;

        /// <summary>
        /// ThumbnailInfoContents クラスの新しいインスタンスを初期化します。
        /// </summary>
        public ThumbnailInfoContents()
        {
            // All string fields start as "" so they are never null before parsing. Deleted holds
            // the enum value 0, Embeddable is false, the counters and Length are 0, and
            // FirstRetrieve is DateTime.MinValue until the response fills them.
            _rawData = "";
            _errorCode = "";
            _errorDescription = "";
            _videoId = "";
            _threadId = "";
            _title = "";
            _description = "";
            _type = "";
            _lastResBody = "";
            _watchUrl = "";
            _thumbnailUrl = "";
            // Tags is created empty here, so enumerating it never meets null even when parsing
            // stops early.
            _tags = new NicoTags();
        }

        #region IThumbnailInfoContents Members
        /// <summary>取得した生のデータを取得します。</summary>
        public string RawData { get { return _rawData; } }
        /// <summary>エラーコードを取得します。</summary>
        public string ErrorCode { get { return _errorCode; } }
        /// <summary>エラーの説明を取得します。</summary>
        public string ErrorDescription { get { return _errorDescription; } }
        /// <summary>動画の削除状態を取得します。</summary>
        public NicoDeletedStatus Deleted { get { return _deleted; } }
        /// <summary>動画 ID を取得します。</summary>
        public string VideoId { get { return _videoId; } }
        /// <summary>スレッド ID を取得します。</summary>
        public string ThreadId { get { return _threadId; } }
        /// <summary>タイトルを取得します。</summary>
        public string Title { get { return _title; } }
        /// <summary>説明文を取得します。</summary>
        public string Description { get { return _description; } }
        /// <summary>動画の形式を取得します。</summary>
        public string Type { get { return _type; } }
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
        /// <summary>タグ情報を取得します。</summary>
        public NicoTags Tags { get { return _tags; } }
        /// <summary>外部に埋め込めるかどうかを取得します。</summary>
        public bool Embeddable { get { return _embeddable; } }
        #endregion
    }

    /// <summary>
    /// サムネイル情報の取得の HTTP 接続の結果を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IThumbnailInfoResponse))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    public class ThumbnailInfoResponse : NicoHttpResponse<ThumbnailInfoContents>, IThumbnailInfoResponse
    {
        /// <summary>ThumbnailInfoResponse クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="request">この応答を生成した要求。</param>
        /// <param name="response">応答である WebResponse。</param>
        /// <param name="contents">応答を解析した ThumbnailInfoContents。</param>
        public ThumbnailInfoResponse(AsyncWebRequest request, WebResponse response, ThumbnailInfoContents contents)
            : base(request, response, contents)
        {
        }

        #region IThumbnailInfoResponse Members
        /// <summary>
        /// This is exposed through the COM default interface. It returns null when no exception was
        /// recorded, and a fresh ExceptionInfo on every read otherwise.
        /// </summary>
        ExceptionInfo IThumbnailInfoResponse.Error
        {
            get { return (Error != null) ? new ExceptionInfo(Error) : null; }
        }
        ThumbnailInfoContents IThumbnailInfoResponse.Contents
        {
            get { return Contents; }
        }
        int IThumbnailInfoResponse.ContentLength
        {
            // The long ContentLength is narrowed to int, so lengths above int.MaxValue are
            // truncated. An unknown length of -1 passes through as -1.
            get { return (int)RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ContentLength; }
        }
        WebCookieCollection IThumbnailInfoResponse.Cookies
        {
            // The HttpWebResponse type argument is needed for Cookies, ProtocolVersion and
            // StatusCode, which WebResponse does not have.
            get { return new WebCookieCollection(RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).Cookies); }
        }
        WebHeaders IThumbnailInfoResponse.Headers
        {
            // A new WebHeaders wrapper is created on every read.
            get { return new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(InnerResponse).Headers); }
        }
        string IThumbnailInfoResponse.ProtocolVersion
        {
            // The dotted version string, for example "1.1".
            get { return RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).ProtocolVersion.ToString(); }
        }
        string IThumbnailInfoResponse.ResponseUri
        {
            // This is the address that answered, which can differ from the requested one after a
            // redirect.
            get { return RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ResponseUri.AbsoluteUri; }
        }
        int IThumbnailInfoResponse.StatusCode
        {
            // The HttpStatusCode value as a number, for example NotFound becomes 404.
            get { return (int)RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).StatusCode; }
        }
        #endregion

        /// <summary>
        /// ログインしているかどうかを示す値を取得します。
        /// </summary>
        public virtual bool LoggedIn
        {
            // Login state comes from the response headers, not from the parsed XML contents, and
            // it is re-evaluated on every read.
            get { return NicoSessionInfo.IsLoggedIn(RaiseExceptionIfNecessary<WebResponse>(InnerResponse).Headers); }
        }
    }

    /// <summary>
    /// サムネイル情報の取得の完了を通知するイベントのデータです。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IThumbnailInfoCompletedEventArgs))]
    public class ThumbnailInfoCompletedEventArgs : AsyncHttpEventArgs<ThumbnailInfoResponse, ThumbnailInfoContents>, IThumbnailInfoCompletedEventArgs
    {
        /// <summary>ThumbnailInfoCompletedEventArgs クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="response">この応答。</param>
        /// <param name="contents">結果を格納する ThumbnailInfoContents。</param>
        public ThumbnailInfoCompletedEventArgs(ThumbnailInfoResponse response, ThumbnailInfoContents contents)
            : base(response, contents)
        {
        }

        /// <summary>
        /// ログインしているかどうかを示す値を取得します。
        /// </summary>
        public virtual bool LoggedIn
        {
            // The headers of the carried response are checked on every read, and nothing is cached
            // in the event data.
            get { return NicoSessionInfo.IsLoggedIn(Response.Headers); }
        }
    }
}
