using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// WEB ページを呼出し元のストリームにダウンロードする要求を表します。
    /// </summary>
    [ComVisible(false)]
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class HttpDownloadStreamRequest : AsyncHttpRequest
    {
        /// <summary>
        /// Null until SetParam runs.
        /// </summary>
        private HttpDownloadStreamContents _contents;
        private HttpDownloadStreamBeginEventHandler _begin;
        private HttpDownloadStreamProgressEventHandler _progress;
        private HttpDownloadStreamCompletedEventHandler _completed;

        /// <summary>内部使用。新しいインスタンスを初期化します。</summary>
        public HttpDownloadStreamRequest(AsyncWebRequest.AsyncRequestInfo initializer, SessionInfo sessionInfo)
            : base(initializer, sessionInfo)
        {
        }

        /// <summary>
        /// 応答ヘッダを受け取り、ストリームへの書込みを始めるときに発生します。
        /// </summary>
        public event HttpDownloadStreamBeginEventHandler DownloadStreamBegin
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _begin += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _begin -= value; }
        }
        /// <summary>
        /// ダウンロード中に Interval ごとに発生します。
        /// </summary>
        public event HttpDownloadStreamProgressEventHandler DownloadStreamProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _progress += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _progress -= value; }
        }
        /// <summary>
        /// ダウンロードが完了したときに発生します。
        /// </summary>
        public event HttpDownloadStreamCompletedEventHandler DownloadStreamCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _completed += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _completed -= value; }
        }

        public override int TypeId
        {
            get { return (int)WebRequestType.DownloadStream; }
        }

        /// <summary>パラメータをセットします。</summary>
        internal void SetParam(string url, string referer, string param, Stream stream, int start, int length)
        {
            _contents = new HttpDownloadStreamContents(url, referer, param, stream, start, length);
        }

        protected override AsyncWebResponse CreateResponse()
        {
            return new HttpDownloadStreamResponse(this, Response, _contents);
        }

        /// <summary>
        /// Requests the range, raises Begin once the headers are in, then copies the body into the
        /// stream from position Start.
        /// </summary>
        protected override void RequestWorker()
        {
            try
            {
                RaiseExceptionIfCancelled();
                HttpGetResponse(_contents.Url, _contents.Referer, _contents.Param, _contents.Start, _contents.Length);
                RaiseExceptionIfCancelled();
                _contents.Size = (Response.ContentLength < 0) ? -1 : _contents.Start + Response.ContentLength;
                HttpDownloadStreamBeginEventHandler begin = _begin;
                if (begin != null)
                    EventInvoke(() => begin(this, new HttpDownloadStreamBeginEventArgs(new HttpDownloadStreamResponse(this, Response, _contents), _contents)));
                GetResponseStream(_contents.Stream, _contents.Start, Response.ContentLength);
                RaiseExceptionIfCancelled();
            }
            catch (Exception exc)
            {
                throw new HttpDownloadStreamException(exc);
            }
        }

        protected override void OnAsyncProgress(AsyncWebRequest request, long download, long milliseconds)
        {
            if (request == this)
            {
                _contents.Download = download;
                _contents.Milliseconds = milliseconds;
                HttpDownloadStreamProgressEventHandler progress = _progress;
                if (progress != null)
                    EventInvoke(() => progress(this, new HttpDownloadStreamProgressEventArgs(new HttpDownloadStreamResponse(this, Response, _contents), _contents)));
            }
            else
            {
                base.OnAsyncProgress(request, download, milliseconds);
            }
        }

        /// <summary>
        /// Unregisters the task through the base first, then raises DownloadStreamCompleted once.
        /// </summary>
        protected override void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
        {
            if (request == this)
            {
                CloseResponse();
                HttpDownloadStreamCompletedEventArgs e = new HttpDownloadStreamCompletedEventArgs(new HttpDownloadStreamResponse(this, Response, _contents), _contents);
                base.OnAsyncCompleted(this, Response, e);
                HttpDownloadStreamCompletedEventHandler handler = _completed;
                _completed = null;
                if (handler != null)
                    EventInvoke(() => handler(this, e));
            }
            else
            {
                base.OnAsyncCompleted(request, response, args);
            }
        }
    }
}
