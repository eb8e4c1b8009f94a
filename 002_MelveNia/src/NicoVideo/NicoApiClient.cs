using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using MelveNia.Net;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// ニコニコ動画の API を操作する共有クライアントです。NicoApiClientFactory.Create または Instance で取得します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(INicoApiClientEvent))]
    public class NicoApiClient : WebClientBase
    {
        /// <summary>
        /// Created once when the class is first used. Every caller of Instance shares this client,
        /// its event handlers and its session.
        /// </summary>
        private static readonly NicoApiClient _instance = new NicoApiClient();

        /// <summary>
        /// 共有のインスタンスを取得します。
        /// </summary>
        public static NicoApiClient Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 型 ID は NicoRequestType の値 (最大 GetProbability) です。
        /// </summary>
        protected NicoApiClient()
            : base((int)NicoRequestType.GetProbability)
        {
        }

        #region WebClientBase members

        /// <summary>
        /// These override the WebClientBase scheduling defaults. The base class decides how each
        /// value is applied.
        /// </summary>
        public override int MaxExecutionLimit { get { return 8; } }
        public override int DefaultMaxRequest { get { return 4; } }
        public override int DefaultMaxTypeRequest { get { return 2; } }
        public override int DefaultTaskWaitTime { get { return 300; } }
        public override int DefaultRequestWaitTime { get { return 0; } }
        public override int DefaultInterval { get { return 500; } }

        #endregion

        #region Event

        private WatchInfoCompletedEventHandler _watchInfoCompleted;
        private GetCommentBeginEventHandler _getCommentBegin;
        private GetCommentProgressEventHandler _getCommentProgress;
        private GetCommentCompletedEventHandler _getCommentCompleted;

        /// <summary>DownloadText / DownloadTextAsync の完了または中止を通知します。</summary>
        public event HttpDownloadTextCompletedEventHandler DownloadTextCompleted
        {
            // The download events have no storage here. They forward to the base class events, so
            // subscribing under either name has the same effect.
            add { HttpDownloadTextCompleted += value; }
            remove { HttpDownloadTextCompleted -= value; }
        }
        /// <summary>DownloadFile / DownloadFileAsync の開始を通知します。</summary>
        public event HttpDownloadFileBeginEventHandler DownloadFileBegin
        {
            add { HttpDownloadFileBegin += value; }
            remove { HttpDownloadFileBegin -= value; }
        }
        /// <summary>DownloadFile / DownloadFileAsync の進捗状況を通知します。</summary>
        public event HttpDownloadFileProgressEventHandler DownloadFileProgress
        {
            add { HttpDownloadFileProgress += value; }
            remove { HttpDownloadFileProgress -= value; }
        }
        /// <summary>DownloadFile / DownloadFileAsync の完了または中止を通知します。</summary>
        public event HttpDownloadFileCompletedEventHandler DownloadFileCompleted
        {
            add { HttpDownloadFileCompleted += value; }
            remove { HttpDownloadFileCompleted -= value; }
        }
        /// <summary>WatchInfo / WatchInfoAsync の完了または中止を通知します。</summary>
        public event WatchInfoCompletedEventHandler WatchInfoCompleted
        {
            // Synchronized locks on this instance, so handlers added or removed from several
            // threads at once are not lost.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _watchInfoCompleted += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _watchInfoCompleted -= value; }
        }
        /// <summary>GetComment / GetCommentAsync の開始を通知します。GetCommentBeginEventArgs.SetFileInfo で取得条件を設定できます。</summary>
        public event GetCommentBeginEventHandler GetCommentBegin
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _getCommentBegin += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _getCommentBegin -= value; }
        }
        /// <summary>GetComment / GetCommentAsync の進捗状況を通知します。</summary>
        public event GetCommentProgressEventHandler GetCommentProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _getCommentProgress += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _getCommentProgress -= value; }
        }
        /// <summary>GetComment / GetCommentAsync の完了または中止を通知します。</summary>
        public event GetCommentCompletedEventHandler GetCommentCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _getCommentCompleted += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _getCommentCompleted -= value; }
        }

        #endregion

        /// <summary>
        /// 要求ごとに、共有のセッション情報の複製から NicoSessionInfo を作成します。
        /// </summary>
        private NicoSessionInfo CreateNicoSessionInfo()
        {
            // Checked before cloning, so a disposed client fails here rather than while building
            // the request.
            RaiseExceptionIfDisposed();
            // Each request gets the object returned by SessionInfo.Clone() rather than SessionInfo
            // itself.
            return new NicoSessionInfo(SessionInfo.Clone(), LocaleCode.Default);
        }

        #region DownloadText / DownloadFile

        /// <summary>WEB ページを文字列として同期通信でダウンロードします。</summary>
        /// <param name="url">WEB ページの URL。</param>
        /// <param name="referer">参照元のページの URL。</param>
        /// <param name="param">POST するパラメータ。GET の場合は空文字列。</param>
        public HttpDownloadTextResponse DownloadText(string url, string referer, string param)
        {
            return HttpDownloadText(url, referer, param, null);
        }
        /// <summary>WEB ページを文字列として非同期通信でダウンロードし、タスク ID を返します。</summary>
        public int DownloadTextAsync(string url, string referer, string param)
        {
            return HttpDownloadTextAsync(url, referer, param, null);
        }
        /// <summary>WEB ページをファイルへ同期通信でダウンロードします。</summary>
        /// <param name="url">WEB ページの URL。</param>
        /// <param name="referer">参照元のページの URL。</param>
        /// <param name="param">POST するパラメータ。GET の場合は空文字列。</param>
        /// <param name="path">保存先のファイルのパス。</param>
        /// <param name="start">取得を始める位置。</param>
        /// <param name="length">取得する長さ。0 はすべて。</param>
        public HttpDownloadFileResponse DownloadFile(string url, string referer, string param, string path, int start, int length)
        {
            return HttpDownloadFile(url, referer, param, path, start, length, null);
        }
        /// <summary>WEB ページをファイルへ非同期通信でダウンロードし、タスク ID を返します。</summary>
        public int DownloadFileAsync(string url, string referer, string param, string path, int start, int length)
        {
            return HttpDownloadFileAsync(url, referer, param, path, start, length, null);
        }

        #endregion

        #region WatchInfo

        private WatchInfoRequest CreateWatchInfoRequest(string videoId)
        {
            // The type id comes from NicoRequestType, matching the range the constructor passed to
            // the base class.
            AsyncWebRequest.AsyncRequestInfo info = CreateRequestInfo((int)NicoRequestType.WatchInfo, Invoker, null);
            WatchInfoRequest tmp = new WatchInfoRequest(info, CreateNicoSessionInfo());
            tmp.SetParam(videoId);
            // Delegates are immutable, so this copies the handlers registered right now. Handlers
            // added or removed afterwards do not reach this request, and a null field adds
            // nothing.
            tmp.WatchInfoCompleted += _watchInfoCompleted;
            return tmp;
        }
        /// <summary>動画情報ページを同期通信で取得します。失敗した場合は応答の Error に WatchInfoException が入ります。</summary>
        /// <param name="videoId">動画 ID。</param>
        public WatchInfoResponse WatchInfo(string videoId)
        {
            WatchInfoRequest request = CreateWatchInfoRequest(videoId);
            // The request must be queued before GetResponse is called.
            AddSyncOperation(request);
            // The as cast yields null if GetResponse returns some other type.
            return request.GetResponse() as WatchInfoResponse;
        }
        /// <summary>動画情報ページを非同期通信で取得し、タスク ID を返します。結果は WatchInfoCompleted で通知されます。</summary>
        /// <param name="videoId">動画 ID。</param>
        public int WatchInfoAsync(string videoId)
        {
            WatchInfoRequest request = CreateWatchInfoRequest(videoId);
            AddAsyncOperation(request);
            // Only the task id is returned. The response arrives through WatchInfoCompleted.
            return request.TaskId;
        }

        #endregion

        #region GetComment

        private GetCommentRequest CreateGetCommentRequest(string videoId, string threadId, string optionalId, string nicoScriptId,
            string messageServer, NicoThreadType threadType, int resFrom)
        {
            AsyncWebRequest.AsyncRequestInfo info = CreateRequestInfo((int)NicoRequestType.GetComment, Invoker, null);
            GetCommentRequest tmp = new GetCommentRequest(info, CreateNicoSessionInfo());
            tmp.SetParam(videoId, threadId, optionalId, nicoScriptId, messageServer, threadType, resFrom);
            // As with WatchInfo, the Begin, Progress and Completed handlers are copied at creation
            // time. Later subscriptions do not affect this request.
            tmp.GetCommentBegin += _getCommentBegin;
            tmp.GetCommentProgress += _getCommentProgress;
            tmp.GetCommentCompleted += _getCommentCompleted;
            return tmp;
        }
        /// <summary>
        /// 選んだスレッドのコメントをメッセージサーバから同期通信で取得します。結果は応答の Contents.Thread に入ります。
        /// </summary>
        /// <param name="videoId">動画 ID。</param>
        /// <param name="threadId">スレッド ID (通常と投稿者コメント)。</param>
        /// <param name="optionalId">オプションのスレッド ID。ない場合は空文字列。</param>
        /// <param name="nicoScriptId">NicoScript のスレッド ID。ない場合は空文字列。</param>
        /// <param name="messageServer">メッセージサーバの URL。</param>
        /// <param name="threadType">取得するスレッドの種類。</param>
        /// <param name="resFrom">取得を始めるコメント番号。負の値は最新から数えた件数。</param>
        public GetCommentResponse GetComment(string videoId, string threadId, string optionalId, string nicoScriptId,
            string messageServer, NicoThreadType threadType, int resFrom)
        {
            // The arguments go to SetParam unchanged. Empty optionalId or nicoScriptId marks a
            // thread that does not exist, and a negative resFrom counts back from the latest
            // comment.
            GetCommentRequest request = CreateGetCommentRequest(videoId, threadId, optionalId, nicoScriptId, messageServer, threadType, resFrom);
            AddSyncOperation(request);
            return request.GetResponse() as GetCommentResponse;
        }
        /// <summary>
        /// 選んだスレッドのコメントをメッセージサーバから非同期通信で取得し、タスク ID を返します。
        /// </summary>
        public int GetCommentAsync(string videoId, string threadId, string optionalId, string nicoScriptId,
            string messageServer, NicoThreadType threadType, int resFrom)
        {
            GetCommentRequest request = CreateGetCommentRequest(videoId, threadId, optionalId, nicoScriptId, messageServer, threadType, resFrom);
            // The request is queued before its TaskId is read and returned.
            AddAsyncOperation(request);
            return request.TaskId;
        }

        #endregion
    }
}
