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
    /// FTP サーバーのファイルをローカルファイルに非同期でダウンロードする機能を提供します。
    /// </summary>
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IAsyncFtpRequest))]
    public class FtpDownloadFileRequest : AsyncFtpRequest
    {
        /// <summary>
        /// This one object is shared by every response and event args this request builds, so all
        /// of them see later progress updates.
        /// </summary>
        private FtpDownloadFileContents _contents;
        /// <summary>
        /// 読み取る長さです。0 以下のときはファイルの終わりまで読み取ります。
        /// </summary>
        private long _length;
        private FtpDownloadFileBeginEventHandler _begin;
        private FtpDownloadFileProgressEventHandler _progress;
        private FtpDownloadFileCompletedEventHandler _completed;

        /// <summary>内部使用。新しいインスタンスを初期化します。</summary>
        /// <param name="initializer">非同期通信で使用する情報です。</param>
        /// <param name="sessionInfo">セッション情報です。</param>
        public FtpDownloadFileRequest(AsyncWebRequest.AsyncRequestInfo initializer, SessionInfo sessionInfo)
            : base(initializer, sessionInfo)
        {
        }

        /// <summary>
        /// サーバーが応答し、ダウンロードを始めるときに発生します。
        /// </summary>
        public event FtpDownloadFileBeginEventHandler FtpDownloadFileBegin
        {
            // Synchronized locks on this instance, so concurrent add and remove calls on the same
            // request run one at a time.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _begin += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _begin -= value; }
        }

        /// <summary>
        /// ダウンロードの途中で定期的に発生します。
        /// </summary>
        public event FtpDownloadFileProgressEventHandler FtpDownloadFileProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _progress += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _progress -= value; }
        }

        /// <summary>
        /// ダウンロードが完了したときに発生します。
        /// </summary>
        public event FtpDownloadFileCompletedEventHandler FtpDownloadFileCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _completed += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _completed -= value; }
        }

        public override int TypeId
        {
            get { return (int)WebRequestType.FtpDownload; }
        }

        /// <summary>パラメータをセットします。</summary>
        /// <param name="localPath">保存先のローカルファイルのパス。</param>
        /// <param name="remotePath">サーバー上のファイルのパス。</param>
        /// <param name="useBinary">バイナリ モードで転送するかどうか。</param>
        /// <param name="start">読み取りを始める位置。0 より大きいときはローカルファイルのこの位置から続けて書き込みます。</param>
        /// <param name="length">読み取る長さ。0 以下のときはファイルの終わりまでです。</param>
        internal void SetParam(string localPath, string remotePath, bool useBinary, long start, long length)
        {
            // This must be called before the request runs, because RequestWorker and the response
            // builders read _contents with no null check.
            _contents = new FtpDownloadFileContents(localPath, remotePath, useBinary, start);
            _length = length;
        }

        protected override AsyncWebResponse CreateResponse()
        {
            return new FtpDownloadFileResponse(this, this.Response, _contents);
        }

        protected override void RequestWorker()
        {
            try
            {
                this.RaiseExceptionIfCancelled();
                FtpWebRequest req = this.FtpGetRequest(_contents.RemotePath, WebRequestMethods.Ftp.DownloadFile, _contents.UseBinary);
                // ContentOffset makes FtpWebRequest ask the server to start sending from Resume
                // bytes instead of the beginning.
                req.ContentOffset = _contents.Resume;
                this.FtpGetResponse(req);
                // From here the reply length may be known. For example, Resume 1,000 with a reply
                // length of 4,000 gives Size 5,000.
                this.RaiseExceptionIfCancelled();
                // The size is known only when the server tells the length in its reply.
                if (0 <= this.Response.ContentLength)
                    _contents.Size = _contents.Resume + this.Response.ContentLength;
                // The delegate is copied to a local so that a remove on another thread between the
                // null check and the call cannot leave it null.
                FtpDownloadFileBeginEventHandler begin = _begin;
                if (begin != null)
                {
                    FtpDownloadFileBeginEventArgs e = new FtpDownloadFileBeginEventArgs(new FtpDownloadFileResponse(this, this.Response, _contents), _contents);
                    this.EventInvoke(() => begin(this, e));
                }
                // When resuming, OpenOrCreate keeps the bytes already on disk. Otherwise Create
                // truncates any existing file. Begin handlers have already run before the file is
                // opened.
                using (Stream input = this.Response.GetResponseStream())
                using (FileStream output = new FileStream(_contents.LocalPath, (0 < _contents.Resume) ? FileMode.OpenOrCreate : FileMode.Create, FileAccess.Write))
                {
                    // Resume is passed as the starting position, and OnAsyncProgress stores the
                    // reported count unchanged as Download, which is defined to include Resume. A
                    // length of 0 or less becomes -1, meaning read to the end.
                    this.CopyStreamData(input, output, _contents.Resume, (0 < _length) ? _length : -1);
                }
            }
            catch (Exception exc)
            {
                // Every failure here, including cancellation raised by RaiseExceptionIfCancelled,
                // reaches callers wrapped in FtpDownloadFileException.
                throw new FtpDownloadFileException(exc);
            }
        }

        protected override void OnAsyncProgress(AsyncWebRequest request, long download, long milliseconds)
        {
            _contents.Download = download;
            _contents.Milliseconds = milliseconds;
            FtpDownloadFileProgressEventHandler progress = _progress;
            if (progress != null)
            {
                FtpDownloadFileProgressEventArgs e = new FtpDownloadFileProgressEventArgs(new FtpDownloadFileResponse(this, this.Response, _contents), _contents);
                this.EventInvoke(() => progress(this, e));
            }
            base.OnAsyncProgress(request, download, milliseconds);
        }

        protected override void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
        {
            // The response is closed and the completed args are built under SyncTask before
            // handlers run. All handler fields are then cleared, so no later event reaches
            // subscribers and this request stops referencing them.
            lock (this.SyncTask)
            {
                this.CloseResponse();
                FtpDownloadFileCompletedEventArgs e = new FtpDownloadFileCompletedEventArgs(new FtpDownloadFileResponse(this, this.Response, _contents), _contents);
                base.OnAsyncCompleted(this, this.Response, e);
                FtpDownloadFileCompletedEventHandler completed = _completed;
                if (completed != null)
                    this.EventInvoke(() => completed(this, e));
                _begin = null;
                _progress = null;
                _completed = null;
            }
        }
    }
}
