using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// HttpDownloadFile の結果を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IHttpDownloadFileResponse))]
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class HttpDownloadFileResponse : AsyncHttpResponse<HttpDownloadFileContents>, IHttpDownloadFileResponse
    {
        public HttpDownloadFileResponse(AsyncWebRequest request, WebResponse response, HttpDownloadFileContents contents)
            : base(request, response, contents)
        {
        }

        ExceptionInfo IHttpDownloadFileResponse.Error { get { return ((IAsyncHttpResponse)this).Error; } }
        int IHttpDownloadFileResponse.ContentLength { get { return ((IAsyncHttpResponse)this).ContentLength; } }
        WebCookieCollection IHttpDownloadFileResponse.Cookies { get { return ((IAsyncHttpResponse)this).Cookies; } }
        WebHeaders IHttpDownloadFileResponse.Headers { get { return ((IAsyncHttpResponse)this).Headers; } }
        string IHttpDownloadFileResponse.ProtocolVersion { get { return ((IAsyncHttpResponse)this).ProtocolVersion; } }
        string IHttpDownloadFileResponse.ResponseUri { get { return ((IAsyncHttpResponse)this).ResponseUri; } }
        int IHttpDownloadFileResponse.StatusCode { get { return ((IAsyncHttpResponse)this).StatusCode; } }
    }
}
