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
    /// WEB ページをファイルにダウンロードする要求を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IAsyncHttpRequest))]
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class HttpDownloadFileRequest : AsyncHttpRequest
    {
        /// <summary>
        /// Null until SetParam runs.
        /// </summary>
        private HttpDownloadFileContents _contents;
        private int _length;
        private HttpDownloadFileBeginEventHandler _begin;
        private HttpDownloadFileProgressEventHandler _progress;
        private HttpDownloadFileCompletedEventHandler _completed;

        /// <summary>内部使用。新しいインスタンスを初期化します。</summary>
        public HttpDownloadFileRequest(AsyncWebRequest.AsyncRequestInfo initializer, SessionInfo sessionInfo)
            : base(initializer, sessionInfo)
        {
        }

        /// <summary>
        /// 応答ヘッダを受け取り、ファイルへの書込みを始めるときに発生します。
        /// </summary>
        public event HttpDownloadFileBeginEventHandler DownloadFileBegin
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _begin += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _begin -= value; }
        }
        /// <summary>
        /// ダウンロード中に Interval ごとに発生します。
        /// </summary>
        public event HttpDownloadFileProgressEventHandler DownloadFileProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _progress += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _progress -= value; }
        }
        /// <summary>
        /// ダウンロードが完了したときに発生します。
        /// </summary>
        public event HttpDownloadFileCompletedEventHandler DownloadFileCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _completed += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _completed -= value; }
        }

        public override int TypeId
        {
            get { return (int)WebRequestType.DownloadFile; }
        }

        /// <summary>パラメータをセットします。</summary>
        internal void SetParam(string url, string referer, string param, string path, int start, int length)
        {
            _contents = new HttpDownloadFileContents(FormatAnalyzer, url, referer, param, path, start);
            _length = length;
        }

        protected override AsyncWebResponse CreateResponse()
        {
            return new HttpDownloadFileResponse(this, Response, _contents);
        }

        /// <summary>
        /// Requests the range, raises Begin once the headers are in (a handler may change FullPath),
        /// then writes the body into the file from position Resume, keeping what lies before it.
        /// </summary>
        protected override void RequestWorker()
        {
            RaiseExceptionIfCancelled();
            HttpGetResponse(_contents.TargetUrl, _contents.Referer, _contents.Param, _contents.Resume, _length);
            RaiseExceptionIfCancelled();
            _contents.Size = (Response.ContentLength < 0) ? -1 : _contents.Resume + Response.ContentLength;
            HttpDownloadFileBeginEventHandler begin = _begin;
            if (begin != null)
                EventInvoke(() => begin(this, new HttpDownloadFileBeginEventArgs(new HttpDownloadFileResponse(this, Response, _contents), _contents)));
            using (FileStream stream = new FileStream(_contents.FullPath, (_contents.Resume > 0) ? FileMode.OpenOrCreate : FileMode.Create, FileAccess.Write))
                GetResponseStream(stream, _contents.Resume, Response.ContentLength);
            RaiseExceptionIfCancelled();
        }

        protected override void OnAsyncProgress(AsyncWebRequest request, long download, long milliseconds)
        {
            if (request == this)
            {
                _contents.DownloadedSize = download;
                _contents.Milliseconds = milliseconds;
                HttpDownloadFileProgressEventHandler progress = _progress;
                if (progress != null)
                    EventInvoke(() => progress(this, new HttpDownloadFileProgressEventArgs(new HttpDownloadFileResponse(this, Response, _contents), _contents)));
            }
            else
            {
                base.OnAsyncProgress(request, download, milliseconds);
            }
        }

        /// <summary>
        /// Unregisters the task through the base first, then raises DownloadFileCompleted once.
        /// </summary>
        protected override void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
        {
            if (request == this)
            {
                CloseResponse();
                HttpDownloadFileCompletedEventArgs e = new HttpDownloadFileCompletedEventArgs(new HttpDownloadFileResponse(this, Response, _contents), _contents);
                base.OnAsyncCompleted(this, Response, e);
                HttpDownloadFileCompletedEventHandler handler = _completed;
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
