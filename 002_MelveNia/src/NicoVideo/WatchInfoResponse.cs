/*
 * Result of a watch-page download: it carries the parsed WatchInfoContents and maps the inner
 * response onto the COM interface IWatchInfoResponse. Every member that reads the inner response
 * first passes it through RaiseExceptionIfNecessary. The helper is typed as WebResponse for common
 * fields and as HttpWebResponse for cookies, protocol version and status. Each value is then
 * converted to an int, a string or a wrapper type.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using MelveNia.Net;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// 動画情報ページを非同期で取得した結果を表します。
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IWatchInfoResponse))]
    [ComVisible(true)]
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class WatchInfoResponse : NicoHttpResponse<WatchInfoContents>, IWatchInfoResponse
    {
        /// <summary>動画情報ページを非同期で取得した結果を表す、WatchInfoResponse クラスのインスタンスを初期化します。</summary>
        /// <param name="request">要求である、AsyncWebRequest.AsyncRequest を表します。</param>
        /// <param name="response">結果である、System.Net.WebResponse を表します。</param>
        /// <param name="contents">結果が格納されたメモリである、WatchInfoContents を表します。</param>
        public WatchInfoResponse(AsyncWebRequest request, WebResponse response, WatchInfoContents contents)
            : base(request, response, contents)
        {
        }

        #region IWatchInfoResponse Members
        /// <summary>
        /// 例外に関する情報を取得します。
        /// </summary>
        ExceptionInfo IWatchInfoResponse.Error
        {
            // Wraps the error in a new ExceptionInfo on each read; when there is no error the
            // result is null.
            get { return (Error != null) ? new ExceptionInfo(Error) : null; }
        }
        /// <summary>
        /// ダウンロードした結果のパラメータを取得します。
        /// </summary>
        WatchInfoContents IWatchInfoResponse.Contents
        {
            // Returns the same contents object that the request filled.
            get { return Contents; }
        }
        int IWatchInfoResponse.ContentLength
        {
            // The long length is cast to int, so -1 for an unknown length stays -1.
            get { return (int)this.RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ContentLength; }
        }
        WebCookieCollection IWatchInfoResponse.Cookies
        {
            // Wraps the HTTP cookie collection in a new WebCookieCollection on every read.
            get { return new WebCookieCollection(this.RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).Cookies); }
        }
        WebHeaders IWatchInfoResponse.Headers
        {
            get { return new WebHeaders(this.RaiseExceptionIfNecessary<WebResponse>(InnerResponse).Headers); }
        }
        string IWatchInfoResponse.ProtocolVersion
        {
            // Version.ToString gives text such as "1.1".
            get { return this.RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).ProtocolVersion.ToString(); }
        }
        string IWatchInfoResponse.ResponseUri
        {
            get
            {
                return this.RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ResponseUri.AbsoluteUri;
            }
        }
        int IWatchInfoResponse.StatusCode
        {
            // HttpStatusCode is cast to its number, so OK reads as 200.
            get { return (int)this.RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).StatusCode; }
        }
        #endregion

        /// <summary>
        /// ログインしているかどうかを示す値を取得します。
        /// </summary>
        public virtual bool LoggedIn
        {
            // Unlike LoggedIn on the event args, this reads the headers through the helper check
            // before NicoSessionInfo.IsLoggedIn decides.
            get { return NicoSessionInfo.IsLoggedIn(this.RaiseExceptionIfNecessary<WebResponse>(InnerResponse).Headers); }
        }
    }
}
