/*
 * Wraps the web response of a comment request and exposes it to COM through explicit
 * IGetCommentResponse members. Most members pass InnerResponse through RaiseExceptionIfNecessary
 * and cast it to WebResponse or HttpWebResponse. They then turn the result into a COM-friendly
 * int, string or wrapper object.
 */
#region Using

using System.Net;
using MelveNia.Net;

#endregion

namespace MelveNia.NicoVideo
{
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(IGetCommentResponse))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Diagnostics.DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class GetCommentResponse : NicoHttpResponse<GetCommentContents>, IGetCommentResponse
    {
        public GetCommentResponse(MelveNia.Net.AsyncWebRequest request, WebResponse response, GetCommentContents contents) 
            : base(request, response, contents)
        {
        }

        /// <summary>
        /// A null Error stays null; otherwise the exception is wrapped in a new ExceptionInfo on
        /// each read.
        /// </summary>
        ExceptionInfo IGetCommentResponse.Error { get { return this.Error != null ? new ExceptionInfo(this.Error) : null; } }
        GetCommentContents IGetCommentResponse.Contents { get { return this.Contents; } }
        /// <summary>
        /// ContentLength is a long on WebResponse and is narrowed to int here.
        /// </summary>
        int IGetCommentResponse.ContentLength { get { return (int)this.RaiseExceptionIfNecessary<System.Net.WebResponse>(this.InnerResponse).ContentLength; } }
        WebCookieCollection IGetCommentResponse.Cookies { get { return new WebCookieCollection(this.RaiseExceptionIfNecessary<System.Net.HttpWebResponse>(this.InnerResponse).Cookies); } }
        WebHeaders IGetCommentResponse.Headers { get { return new WebHeaders(this.RaiseExceptionIfNecessary<System.Net.WebResponse>(this.InnerResponse).Headers); } }
        /// <summary>
        /// The Version becomes its string form, so HTTP/1.1 reads as "1.1".
        /// </summary>
        string IGetCommentResponse.ProtocolVersion { get { return this.RaiseExceptionIfNecessary<System.Net.HttpWebResponse>(this.InnerResponse).ProtocolVersion.ToString(); } }
        string IGetCommentResponse.ResponseUri { get { return this.RaiseExceptionIfNecessary<System.Net.WebResponse>(this.InnerResponse).ResponseUri.AbsoluteUri; } }
        /// <summary>
        /// The HttpStatusCode enum is returned as its numeric value, so OK gives 200.
        /// </summary>
        int IGetCommentResponse.StatusCode { get { return (int)this.RaiseExceptionIfNecessary<System.Net.HttpWebResponse>(this.InnerResponse).StatusCode; } }
    }
}
