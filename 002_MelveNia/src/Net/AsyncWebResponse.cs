/*
 * Wraps a WebResponse together with the AsyncWebRequest that produced it as one COM-visible
 * object. Operation status (ids, cancellation, completion, error) is read live from the request on
 * each access. Response metadata is read from the wrapped WebResponse through
 * RaiseExceptionIfNecessary, which throws InvalidOperationException when no response is held.
 * Explicit IAsyncWebResponse members convert values to COM-friendly types: ExceptionInfo, int,
 * WebHeaders and a string URI.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Net;

namespace MelveNia.Net
{
    [DebuggerDisplay(@"ContentType = {ContentType}, ContentLength = {ContentLength}")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ComDefaultInterface(typeof(IAsyncWebResponse))]
    public class AsyncWebResponse : IAsyncWebResponse
    {
        #region Fields

        /// <summary>
        /// Source of all status members below; each delegates to it.
        /// </summary>
        private AsyncWebRequest _request;
        /// <summary>
        /// May be null, in which case every response member throws.
        /// </summary>
        private WebResponse _response;

        #endregion

        public AsyncWebResponse(AsyncWebRequest request, WebResponse response)
        {
            _request = request;
            _response = response;
        }

        protected AsyncWebRequest InnerRequest { get { return _request; } }
        protected internal WebResponse InnerResponse { get { return _response; } }

        #region IAsyncOperation<WebResponse> Members

        public int TypeId { get { return _request.TypeId; } }
        public int TaskId { get { return _request.TaskId; } }
        public bool Cancelled { get { return _request.Cancelled; } }
        public bool IsCompleted { get { return _request.IsCompleted; } }
        public Exception Error { get { return _request.Error; } }
        /// <summary>
        /// Yields null when the request has no error instead of wrapping a null exception.
        /// </summary>
        ExceptionInfo IAsyncWebResponse.Error { get { return Error == null ? null : new ExceptionInfo(Error); } }

        #endregion

        #region  IWebResponse Members

        public long ContentLength { get { return RaiseExceptionIfNecessary<WebResponse>(_response).ContentLength; } }
        /// <summary>
        /// The long length is narrowed to int for the COM interface.
        /// </summary>
        int IAsyncWebResponse.ContentLength { get { return (int)RaiseExceptionIfNecessary<WebResponse>(_response).ContentLength; } }
        public String ContentType { get { return RaiseExceptionIfNecessary<WebResponse>(_response).ContentType; } }
        public WebHeaderCollection Headers { get { return RaiseExceptionIfNecessary<WebResponse>(_response).Headers; } }
        /// <summary>
        /// A new WebHeaders wrapper is built on every read.
        /// </summary>
        WebHeaders IAsyncWebResponse.Headers { get { return new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(_response).Headers); } }
        public bool IsFromCache { get { return RaiseExceptionIfNecessary<WebResponse>(_response).IsFromCache; } }
        public bool IsMutuallyAuthenticated { get { return RaiseExceptionIfNecessary<WebResponse>(_response).IsMutuallyAuthenticated; } }
        public Uri ResponseUri { get { return RaiseExceptionIfNecessary<WebResponse>(_response).ResponseUri; } }
        /// <summary>
        /// AbsoluteUri returns the full URI as a string.
        /// </summary>
        String IAsyncWebResponse.ResponseUri { get { return RaiseExceptionIfNecessary<WebResponse>(_response).ResponseUri.AbsoluteUri; } }

        #endregion

        /// <summary>
        /// The only check is for null; a non-null value that is not a T comes back as null from the
        /// as cast.
        /// </summary>
        protected virtual T RaiseExceptionIfNecessary<T>(object value) where T : class
        {
            if (value == null)
                throw new InvalidOperationException();

            return value as T;
        }
    }
}
