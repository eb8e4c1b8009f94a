using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// FTP サーバーのディレクトリ一覧を非同期で取得する機能を提供します。
    /// </summary>
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IAsyncFtpRequest))]
    public class FtpListDirectoryRequest : AsyncFtpRequest
    {
        private FtpListDirectoryContents _contents;
        private FtpListDirectoryCompletedEventHandler _completed;

        /// <summary>内部使用。新しいインスタンスを初期化します。</summary>
        /// <param name="initializer">非同期通信で使用する情報です。</param>
        /// <param name="sessionInfo">セッション情報です。</param>
        public FtpListDirectoryRequest(AsyncWebRequest.AsyncRequestInfo initializer, SessionInfo sessionInfo)
            : base(initializer, sessionInfo)
        {
        }

        /// <summary>
        /// ディレクトリ一覧の取得が完了したときに発生します。
        /// </summary>
        public event FtpListDirectoryCompletedEventHandler FtpListDirectoryCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _completed += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _completed -= value; }
        }

        public override int TypeId
        {
            get { return (int)WebRequestType.FtpListDirectory; }
        }

        /// <summary>パラメータをセットします。</summary>
        /// <param name="remotePath">ディレクトリのパス。</param>
        /// <param name="isDetails">詳細情報 (LIST) を取得するかどうか。false のときは名前 (NLST) だけです。</param>
        internal void SetParam(string remotePath, bool isDetails)
        {
            // Any earlier contents are replaced. This must be called before the request runs,
            // since RequestWorker reads _contents without a null check.
            _contents = new FtpListDirectoryContents(remotePath, isDetails);
        }

        protected override AsyncWebResponse CreateResponse()
        {
            return new FtpListDirectoryResponse(this, this.Response, _contents);
        }

        protected override void RequestWorker()
        {
            try
            {
                this.RaiseExceptionIfCancelled();
                // Listings are always requested with binary set to true, whatever transfer mode
                // file requests use.
                this.FtpGetResponse(this.FtpGetRequest(_contents.RemotePath,
                    _contents.IsDetails ? WebRequestMethods.Ftp.ListDirectoryDetails : WebRequestMethods.Ftp.ListDirectory, true));
                this.RaiseExceptionIfCancelled();
                List<string> lines = new List<string>();
                // Lines are decoded with the configured FileNameEncoder, so how non-ASCII names
                // come out depends on that setting.
                using (StreamReader reader = new StreamReader(this.Response.GetResponseStream(), this.FtpConfig.FileNameEncoder))
                {
                    // All lines are read before parsing, so Entries is assigned only once the
                    // whole reply has arrived.
                    while (!reader.EndOfStream)
                        lines.Add(reader.ReadLine());
                }
                _contents.Entries = new FtpListEntries(lines, _contents.IsDetails);
            }
            catch (Exception exc)
            {
                // Any failure, including cancellation, is rethrown wrapped in
                // FtpListDirectoryException, and Entries is left unset.
                throw new FtpListDirectoryException(exc);
            }
        }

        protected override void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
        {
            // The response is closed and the args are built under SyncTask before the handler
            // runs. The handler field is cleared afterwards so subscribers get no further event.
            lock (this.SyncTask)
            {
                this.CloseResponse();
                FtpListDirectoryCompletedEventArgs e = new FtpListDirectoryCompletedEventArgs(new FtpListDirectoryResponse(this, this.Response, _contents), _contents);
                base.OnAsyncCompleted(this, this.Response, e);
                FtpListDirectoryCompletedEventHandler completed = _completed;
                if (completed != null)
                    this.EventInvoke(() => completed(this, e));
                _completed = null;
            }
        }
    }
}
