using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml;
using MelveNia.Net;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// メッセージサーバから、選んだスレッドのコメントを非同期で取得する機能を提供します。
    /// </summary>
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IAsyncHttpRequest))]
    public class GetCommentRequest : NicoHttpRequest
    {
        /// <summary>コメントの取得条件と結果を保持するクラスです。開始イベントで取得条件を書き換えられます。</summary>
        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        public class InternalContents : GetCommentContents
        {
            /// <summary>
            /// NicoVideo.GetCommentRequest.InternalContents クラスのインスタンスを初期化します。
            /// </summary>
            public InternalContents(string videoId, string threadId, string optionalId, string nicoScriptId,
                string messageServer, NicoThreadType threadType, int resFrom)
            {
                // Null arguments are stored as "" because RequestWorker skips any thread whose ID
                // is "".
                _videoId = videoId ?? "";
                _threadId = threadId ?? "";
                _optionalId = optionalId ?? "";
                _nicoScriptId = nicoScriptId ?? "";
                _messageServer = messageServer ?? "";
                _threadType = threadType;
                _resFrom = resFrom;
            }

            /// <summary>スレッドIDを取得または設定します。</summary>
            public new string ThreadId { get { return _threadId; } set { _threadId = value ?? ""; } }
            /// <summary>オプションのスレッドIDを取得または設定します。</summary>
            public new string OptionalId { get { return _optionalId; } set { _optionalId = value ?? ""; } }
            /// <summary>NicoScript のスレッドIDを取得または設定します。</summary>
            public new string NicoScriptId { get { return _nicoScriptId; } set { _nicoScriptId = value ?? ""; } }
            /// <summary>メッセージサーバの URL を取得または設定します。</summary>
            public new string MessageServer { get { return _messageServer; } set { _messageServer = value ?? ""; } }
            /// <summary>コミュニティ動画かどうかを取得または設定します。</summary>
            public new bool IsCommunity { get { return _isCommunity; } set { _isCommunity = value; } }

            /// <summary>取得したコメントと取得日時を記録します。</summary>
            internal void SetThread(NicoThread thread, string errorCode)
            {
                // This is called with an empty thread and "" before the first request, so Thread
                // is non-null while progress events fire. It is called again with null and the
                // resultcode when the server rejects a thread.
                _thread = thread;
                _errorCode = errorCode;
                // This is local time and reflects the last SetThread call. On failure it is the
                // time the error was recorded.
                _accessTime = DateTime.Now;
            }
        }

        /// <summary>内部使用。新しいインスタンスを初期化します。</summary>
        /// <param name="initializer">非同期通信で使用する情報。</param>
        /// <param name="userInfo">ユーザー情報。</param>
        public GetCommentRequest(AsyncWebRequest.AsyncRequestInfo initializer, NicoSessionInfo userInfo)
            : base(initializer, userInfo)
        {
        }

        /// <summary>内部使用。新しいインスタンスを初期化します。</summary>
        /// <param name="parent">複製元。</param>
        /// <param name="raiseCompleted"></param>
        public GetCommentRequest(NicoHttpRequest parent, bool raiseCompleted)
            : base(parent, raiseCompleted)
        {
        }

        /// <summary>
        /// 使用されているリソースを開放します。
        /// </summary>
        public override void Dispose()
        {
            if (!this.Disposing)
            {
                lock (this.SyncTask)
                {
                    // With _contents cleared, a later GetResponse or BeginGetResponse throws
                    // InvalidOperationException.
                    _contents = null;
                    base.Dispose();
                }
            }
        }

        /// <summary>SetParam が呼ばれるまで null です。</summary>
        protected InternalContents _contents;

        /// <summary>
        /// These are the backing delegates for the three events. The Synchronized accessors lock on
        /// this instance while adding or removing handlers.
        /// </summary>
        private GetCommentBeginEventHandler bg;
        private GetCommentProgressEventHandler pg;
        private GetCommentCompletedEventHandler cm;

        /// <summary>
        /// コメントの取得を始める前に発生します。SetFileInfo で取得条件を保存済みファイルから設定できます。
        /// </summary>
        public event GetCommentBeginEventHandler GetCommentBegin
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { bg += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { bg -= value; }
        }
        /// <summary>
        /// スレッドをひとつ取得するたびに発生します。
        /// </summary>
        public event GetCommentProgressEventHandler GetCommentProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { pg += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { pg -= value; }
        }
        /// <summary>
        /// GetCommentRequest オブジェクトによる非同期処理が完了するたびに発生します。
        /// </summary>
        public event GetCommentCompletedEventHandler GetCommentCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { cm += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { cm -= value; }
        }

        #region IAsyncNicoRequest members

        /// <summary>
        /// NicoRequestType.GetComment を返します。
        /// </summary>
        public override int TypeId
        {
            get { return (int)NicoRequestType.GetComment; }
        }

        #endregion
        #region Method

        /// <summary>パラメータをセットします。</summary>
        internal void SetParam(string videoId, string threadId, string optionalId, string nicoScriptId,
            string messageServer, NicoThreadType threadType, int resFrom)
        {
            // Each call replaces the whole contents object, which discards any earlier result and
            // any conditions a begin handler edited.
            _contents = new InternalContents(videoId, threadId, optionalId, nicoScriptId, messageServer, threadType, resFrom);
        }
        #endregion
        #region override method

        /// <summary>GetCommentResponse を生成します。</summary>
        protected override AsyncWebResponse CreateResponse()
        {
            // The response shares the same _contents instance, so it sees the thread and error
            // code that RequestWorker records later.
            return new GetCommentResponse(this, this.Response, _contents);
        }
        /// <summary>この要求のレスポンスを返します。</summary>
        internal override AsyncWebResponse GetResponse()
        {
            // SetParam must run first, because without contents there is no server or thread ID to
            // request.
            if (_contents == null)
                throw new InvalidOperationException();
            return base.GetResponse();
        }
        internal override void BeginGetResponse()
        {
            if (_contents == null)
                throw new InvalidOperationException();
            base.BeginGetResponse();
        }
        /// <summary>
        /// 開始イベントの後、選ばれたスレッド (通常、投稿者、オプション、NicoScript の順) をひとつずつメッセージサーバに要求し、
        /// 受け取った thread と chat を NicoThread に加えます。
        /// </summary>
        protected override void RequestWorker()
        {
            string errorCode = "";
            try
            {
                this.RaiseExceptionIfCancelled();
                // The delegate is copied to a local so that a concurrent remove cannot clear it
                // between the null check and the call.
                GetCommentBeginEventHandler begin = bg;
                if (begin != null)
                    EventInvoke(() => begin(this, new GetCommentBeginEventArgs(new GetCommentResponse(this, null, _contents), _contents)));

                NicoThread thread = new NicoThread();
                thread.VideoId = _contents.VideoId;
                // An empty ID becomes null on the NicoThread.
                thread.ThreadId = _contents.ThreadId == "" ? null : _contents.ThreadId;
                thread.OptionalId = _contents.OptionalId == "" ? null : _contents.OptionalId;
                thread.NicoScriptId = _contents.NicoScriptId == "" ? null : _contents.NicoScriptId;
                _contents.SetThread(thread, "");
                bool first = true;
                // The order is fixed. Comment and Fork both use ThreadId, and Fork differs only by
                // the fork attribute.
                foreach (NicoThreadType type in new NicoThreadType[] { NicoThreadType.Comment, NicoThreadType.Fork, NicoThreadType.Optional, NicoThreadType.NicoScript })
                {
                    string id = type == NicoThreadType.Optional ? _contents.OptionalId :
                        type == NicoThreadType.NicoScript ? _contents.NicoScriptId : _contents.ThreadId;
                    // If every type is skipped, no request is sent and the result is the empty
                    // thread with errorCode "".
                    if ((_contents.ThreadType & type) == 0 || id == "")
                        continue;
                    this.RaiseExceptionIfCancelled();
                    // OnAsyncNextRequest fires only between requests, never before the first one.
                    if (!first)
                        this.OnAsyncNextRequest(this);
                    first = false;

                    // For example, id "1", ResFrom -100 and Fork give <thread thread="1"
                    // version="20061206" res_from="-100" fork="1" />.
                    string param = string.Format("<thread thread=\"{0}\" version=\"20061206\" res_from=\"{1}\"{2} />",
                        id, _contents.ResFrom, type == NicoThreadType.Fork ? " fork=\"1\"" : "");
                    this.HttpGetResponse(_contents.MessageServer, "", param);
                    this.RaiseExceptionIfCancelled();

                    XmlDocument answer = new XmlDocument();
                    using (MemoryStream stream = new MemoryStream())
                    {
                        this.GetResponseStream(stream);
                        answer.Load(stream);
                    }
                    // The response is closed after each thread, before the next HttpGetResponse.
                    this.Response.Close();
                    // A missing resultcode reads as "" and leaves errorCode unchanged. When
                    // several codes are non-zero, the last one wins.
                    foreach (XmlElement element in answer.DocumentElement.GetElementsByTagName("thread"))
                    {
                        if (element.GetAttribute("resultcode") != "0")
                            errorCode = element.GetAttribute("resultcode");
                    }
                    // The loop stops before merging the rejected answer. Threads already merged
                    // are dropped when SetThread(null) runs below.
                    if (errorCode != "")
                        break;
                    // Each answer is merged into the same NicoThread, so comments from every
                    // selected type accumulate.
                    thread.LoadXml(answer.OuterXml);
                    GetCommentProgressEventHandler progress = pg;
                    if (progress != null)
                        EventInvoke(() => progress(this, new GetCommentProgressEventArgs(new GetCommentResponse(this, this.Response, _contents), _contents)));
                }
            }
            catch (Exception exc)
            {
                // Everything thrown inside the try, including cancellation, becomes the inner
                // exception of a GetCommentException.
                throw new GetCommentException(exc);
            }

            // メッセージサーバがスレッドを返さなかった (resultcode が 0 以外)
            if (errorCode != "")
            {
                // This check sits outside the try, so this exception is not wrapped a second time.
                _contents.SetThread(null, errorCode);
                throw new GetCommentException("コメントを取得できませんでした。(resultcode = " + errorCode + ")");
            }
        }
        /// <summary>非同期処理が完了したときに呼び出されます。</summary>
        protected override void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
        {
            // Only this request's own completion builds comment event args. Other requests pass
            // straight to the base class.
            if (request == this)
            {
                lock (this.SyncTask)
                {
                    this.CloseResponse();
                    GetCommentCompletedEventArgs e = new GetCommentCompletedEventArgs(new GetCommentResponse(this, Response, _contents), _contents);
                    base.OnAsyncCompleted(this, Response, e);
                    GetCommentCompletedEventHandler completed = cm;
                    if (completed != null)
                        EventInvoke(() => completed(this, e));
                    // Clearing the handlers means GetCommentCompleted fires once per subscription.
                    // Later completions raise nothing unless handlers are added again.
                    cm = null;
                }
            }
            else
            {
                base.OnAsyncCompleted(request, response, args);
            }
        }
        #endregion
    }
}
