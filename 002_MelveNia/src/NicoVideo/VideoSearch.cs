using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using MelveNia.Net;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// 動画検索の結果を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IVideoSearchContents))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("Keyword = {Keyword}, CurrentPage = {CurrentPage}")]
    public class VideoSearchContents : IVideoSearchContents
    {
        /// <summary>Keyword フィールドを表します。</summary>
        protected string _keyword;
        /// <summary>Target フィールドを表します。</summary>
        protected NicoVideoSearchTarget _target;
        /// <summary>Sort フィールドを表します。</summary>
        protected NicoVideoSearchSort _sort;
        /// <summary>Order フィールドを表します。</summary>
        protected NicoVideoSearchOrder _order;
        /// <summary>Start フィールドを表します。</summary>
        protected int _start;
        /// <summary>Pages フィールドを表します。</summary>
        protected int _pages;
        /// <summary>CurrentPage フィールドを表します。</summary>
        protected int _currentPage;
        /// <summary>CurrentIndex フィールドを表します。</summary>
        protected int _currentIndex;
        /// <summary>Thumbnails フィールドを表します。</summary>
        protected NicoThumbnails _thumbnails;

        /// <summary>
        /// VideoSearchContents クラスの新しいインスタンスを初期化します。
        /// </summary>
        public VideoSearchContents()
        {
            // Keyword starts as an empty string rather than null, and Thumbnails as an empty list,
            // so both can be read before any results are filled in.
            _keyword = "";
            _thumbnails = new NicoThumbnails();
        }

        #region IVideoSearchContents Members
        /// <summary>検索語を取得します。</summary>
        public string Keyword { get { return _keyword; } }
        /// <summary>検索対象を取得します。</summary>
        public NicoVideoSearchTarget Target { get { return _target; } }
        /// <summary>並べ替えの基準を取得します。</summary>
        public NicoVideoSearchSort Sort { get { return _sort; } }
        /// <summary>並べ替えの順序を取得します。</summary>
        public NicoVideoSearchOrder Order { get { return _order; } }
        /// <summary>開始位置を取得します。</summary>
        public int Start { get { return _start; } }
        /// <summary>ページ数を取得します。</summary>
        public int Pages { get { return _pages; } }
        /// <summary>現在のページを取得します。</summary>
        public int CurrentPage { get { return _currentPage; } }
        /// <summary>現在の位置を取得します。</summary>
        public int CurrentIndex { get { return _currentIndex; } }
        /// <summary>サムネイル情報の一覧を取得します。</summary>
        public NicoThumbnails Thumbnails { get { return _thumbnails; } }
        #endregion
    }

    /// <summary>
    /// 動画検索の HTTP 接続の結果を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IVideoSearchResponse))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    public class VideoSearchResponse : NicoHttpResponse<VideoSearchContents>, IVideoSearchResponse
    {
        /// <summary>VideoSearchResponse クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="request">この応答を生成した要求。</param>
        /// <param name="response">応答である WebResponse。</param>
        /// <param name="contents">応答を解析した VideoSearchContents。</param>
        public VideoSearchResponse(AsyncWebRequest request, WebResponse response, VideoSearchContents contents)
            : base(request, response, contents)
        {
        }

        #region IVideoSearchResponse Members
        ExceptionInfo IVideoSearchResponse.Error
        {
            // COM callers get the exception wrapped in ExceptionInfo. A new wrapper is made on
            // each read, and null means there was no error.
            get { return (Error != null) ? new ExceptionInfo(Error) : null; }
        }
        VideoSearchContents IVideoSearchResponse.Contents
        {
            get { return Contents; }
        }
        int IVideoSearchResponse.ContentLength
        {
            // WebResponse.ContentLength is a long. Its -1 (length not given) passes through the
            // cast to int unchanged.
            get { return (int)RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ContentLength; }
        }
        WebCookieCollection IVideoSearchResponse.Cookies
        {
            // Cookies, ProtocolVersion and StatusCode exist only on HttpWebResponse, so the inner
            // response is requested as that type for these members.
            get { return new WebCookieCollection(RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).Cookies); }
        }
        WebHeaders IVideoSearchResponse.Headers
        {
            get { return new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(InnerResponse).Headers); }
        }
        string IVideoSearchResponse.ProtocolVersion
        {
            // ProtocolVersion is a Version, so this yields text such as "1.1".
            get { return RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).ProtocolVersion.ToString(); }
        }
        string IVideoSearchResponse.ResponseUri
        {
            // ResponseUri is the address that finally answered, which differs from the requested
            // one after a redirect.
            get { return RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ResponseUri.AbsoluteUri; }
        }
        int IVideoSearchResponse.StatusCode
        {
            // The HttpStatusCode value is returned as its number, e.g. 200 for OK.
            get { return (int)RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).StatusCode; }
        }
        #endregion

        /// <summary>
        /// ログインしているかどうかを示す値を取得します。
        /// </summary>
        public virtual bool LoggedIn
        {
            // Login state is judged from the headers of the inner response.
            get { return NicoSessionInfo.IsLoggedIn(RaiseExceptionIfNecessary<WebResponse>(InnerResponse).Headers); }
        }
    }

    /// <summary>
    /// 動画検索の進捗状況を通知するイベントのデータです。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IVideoSearchProgressEventArgs))]
    public class VideoSearchProgressEventArgs : AsyncHttpEventArgs<VideoSearchResponse, VideoSearchContents>, IVideoSearchProgressEventArgs
    {
        /// <summary>VideoSearchProgressEventArgs クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="response">この応答。</param>
        /// <param name="contents">結果を格納する VideoSearchContents。</param>
        public VideoSearchProgressEventArgs(VideoSearchResponse response, VideoSearchContents contents)
            : base(response, contents)
        {
        }

        /// <summary>
        /// ログインしているかどうかを示す値を取得します。
        /// </summary>
        public virtual bool LoggedIn
        {
            // Same rule as VideoSearchResponse.LoggedIn: it is judged from the headers of the
            // response this event carries.
            get { return NicoSessionInfo.IsLoggedIn(Response.Headers); }
        }
    }

    /// <summary>
    /// 動画検索の完了を通知するイベントのデータです。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IVideoSearchCompletedEventArgs))]
    public class VideoSearchCompletedEventArgs : AsyncHttpEventArgs<VideoSearchResponse, VideoSearchContents>, IVideoSearchCompletedEventArgs
    {
        /// <summary>VideoSearchCompletedEventArgs クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="response">この応答。</param>
        /// <param name="contents">結果を格納する VideoSearchContents。</param>
        public VideoSearchCompletedEventArgs(VideoSearchResponse response, VideoSearchContents contents)
            : base(response, contents)
        {
        }

        /// <summary>
        /// ログインしているかどうかを示す値を取得します。
        /// </summary>
        public virtual bool LoggedIn
        {
            // Judged from the response headers, as in the progress event, so both events report
            // the same state for one response.
            get { return NicoSessionInfo.IsLoggedIn(Response.Headers); }
        }
    }
}
