using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// HttpDownloadText の結果を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IHttpDownloadTextResponse))]
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class HttpDownloadTextResponse : AsyncHttpResponse<HttpDownloadTextContents>, IHttpDownloadTextResponse
    {
        /// <summary>
        /// All state lives in the base class; this type only fixes the contents type and the COM
        /// default interface.
        /// </summary>
        public HttpDownloadTextResponse(AsyncWebRequest request, WebResponse response, HttpDownloadTextContents contents)
            : base(request, response, contents)
        {
        }

        /// <summary>
        /// Each member forwards to the base class's IAsyncHttpResponse implementation, so both
        /// interfaces report the same values for one response.
        /// </summary>
        ExceptionInfo IHttpDownloadTextResponse.Error { get { return ((IAsyncHttpResponse)this).Error; } }
        int IHttpDownloadTextResponse.ContentLength { get { return ((IAsyncHttpResponse)this).ContentLength; } }
        WebCookieCollection IHttpDownloadTextResponse.Cookies { get { return ((IAsyncHttpResponse)this).Cookies; } }
        WebHeaders IHttpDownloadTextResponse.Headers { get { return ((IAsyncHttpResponse)this).Headers; } }
        string IHttpDownloadTextResponse.ProtocolVersion { get { return ((IAsyncHttpResponse)this).ProtocolVersion; } }
        string IHttpDownloadTextResponse.ResponseUri { get { return ((IAsyncHttpResponse)this).ResponseUri; } }
        int IHttpDownloadTextResponse.StatusCode { get { return ((IAsyncHttpResponse)this).StatusCode; } }
    }
}
