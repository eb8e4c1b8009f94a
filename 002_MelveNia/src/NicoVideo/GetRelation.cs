using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using MelveNia.Net;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// 関連動画の取得の結果を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IGetRelationContents))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("VideoId = {VideoId}")]
    public class GetRelationContents : IGetRelationContents
    {
        /// <summary>RawData フィールドを表します。</summary>
        protected string _rawData;
        /// <summary>VideoId フィールドを表します。</summary>
        protected string _videoId;
        /// <summary>ThreadId フィールドを表します。</summary>
        protected string _threadId;
        /// <summary>Total フィールドを表します。</summary>
        protected int _total;
        /// <summary>Sort フィールドを表します。</summary>
        protected NicoRelationSort _sort;
        /// <summary>Order フィールドを表します。</summary>
        protected NicoRelationOrder _order;
        /// <summary>Page フィールドを表します。</summary>
        protected int _page;
        /// <summary>Relations フィールドを表します。</summary>
        protected NicoRelations _relations;

        /// <summary>
        /// GetRelationContents クラスの新しいインスタンスを初期化します。
        /// </summary>
        public GetRelationContents()
        {
            // Strings start as "" and Relations starts as an empty list, so an empty result never
            // exposes a null for these members.
            _rawData = "";
            _videoId = "";
            _threadId = "";
            _relations = new NicoRelations();
        }

        #region IGetRelationContents Members
        /// <summary>取得した生のデータを取得します。</summary>
        public string RawData { get { return _rawData; } }
        /// <summary>動画 ID を取得します。</summary>
        public string VideoId { get { return _videoId; } }
        /// <summary>スレッド ID を取得します。</summary>
        public string ThreadId { get { return _threadId; } }
        /// <summary>関連動画の総数を取得します。</summary>
        public int Total { get { return _total; } }
        /// <summary>並べ替えの基準を取得します。</summary>
        public NicoRelationSort Sort { get { return _sort; } }
        /// <summary>並べ替えの順序を取得します。</summary>
        public NicoRelationOrder Order { get { return _order; } }
        /// <summary>ページ番号を取得します。</summary>
        public int Page { get { return _page; } }
        /// <summary>関連動画の一覧を取得します。</summary>
        public NicoRelations Relations { get { return _relations; } }
        #endregion
    }

    /// <summary>
    /// 関連動画の取得の HTTP 接続の結果を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IGetRelationResponse))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    public class GetRelationResponse : NicoHttpResponse<GetRelationContents>, IGetRelationResponse
    {
        /// <summary>GetRelationResponse クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="request">この応答を生成した要求。</param>
        /// <param name="response">応答である WebResponse。</param>
        /// <param name="contents">応答を解析した GetRelationContents。</param>
        public GetRelationResponse(AsyncWebRequest request, WebResponse response, GetRelationContents contents)
            : base(request, response, contents)
        {
        }

        #region IGetRelationResponse Members
        /// <summary>
        /// Error is wrapped in ExceptionInfo for COM callers, and this returns null when there is
        /// no error.
        /// </summary>
        ExceptionInfo IGetRelationResponse.Error
        {
            get { return (Error != null) ? new ExceptionInfo(Error) : null; }
        }
        GetRelationContents IGetRelationResponse.Contents
        {
            get { return Contents; }
        }
        int IGetRelationResponse.ContentLength
        {
            // ContentLength is a long, and the cast keeps -1 for an unknown length. Lengths above
            // int.MaxValue do not fit the int result.
            get { return (int)RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ContentLength; }
        }
        WebCookieCollection IGetRelationResponse.Cookies
        {
            // Cookies exist only on HttpWebResponse, so the HttpWebResponse type argument is used
            // here.
            get { return new WebCookieCollection(RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).Cookies); }
        }
        WebHeaders IGetRelationResponse.Headers
        {
            get { return new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(InnerResponse).Headers); }
        }
        string IGetRelationResponse.ProtocolVersion
        {
            // Version.ToString gives a form such as "1.1".
            get { return RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).ProtocolVersion.ToString(); }
        }
        string IGetRelationResponse.ResponseUri
        {
            // AbsoluteUri returns the full URI as a string so that COM callers do not need a Uri
            // object.
            get { return RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ResponseUri.AbsoluteUri; }
        }
        int IGetRelationResponse.StatusCode
        {
            // The enum is exposed as its numeric code, for example 200 for OK.
            get { return (int)RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).StatusCode; }
        }
        #endregion

        /// <summary>
        /// ログインしているかどうかを示す値を取得します。
        /// </summary>
        public virtual bool LoggedIn
        {
            // The headers are read on every access, and the result is not cached.
            get { return NicoSessionInfo.IsLoggedIn(RaiseExceptionIfNecessary<WebResponse>(InnerResponse).Headers); }
        }
    }

    /// <summary>
    /// 関連動画の取得の完了を通知するイベントのデータです。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IGetRelationCompletedEventArgs))]
    public class GetRelationCompletedEventArgs : AsyncHttpEventArgs<GetRelationResponse, GetRelationContents>, IGetRelationCompletedEventArgs
    {
        /// <summary>GetRelationCompletedEventArgs クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="response">この応答。</param>
        /// <param name="contents">結果を格納する GetRelationContents。</param>
        public GetRelationCompletedEventArgs(GetRelationResponse response, GetRelationContents contents)
            : base(response, contents)
        {
        }

        /// <summary>
        /// ログインしているかどうかを示す値を取得します。
        /// </summary>
        public virtual bool LoggedIn
        {
            // This reads the headers through the event's Response rather than through
            // InnerResponse.
            get { return NicoSessionInfo.IsLoggedIn(Response.Headers); }
        }
    }
}
