/*
 * Wraps a finished web request, its WebResponse and the parsed thumbnail HTML contents, and
 * exposes them to COM clients through explicitly implemented IThumbnailHtmlResponse members. Each
 * response-backed member passes InnerResponse to RaiseExceptionIfNecessary with the type it needs,
 * either WebResponse or HttpWebResponse. It then reads one value from the result and turns it into
 * a COM-friendly type such as int, string or a wrapper object.
 */
using System.Net;

namespace MelveNia.NicoVideo
{
    using Net;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IThumbnailHtmlResponse))]
    [System.Diagnostics.DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    [ComVisible(true)]
    public class ThumbnailHtmlResponse : NicoHttpResponse<ThumbnailHtmlContents>, IThumbnailHtmlResponse
    {
        /// <summary>
        /// Hands all three values to the base class; this class keeps no state of its own.
        /// </summary>
        public ThumbnailHtmlResponse(AsyncWebRequest request, WebResponse response, ThumbnailHtmlContents contents)
            : base(request, response, contents)
        {
        }

        /// <summary>
        /// エラー情報を取得します。
        /// </summary>
        ExceptionInfo IThumbnailHtmlResponse.Error
        {
            get
            {
                // Each read builds a new ExceptionInfo around Error, so callers get a separate
                // object every time; with no error recorded the result is null.
                if (this.Error != null)
                {
                    return new ExceptionInfo(this.Error);
                }
                return null;
            }
        }

        /// <summary>
        /// サムネイルhtml情報を取得します。
        /// </summary>
        ThumbnailHtmlContents IThumbnailHtmlResponse.Contents
        {
            get
            {
                return this.Contents;
            }
        }

        int IThumbnailHtmlResponse.ContentLength
        {
            get
            {
                // WebResponse.ContentLength is a long and is narrowed to int here; an unknown
                // length of -1 stays -1.
                return (int)RaiseExceptionIfNecessary<WebResponse>(this.InnerResponse).ContentLength;
            }
        }

        /// <summary>
        /// ニコニコ動画から返されたクッキーを取得します。
        /// </summary>
        WebCookieCollection IThumbnailHtmlResponse.Cookies
        {
            get
            {
                // Cookies exist only on HttpWebResponse, so this member asks for that type rather
                // than plain WebResponse.
                return new WebCookieCollection(RaiseExceptionIfNecessary<HttpWebResponse>(this.InnerResponse).Cookies);
            }
        }

        /// <summary>
        /// ニコニコ動画から返されたヘッダ情報を取得します。
        /// </summary>
        WebHeaders IThumbnailHtmlResponse.Headers
        {
            get
            {
                return new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(this.InnerResponse).Headers);
            }
        }

        string IThumbnailHtmlResponse.ProtocolVersion
        {
            get
            {
                // Version.ToString gives the major.minor form, for example 1.1.
                return RaiseExceptionIfNecessary<HttpWebResponse>(this.InnerResponse).ProtocolVersion.ToString();
            }
        }

        /// <summary>
        /// ニコニコ動画から返された最新のURIを取得します。
        /// </summary>
        string IThumbnailHtmlResponse.ResponseUri
        {
            get
            {
                return RaiseExceptionIfNecessary<WebResponse>(this.InnerResponse).ResponseUri.AbsoluteUri;
            }
        }

        /// <summary>
        /// ニコニコ動画から返されたハンドシェイク結果を取得します。
        /// </summary>
        int IThumbnailHtmlResponse.StatusCode
        {
            get
            {
                // The HttpStatusCode enum value is cast to its number, so OK becomes 200 and
                // NotFound becomes 404.
                return (int)RaiseExceptionIfNecessary<HttpWebResponse>(this.InnerResponse).StatusCode;
            }
        }

        public virtual bool LoggedIn
        {
            get
            {
                // Login state is judged only from the response headers, through
                // NicoSessionInfo.IsLoggedIn.
                return NicoSessionInfo.IsLoggedIn(RaiseExceptionIfNecessary<WebResponse>(this.InnerResponse).Headers);
            }
        }
    }
}
