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
    /// ローカルファイルを FTP サーバーに非同期でアップロードする機能を提供します。
    /// </summary>
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IAsyncFtpRequest))]
    public class FtpUploadFileRequest : AsyncFtpRequest
    {
        /// <summary>
        /// This one object is shared by every response and event args this request builds, so all
        /// of them see later progress updates.
        /// </summary>
        private FtpUploadFileContents _contents;
        /// <summary>
        /// 送る長さです。0 以下のときはファイルの終わりまで送ります。
        /// </summary>
        private long _length;
        private FtpUploadFileBeginEventHandler _begin;
        private FtpUploadFileProgressEventHandler _progress;
        private FtpUploadFileCompletedEventHandler _completed;

        /// <summary>内部使用。新しいインスタンスを初期化します。</summary>
        /// <param name="initializer">非同期通信で使用する情報です。</param>
        /// <param name="sessionInfo">セッション情報です。</param>
        public FtpUploadFileRequest(AsyncWebRequest.AsyncRequestInfo initializer, SessionInfo sessionInfo)
            : base(initializer, sessionInfo)
        {
        }

        /// <summary>
        /// 送信用のストリームが開き、アップロードを始めるときに発生します。
        /// </summary>
        public event FtpUploadFileBeginEventHandler FtpUploadFileBegin
        {
            // Synchronized locks on this instance, so concurrent add and remove calls on the same
            // request run one at a time.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _begin += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _begin -= value; }
        }

        /// <summary>
        /// アップロードの途中で定期的に発生します。
        /// </summary>
        public event FtpUploadFileProgressEventHandler FtpUploadFileProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _progress += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _progress -= value; }
        }

        /// <summary>
        /// アップロードが完了したときに発生します。
        /// </summary>
        public event FtpUploadFileCompletedEventHandler FtpUploadFileCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _completed += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _completed -= value; }
        }

        public override int TypeId
        {
            get { return (int)WebRequestType.FtpUpload; }
        }

        /// <summary>パラメータをセットします。</summary>
        /// <param name="localPath">送るローカルファイルのパス。</param>
        /// <param name="remotePath">サーバー上のファイルのパス。</param>
        /// <param name="useBinary">バイナリ モードで転送するかどうか。</param>
        /// <param name="isCreateNew">サーバー上のファイルを新しく作る (STOR) か、末尾に追加する (APPE) か。</param>
        /// <param name="start">ローカルファイルの送り始める位置。</param>
        /// <param name="length">送る長さ。0 以下のときはファイルの終わりまでです。</param>
        internal void SetParam(string localPath, string remotePath, bool useBinary, bool isCreateNew, long start, long length)
        {
            // This must be called before the request runs, because RequestWorker reads _contents
            // with no null check.
            _contents = new FtpUploadFileContents(localPath, remotePath, useBinary, isCreateNew, start);
            _length = length;
        }

        protected override AsyncWebResponse CreateResponse()
        {
            return new FtpUploadFileResponse(this, this.Response, _contents);
        }

        protected override void RequestWorker()
        {
            this.RaiseExceptionIfCancelled();
            // Size is the whole local file length, taken before the seek, so it includes the
            // Resume bytes that are not sent.
            using (FileStream input = new FileStream(_contents.LocalPath, FileMode.Open, FileAccess.Read))
            {
                _contents.Size = input.Length;
                // The FTP request stream cannot seek, so the local file is read from start instead.
                input.Seek(_contents.Resume, SeekOrigin.Begin);
                FtpWebRequest req = this.FtpGetRequest(_contents.RemotePath,
                    _contents.IsCreateNew ? WebRequestMethods.Ftp.UploadFile : WebRequestMethods.Ftp.AppendFile, _contents.UseBinary);
                // Begin handlers run after the request stream is open and before any data is
                // copied.
                using (Stream output = this.FtpGetRequestStream(req))
                {
                    this.RaiseExceptionIfCancelled();
                    // The delegate is copied to a local so that a concurrent remove cannot leave
                    // it null between the check and the call.
                    FtpUploadFileBeginEventHandler begin = _begin;
                    if (begin != null)
                    {
                        FtpUploadFileBeginEventArgs e = new FtpUploadFileBeginEventArgs(new FtpUploadFileResponse(this, this.Response, _contents), _contents);
                        this.EventInvoke(() => begin(this, e));
                    }
                    // Counting starts at 0 here, so OnAsyncProgress adds Resume to turn the count
                    // into a local file position. A length of 0 or less becomes -1, meaning send
                    // to the end.
                    this.CopyStreamData(input, output, 0, (0 < _length) ? _length : -1);
                }
                // The reply is read only after the request stream is disposed, which ends the
                // upload data. Exceptions in this method propagate as thrown.
                this.FtpGetResponse(req);
            }
        }

        protected override void OnAsyncProgress(AsyncWebRequest request, long download, long milliseconds)
        {
            // For example, Resume 1,000 with 500 bytes sent gives Upload 1,500.
            _contents.Upload = _contents.Resume + download;
            _contents.Milliseconds = milliseconds;
            FtpUploadFileProgressEventHandler progress = _progress;
            if (progress != null)
            {
                FtpUploadFileProgressEventArgs e = new FtpUploadFileProgressEventArgs(new FtpUploadFileResponse(this, this.Response, _contents), _contents);
                this.EventInvoke(() => progress(this, e));
            }
            base.OnAsyncProgress(request, download, milliseconds);
        }

        protected override void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
        {
            // The response is closed and the args are built under SyncTask before handlers run.
            // Handler fields are cleared afterwards so subscribers get no further event.
            lock (this.SyncTask)
            {
                this.CloseResponse();
                FtpUploadFileCompletedEventArgs e = new FtpUploadFileCompletedEventArgs(new FtpUploadFileResponse(this, this.Response, _contents), _contents);
                base.OnAsyncCompleted(this, this.Response, e);
                FtpUploadFileCompletedEventHandler completed = _completed;
                if (completed != null)
                    this.EventInvoke(() => completed(this, e));
                _begin = null;
                _progress = null;
                _completed = null;
            }
        }
    }
}
