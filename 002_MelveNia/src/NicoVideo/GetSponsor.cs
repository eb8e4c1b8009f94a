using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using MelveNia.Net;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// スポンサー情報の取得の結果を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IGetSponsorContents))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("VideoId = {VideoId}")]
    public class GetSponsorContents : IGetSponsorContents
    {
        /// <summary>RawData フィールドを表します。</summary>
        protected string _rawData;
        /// <summary>VideoId フィールドを表します。</summary>
        protected string _videoId;
        /// <summary>RequestCount フィールドを表します。</summary>
        protected int _requestCount;
        /// <summary>ResponseCount フィールドを表します。</summary>
        protected int _responseCount;
        /// <summary>AvailableCount フィールドを表します。</summary>
        protected int _availableCount;
        /// <summary>Sponsors フィールドを表します。</summary>
        protected NicoSponsors _sponsors;

        /// <summary>
        /// GetSponsorContents クラスの新しいインスタンスを初期化します。
        /// </summary>
        public GetSponsorContents()
        {
            // Strings start empty, so a new instance reports "" rather than null until the fields
            // are filled in.
            _rawData = "";
            _videoId = "";
            // Sponsors starts as an empty collection, so a new instance never returns null from
            // the property.
            _sponsors = new NicoSponsors();
        }

        #region IGetSponsorContents Members
        /// <summary>取得した生のデータを取得します。</summary>
        public string RawData { get { return _rawData; } }
        /// <summary>動画 ID を取得します。</summary>
        public string VideoId { get { return _videoId; } }
        /// <summary>要求数を取得します。</summary>
        public int RequestCount { get { return _requestCount; } }
        /// <summary>応答数を取得します。</summary>
        public int ResponseCount { get { return _responseCount; } }
        /// <summary>有効な数を取得します。</summary>
        public int AvailableCount { get { return _availableCount; } }
        /// <summary>スポンサー情報を取得します。</summary>
        public NicoSponsors Sponsors { get { return _sponsors; } }
        #endregion
    }

    /// <summary>
    /// スポンサー情報の取得の HTTP 接続の結果を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IGetSponsorResponse))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    public class GetSponsorResponse : NicoHttpResponse<GetSponsorContents>, IGetSponsorResponse
    {
        /// <summary>GetSponsorResponse クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="request">この応答を生成した要求。</param>
        /// <param name="response">応答である WebResponse。</param>
        /// <param name="contents">応答を解析した GetSponsorContents。</param>
        public GetSponsorResponse(AsyncWebRequest request, WebResponse response, GetSponsorContents contents)
            : base(request, response, contents)
        {
        }

        #region IGetSponsorResponse Members
        ExceptionInfo IGetSponsorResponse.Error
        {
            // The exception is wrapped in ExceptionInfo for COM callers. The result is null when
            // there is no error, so check it before reading its members.
            get { return (Error != null) ? new ExceptionInfo(Error) : null; }
        }
        GetSponsorContents IGetSponsorResponse.Contents
        {
            get { return Contents; }
        }
        int IGetSponsorResponse.ContentLength
        {
            // WebResponse.ContentLength is -1 when the server sent no length. The long is cast to
            // int, so lengths beyond int range do not fit.
            get { return (int)RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ContentLength; }
        }
        WebCookieCollection IGetSponsorResponse.Cookies
        {
            // Cookies, ProtocolVersion and StatusCode exist only on HttpWebResponse, so those
            // members ask for that type. The others need only WebResponse.
            get { return new WebCookieCollection(RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).Cookies); }
        }
        WebHeaders IGetSponsorResponse.Headers
        {
            // A new WebHeaders wrapper is built on every read.
            get { return new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(InnerResponse).Headers); }
        }
        string IGetSponsorResponse.ProtocolVersion
        {
            get { return RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).ProtocolVersion.ToString(); }
        }
        string IGetSponsorResponse.ResponseUri
        {
            // ResponseUri is the address that actually answered, which can differ from the
            // requested URL after a redirect.
            get { return RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ResponseUri.AbsoluteUri; }
        }
        int IGetSponsorResponse.StatusCode
        {
            // The HttpStatusCode enum is cast to its numeric code, for example 200.
            get { return (int)RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).StatusCode; }
        }
        #endregion
    }

    /// <summary>
    /// スポンサー情報の取得の完了を通知するイベントのデータです。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IGetSponsorCompletedEventArgs))]
    public class GetSponsorCompletedEventArgs : AsyncHttpEventArgs<GetSponsorResponse, GetSponsorContents>, IGetSponsorCompletedEventArgs
    {
        /// <summary>GetSponsorCompletedEventArgs クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="response">この応答。</param>
        /// <param name="contents">結果を格納する GetSponsorContents。</param>
        public GetSponsorCompletedEventArgs(GetSponsorResponse response, GetSponsorContents contents)
            : base(response, contents)
        {
        }

        /// <summary>
        /// This is null when there is no error, like the response's Error. A new ExceptionInfo is
        /// created on every read.
        /// </summary>
        ExceptionInfo IGetSponsorCompletedEventArgs.Error
        {
            get { return (Error != null) ? new ExceptionInfo(Error) : null; }
        }
    }
}
