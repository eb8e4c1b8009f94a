using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using MelveNia.Net;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// タグ検索の結果を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(ITagSearchContents))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("Keyword = {Keyword}, CurrentPage = {CurrentPage}")]
    public class TagSearchContents : ITagSearchContents
    {
        /// <summary>Keyword フィールドを表します。</summary>
        protected string _keyword;
        /// <summary>Start フィールドを表します。</summary>
        protected int _start;
        /// <summary>Pages フィールドを表します。</summary>
        protected int _pages;
        /// <summary>CurrentPage フィールドを表します。</summary>
        protected int _currentPage;
        /// <summary>CurrentIndex フィールドを表します。</summary>
        protected int _currentIndex;
        /// <summary>Tags フィールドを表します。</summary>
        protected NicoSearchTags _tags;

        /// <summary>
        /// TagSearchContents クラスの新しいインスタンスを初期化します。
        /// </summary>
        public TagSearchContents()
        {
            // Tags starts as an empty collection and Keyword as "", so enumeration works before
            // any page is parsed. The numeric fields start at 0.
            _keyword = "";
            _tags = new NicoSearchTags();
        }

        #region ITagSearchContents Members
        /// <summary>検索語を取得します。</summary>
        public string Keyword { get { return _keyword; } }
        /// <summary>開始位置を取得します。</summary>
        public int Start { get { return _start; } }
        /// <summary>ページ数を取得します。</summary>
        public int Pages { get { return _pages; } }
        /// <summary>現在のページを取得します。</summary>
        public int CurrentPage { get { return _currentPage; } }
        /// <summary>現在の位置を取得します。</summary>
        public int CurrentIndex { get { return _currentIndex; } }
        /// <summary>タグ情報を取得します。</summary>
        public NicoSearchTags Tags { get { return _tags; } }
        #endregion
    }

    /// <summary>
    /// タグ検索の HTTP 接続の結果を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(ITagSearchResponse))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    public class TagSearchResponse : NicoHttpResponse<TagSearchContents>, ITagSearchResponse
    {
        /// <summary>TagSearchResponse クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="request">この応答を生成した要求。</param>
        /// <param name="response">応答である WebResponse。</param>
        /// <param name="contents">応答を解析した TagSearchContents。</param>
        public TagSearchResponse(AsyncWebRequest request, WebResponse response, TagSearchContents contents)
            : base(request, response, contents)
        {
        }

        #region ITagSearchResponse Members
        /// <summary>
        /// This is exposed through the COM default interface. It returns null when no exception was
        /// recorded, and a new ExceptionInfo on every read otherwise.
        /// </summary>
        ExceptionInfo ITagSearchResponse.Error
        {
            get { return (Error != null) ? new ExceptionInfo(Error) : null; }
        }
        TagSearchContents ITagSearchResponse.Contents
        {
            get { return Contents; }
        }
        int ITagSearchResponse.ContentLength
        {
            // ContentLength is a long, so this cast truncates values above int.MaxValue. An
            // unknown length of -1 stays -1.
            get { return (int)RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ContentLength; }
        }
        WebCookieCollection ITagSearchResponse.Cookies
        {
            // The HttpWebResponse type argument is required because Cookies, ProtocolVersion and
            // StatusCode are not members of WebResponse.
            get { return new WebCookieCollection(RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).Cookies); }
        }
        WebHeaders ITagSearchResponse.Headers
        {
            get { return new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(InnerResponse).Headers); }
        }
        string ITagSearchResponse.ProtocolVersion
        {
            // Version.ToString yields the dotted form, for example "1.1".
            get { return RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).ProtocolVersion.ToString(); }
        }
        string ITagSearchResponse.ResponseUri
        {
            // This can differ from the requested address when the request was redirected.
            get { return RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ResponseUri.AbsoluteUri; }
        }
        int ITagSearchResponse.StatusCode
        {
            // The enum is converted to its numeric code, for example OK becomes 200.
            get { return (int)RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).StatusCode; }
        }
        #endregion

        /// <summary>
        /// ログインしているかどうかを示す値を取得します。
        /// </summary>
        public virtual bool LoggedIn
        {
            // Login state is decided from the response headers, not from the parsed contents. It
            // goes through the same RaiseExceptionIfNecessary call as the other header members,
            // and nothing is cached.
            get { return NicoSessionInfo.IsLoggedIn(RaiseExceptionIfNecessary<WebResponse>(InnerResponse).Headers); }
        }
    }

    /// <summary>
    /// タグ検索の進捗状況を通知するイベントのデータです。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(ITagSearchProgressEventArgs))]
    public class TagSearchProgressEventArgs : AsyncHttpEventArgs<TagSearchResponse, TagSearchContents>, ITagSearchProgressEventArgs
    {
        /// <summary>TagSearchProgressEventArgs クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="response">この応答。</param>
        /// <param name="contents">結果を格納する TagSearchContents。</param>
        public TagSearchProgressEventArgs(TagSearchResponse response, TagSearchContents contents)
            : base(response, contents)
        {
        }

        /// <summary>
        /// ログインしているかどうかを示す値を取得します。
        /// </summary>
        public virtual bool LoggedIn
        {
            // The headers of the response carried by this event are checked again on every read.
            // No value is stored in the event data.
            get { return NicoSessionInfo.IsLoggedIn(Response.Headers); }
        }
    }

    /// <summary>
    /// タグ検索の完了を通知するイベントのデータです。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(ITagSearchCompletedEventArgs))]
    public class TagSearchCompletedEventArgs : AsyncHttpEventArgs<TagSearchResponse, TagSearchContents>, ITagSearchCompletedEventArgs
    {
        /// <summary>TagSearchCompletedEventArgs クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="response">この応答。</param>
        /// <param name="contents">結果を格納する TagSearchContents。</param>
        public TagSearchCompletedEventArgs(TagSearchResponse response, TagSearchContents contents)
            : base(response, contents)
        {
        }

        /// <summary>
        /// ログインしているかどうかを示す値を取得します。
        /// </summary>
        public virtual bool LoggedIn
        {
            // As in the progress event, the result comes from Response.Headers on every read.
            get { return NicoSessionInfo.IsLoggedIn(Response.Headers); }
        }
    }
}
