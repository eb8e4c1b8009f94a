using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// WEB ページを文字列としてダウンロードする要求を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IAsyncHttpRequest))]
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class HttpDownloadTextRequest : AsyncHttpRequest
    {
        /// <summary>
        /// Null until SetParam runs.
        /// </summary>
        private HttpDownloadTextContents _contents;
        private HttpDownloadTextCompletedEventHandler _completed;

        /// <summary>内部使用。新しいインスタンスを初期化します。</summary>
        public HttpDownloadTextRequest(AsyncWebRequest.AsyncRequestInfo initializer, SessionInfo sessionInfo)
            : base(initializer, sessionInfo)
        {
        }

        /// <summary>
        /// ダウンロードが完了したときに発生します。
        /// </summary>
        public event HttpDownloadTextCompletedEventHandler DownloadTextCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _completed += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _completed -= value; }
        }

        public override int TypeId
        {
            get { return (int)WebRequestType.DownloadText; }
        }

        /// <summary>パラメータをセットします。</summary>
        internal void SetParam(string url, string referer, string param)
        {
            _contents = new HttpDownloadTextContents(url, referer, param);
        }

        protected override AsyncWebResponse CreateResponse()
        {
            return new HttpDownloadTextResponse(this, Response, _contents);
        }

        protected override void RequestWorker()
        {
            RaiseExceptionIfCancelled();
            HttpGetResponse(_contents.Url, _contents.Referer, _contents.Param);
            RaiseExceptionIfCancelled();
            _contents.SetText(GetResponseText());
        }

        /// <summary>
        /// Unregisters the task through the base first, then raises DownloadTextCompleted once.
        /// </summary>
        protected override void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
        {
            if (request == this)
            {
                CloseResponse();
                HttpDownloadTextCompletedEventArgs e = new HttpDownloadTextCompletedEventArgs(new HttpDownloadTextResponse(this, Response, _contents), _contents);
                base.OnAsyncCompleted(this, Response, e);
                HttpDownloadTextCompletedEventHandler handler = _completed;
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
