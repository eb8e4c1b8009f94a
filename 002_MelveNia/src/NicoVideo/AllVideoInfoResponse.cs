/*
 * A typed HTTP response for an all-video-info request, adapted for COM through
 * IAllVideoInfoResponse. Each explicit interface member turns a .NET response detail into a
 * COM-friendly value: an int, a string, or a wrapper object. Every accessor that reads the
 * underlying response first passes InnerResponse through RaiseExceptionIfNecessary, typed to
 * either WebResponse or HttpWebResponse as the member needs.
 */
using System.Net;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using MelveNia.Net;

namespace MelveNia.NicoVideo
{

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    [ComDefaultInterface(typeof(IAllVideoInfoResponse))]
    public class AllVideoInfoResponse : NicoHttpResponse<AllVideoInfoContents>, IAllVideoInfoResponse
    {
        public AllVideoInfoResponse(AsyncWebRequest request, WebResponse response, AllVideoInfoContents contents)
            : base(request, response, contents)
        {
        }

        /// <summary>
        /// Returns null when there is no error; otherwise it wraps the exception in a new
        /// ExceptionInfo on every read, so COM clients get a plain object.
        /// </summary>
        ExceptionInfo IAllVideoInfoResponse.Error
        {
            get { return Error == null ? null : new ExceptionInfo(Error); }
        }

        AllVideoInfoContents IAllVideoInfoResponse.Contents
        {
            get
            {
                return Contents;
            }
        }

        int IAllVideoInfoResponse.ContentLength
        {
            get
            {
                // WebResponse.ContentLength is a long and is -1 when the length is unknown. The
                // cast narrows it to the int the interface declares.
                return (int)RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ContentLength;
            }
        }

        WebCookieCollection IAllVideoInfoResponse.Cookies
        {
            get
            {
                // Cookies exist only on HttpWebResponse, so the HTTP-specific type is requested
                // here.
                return new WebCookieCollection(RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).Cookies);
            }
        }

        WebHeaders IAllVideoInfoResponse.Headers
        {
            get
            {
                return new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(InnerResponse).Headers);
            }
        }

        string IAllVideoInfoResponse.ProtocolVersion
        {
            get
            {
                return RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).ProtocolVersion.ToString();
            }
        }

        string IAllVideoInfoResponse.ResponseUri
        {
            get
            {
                // Returns the absolute form of the final response URI, which can differ from the
                // requested one after a redirect.
                return RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ResponseUri.AbsoluteUri;
            }
        }

        int IAllVideoInfoResponse.StatusCode
        {
            get
            {
                // The enum value is the numeric HTTP status, for example 200 for OK.
                return (int)RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).StatusCode;
            }
        }


        /// <summary>
        /// ログイン状態を取得します。
        /// </summary>
        public virtual bool LoggedIn
        {
            get
            {
                // Login state comes from the response headers, the same check the completed event
                // args make.
                return NicoSessionInfo.IsLoggedIn(RaiseExceptionIfNecessary<WebResponse>(InnerResponse).Headers);
            }
        }
    }
}
