using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using System.Net.Security;
using System.Web;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// Web API の基礎となるクラスへの非公開メンバを宣言し、非公開メンバを操作するためのメソッドを提供します。このクラスは抽象クラスです。
    /// </summary>
    [ComVisible(false)]
    public abstract class WebClientBase : IWebClient, IDisposable
    {
        /// <summary>
        /// Set once by Dispose and never cleared, so a disposed instance stays disposed and a
        /// second Dispose call does nothing.
        /// </summary>
        private bool _disposing = false;
        /// <summary>
        /// オブジェクトが破棄されたかどうかを取得します。
        /// </summary>
        [Browsable(false)]
        protected virtual bool Disposing
        {
            get { return _disposing; }
        }
        /// <summary>
        /// このインスタンスにより使用されたリソースをすべて解放します。
        /// </summary>
        public virtual void Dispose()
        {
            // Every field below is released only on the first call, so a repeated Dispose cannot
            // dispose the session information twice.
            if(!_disposing)
            {
                // After these fields are set to null, members that call RaiseExceptionIfDisposed
                // throw ObjectDisposedException. Protected helpers that skip that check would
                // reach a null field instead. They are cleared under the task lock, so a request
                // that ends meanwhile finds either all of them or none.
                lock(_syncTask)
                {
                    _registeredRequest = null;
                    _waitRequests = null;
                    _maxTypeRequest = null;
                    _execTypeRequest = null;
                    _taskWaitTime = null;
                    _requestWaitTime = null;
                }
                _invoker = null;
                // The session information is disposed before its field is cleared, because
                // clearing it first would leave nothing to dispose.
                _sessionInfo.Dispose();
                _sessionInfo = null;
                _formatAnalyzer = null;

                // The flag is set only after the fields are released, so a throw from the session
                // information leaves the instance marked as not disposed.
                _disposing = true;

                // The class declares no finalizer here, so this only stops a derived finalizer
                // from running after Dispose.
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Public members call this first so use after Dispose fails with ObjectDisposedException
        /// rather than a null reference on a released field.
        /// </summary>
        protected void RaiseExceptionIfDisposed()
        {
            if(_disposing)
                throw new ObjectDisposedException(GetType().ToString());
        }

        #region Event

        private AsyncWebExceptionEventHandler _taskException;
        private RequestTraceEventHandler _requestTrace;

        /// <summary>
        /// 非同期リクエストで発生した例外が通知されます。
        /// </summary>
        public event AsyncWebExceptionEventHandler TaskException
        {
            // Synchronized accessors lock on the instance, so concurrent subscribers cannot lose
            // each other's handlers when the delegate is combined.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _taskException += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _taskException -= value; }
        }
        /// <summary>
        /// 非同期リクエストの処理中の状態が遷移した際に通知されます。
        /// </summary>
        [Obsolete("このイベントをデバッグ以外の目的で使用しないでください。")]
        public event RequestTraceEventHandler RequestTrace
        {
            // The same instance lock as the other event accessors keeps add and remove atomic with
            // respect to each other.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _requestTrace += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _requestTrace -= value; }
        }

        /// <summary>
        /// HttpDownloadText の終了時に発生します。この処理はメソッド呼出し元のスレッドで処理されないことがあります。
        /// </summary>
        public event HttpDownloadTextCompletedEventHandler HttpDownloadTextCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _httpDownloadTextCompleted += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _httpDownloadTextCompleted -= value; }
        }
        /// <summary>
        /// HttpDownloadStream の開始時に発生します。この処理はメソッド呼出し元のスレッドで処理されないことがあります。
        /// </summary>
        public event HttpDownloadStreamBeginEventHandler HttpDownloadStreamBegin
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _httpDownloadStreamBegin += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _httpDownloadStreamBegin -= value; }
        }
        /// <summary>
        /// HttpDownloadStream の実行中に定期的に発生します。この処理はメソッド呼出し元のスレッドで処理されないことがあります。
        /// </summary>
        public event HttpDownloadStreamProgressEventHandler HttpDownloadStreamProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _httpDownloadStreamProgress += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _httpDownloadStreamProgress -= value; }
        }
        /// <summary>
        /// HttpDownloadStream の終了時に発生します。この処理はメソッド呼出し元のスレッドで処理されないことがあります。
        /// </summary>
        public event HttpDownloadStreamCompletedEventHandler HttpDownloadStreamCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _httpDownloadStreamCompleted += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _httpDownloadStreamCompleted -= value; }
        }
        /// <summary>
        /// HttpDownloadFile の開始時に発生します。この処理はメソッド呼出し元のスレッドで処理されないことがあります。
        /// </summary>
        public event HttpDownloadFileBeginEventHandler HttpDownloadFileBegin
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _httpDownloadFileBegin += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _httpDownloadFileBegin -= value; }
        }
        /// <summary>
        /// HttpDownloadFile の実行中に定期的に発生します。この処理はメソッド呼出し元のスレッドで処理されないことがあります。
        /// </summary>
        public event HttpDownloadFileProgressEventHandler HttpDownloadFileProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _httpDownloadFileProgress += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _httpDownloadFileProgress -= value; }
        }
        /// <summary>
        /// HttpDownloadFile の終了時に発生します。この処理はメソッド呼出し元のスレッドで処理されないことがあります。
        /// </summary>
        public event HttpDownloadFileCompletedEventHandler HttpDownloadFileCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _httpDownloadFileCompleted += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _httpDownloadFileCompleted -= value; }
        }
        /// <summary>
        /// FtpListDirectory の終了時に発生します。この処理はメソッド呼出し元のスレッドで処理されないことがあります。
        /// </summary>
        public event FtpListDirectoryCompletedEventHandler FtpListDirectoryCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _ftpListDirectoryCompleted += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _ftpListDirectoryCompleted -= value; }
        }
        /// <summary>
        /// FtpDownloadFile の開始時に発生します。この処理はメソッド呼出し元のスレッドで処理されないことがあります。
        /// </summary>
        public event FtpDownloadFileBeginEventHandler FtpDownloadFileBegin
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _ftpDownloadFileBegin += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _ftpDownloadFileBegin -= value; }
        }
        /// <summary>
        /// FtpDownloadFile の実行中に定期的に発生します。この処理はメソッド呼出し元のスレッドで処理されないことがあります。
        /// </summary>
        public event FtpDownloadFileProgressEventHandler FtpDownloadFileProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _ftpDownloadFileProgress += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _ftpDownloadFileProgress -= value; }
        }
        /// <summary>
        /// FtpDownloadFile の終了時に発生します。この処理はメソッド呼出し元のスレッドで処理されないことがあります。
        /// </summary>
        public event FtpDownloadFileCompletedEventHandler FtpDownloadFileCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _ftpDownloadFileCompleted += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _ftpDownloadFileCompleted -= value; }
        }
        /// <summary>
        /// FtpUploadFile の開始時に発生します。この処理はメソッド呼出し元のスレッドで処理されないことがあります。
        /// </summary>
        public event FtpUploadFileBeginEventHandler FtpUploadFileBegin
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _ftpUploadFileBegin += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _ftpUploadFileBegin -= value; }
        }
        /// <summary>
        /// FtpUploadFile の実行中に定期的に発生します。この処理はメソッド呼出し元のスレッドで処理されないことがあります。
        /// </summary>
        public event FtpUploadFileProgressEventHandler FtpUploadFileProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _ftpUploadFileProgress += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _ftpUploadFileProgress -= value; }
        }
        /// <summary>
        /// FtpUploadFile の終了時に発生します。この処理はメソッド呼出し元のスレッドで処理されないことがあります。
        /// </summary>
        public event FtpUploadFileCompletedEventHandler FtpUploadFileCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _ftpUploadFileCompleted += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _ftpUploadFileCompleted -= value; }
        }

        #endregion

        #region Property

        /// <summary>
        /// Guards the registry, the wait queue, the execution counters, the per-type limit and wait
        /// arrays, and the next-time stamps. Every read or write of these goes through this lock.
        /// </summary>
        private readonly object _syncTask = new object();
        /// <summary>
        /// Maps task id to request. Key SyncId (0) holds the one synchronous request, and keys from
        /// SyncId + 1 upward hold asynchronous ones.
        /// </summary>
        private HybridDictionary _registeredRequest;
        private Incrementer _nextTaskId;
        /// <summary>
        /// Asynchronous requests that are registered but not yet started, in the order they were
        /// added.
        /// </summary>
        private List<AsyncWebRequest> _waitRequests;
        private int _maxExecution;
        /// <summary>
        /// Total number of started asynchronous requests. It rises when a queued request is started
        /// and falls in RemoveAsyncOperation.
        /// </summary>
        private int _execRequest;
        /// <summary>
        /// Per-type limits, indexed by type id from 0 to maxTypeId inclusive.
        /// </summary>
        private int[] _maxTypeRequest;
        /// <summary>
        /// Per-type running counts, with the same indexing as the limits.
        /// </summary>
        private int[] _execTypeRequest;
        /// <summary>
        /// Earliest time the next top-level request may start. Each top-level request pushes it
        /// forward in WaitAsyncRequest.
        /// </summary>
        private DateTime _nextTaskTime;
        /// <summary>
        /// Earliest time the next request or part request may start, pushed forward in the same way
        /// for every request.
        /// </summary>
        private DateTime _nextRequestTime;
        private int[] _taskWaitTime;
        private int[] _requestWaitTime;
        private ISynchronizeInvoke _invoker;
        private int _interval;
        private SessionInfo _sessionInfo;
        private IFormatAnalyzer _formatAnalyzer;

        /// <summary>
        /// 最大同時実行数で使用する値の切上げ値を表します。
        /// </summary>
        public abstract int MaxExecutionLimit
        {
            get;
        }
        /// <summary>
        /// すべてのタスクの最大同時実行数の初期値を表します。
        /// </summary>
        public abstract int DefaultMaxRequest
        {
            get;
        }
        /// <summary>
        /// タスクひとつが将来的に取り得る最大タスク数を表します。
        /// </summary>
        public abstract int DefaultMaxTypeRequest
        {
            get;
        }
        /// <summary>
        /// タスクひとつが将来的に取り得るリクエストの最大待機時間を表します。
        /// </summary>
        public abstract int DefaultTaskWaitTime
        {
            get;
        }
        /// <summary>
        /// ひとつのタスクが将来的に取り得るパートリクエストの最大待機時間を表します。
        /// </summary>
        public abstract int DefaultRequestWaitTime
        {
            get;
        }
        /// <summary>
        /// ひとつのタスクが将来的に取り得るレスポンスの進捗通知の間隔を表します。
        /// </summary>
        public abstract int DefaultInterval
        {
            get;
        }

        /// <summary>
        /// WebAPI の基礎となる機能を実現するクラスを使用しているインスタンスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="maxTypeId">予定されたタスクの最大値を指定します。</param>
        protected WebClientBase(int maxTypeId)
        {
            InitializeComponent(maxTypeId);
        }

        /// <summary>
        /// 最大同時実行数を示す値を取得または設定します。
        /// </summary>
        public virtual int MaxExecution
        {
            get
            {
                RaiseExceptionIfDisposed();
                return _maxExecution;
            }
            set
            {
                RaiseExceptionIfDisposed();
                // Only the upper bound is checked here. Unlike SetTaskExecution, zero and negative
                // values are accepted.
                if(value > MaxExecutionLimit)
                    throw new ArgumentOutOfRangeException("value");
                _maxExecution = value;
            }
        }
        /// <summary>
        /// イベント発生時のコールバック手法を示す値を取得または設定します。
        /// </summary>
        public ISynchronizeInvoke Invoker
        {
            get
            {
                RaiseExceptionIfDisposed();
                return _invoker;
            }
            set
            {
                RaiseExceptionIfDisposed();
                _invoker = value;
            }
        }
        /// <summary>
        /// 応答の進捗を通知するイベントの時間間隔の短縮値を示す値を取得または設定します。
        /// </summary>
        public int Interval
        {
            get
            {
                RaiseExceptionIfDisposed();
                return _interval;
            }
            set
            {
                RaiseExceptionIfDisposed();
                _interval = value;
            }
        }
        /// <summary>
        /// セッション情報を示す値を取得します。
        /// </summary>
        protected SessionInfo SessionInfo
        {
            get { return _sessionInfo; }
        }
        /// <summary>
        /// FormatAnalyzer を示す値を取得するか、値を設定します。
        /// </summary>
        public IFormatAnalyzer FormatAnalyzer
        {
            get
            {
                RaiseExceptionIfDisposed();
                return _formatAnalyzer;
            }
            set
            {
                RaiseExceptionIfDisposed();
                _formatAnalyzer = value;
            }
        }
        /// <summary>
        /// 同期リクエストで使用されるタスク ID の値を取得します。
        /// </summary>
        public static int SyncId
        {
            // Zero is reserved for the synchronous request. The asynchronous id counter starts at
            // SyncId + 1 so the two kinds never share a key.
            get { return 0; }
        }
        /// <summary>
        /// 現在同時に実行されている数を表す値を取得します。
        /// </summary>
        public int Requests
        {
            get
            {
                int count;
                RaiseExceptionIfDisposed();
                lock(_syncTask)
                {
                    // The count covers every registered request: the synchronous one, running
                    // ones, and queued ones not yet started. The name suggests running requests
                    // only, but the count is wider.
                    count = _registeredRequest.Count;
                }
                return count;
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// 指定されたタスクにリクエストの取り消しが必要であることを通知します。
        /// </summary>
        /// <param name="taskId">取り消しを要求するタスクの ID を指定します。</param>
        /// <returns>リクエストの取り消しが可能な場合、true。</returns>
        public bool Cancel(int taskId)
        {
            bool success = false;

            RaiseExceptionIfDisposed();
            lock(_syncTask)
            {
                // An unknown id, or one already removed after completion, returns false without
                // raising an error.
                if(_registeredRequest.Contains(taskId))
                {
                    AsyncWebRequest request = _registeredRequest[taskId] as AsyncWebRequest;
                    // Finished and already-cancelled requests are skipped, so the result is true
                    // only when this call actually issued the cancel.
                    if(!request.IsCompleted && !request.Cancelled)
                    {
                        request.Cancel();
                        success = true;
                    }
                }
            }

            return success;
        }
        /// <summary>
        /// 指定されたタスクタイプに属するタスクにリクエストの取り消しが必要であることを通知します。
        /// </summary>
        /// <param name="typeId">取り消しを要求するタスクタイプを指定します。</param>
        /// <returns>ひとつでもリクエストの取り消しが可能な場合、true。</returns>
        public bool CancelType(int typeId)
        {
            bool success = false;

            RaiseExceptionIfDisposed();
            lock(_syncTask)
            {
                // The registry is enumerated under the lock, so no request can be added or removed
                // while cancel is issued to each match.
                foreach(DictionaryEntry cit in _registeredRequest)
                {
                    AsyncWebRequest request = cit.Value as AsyncWebRequest;
                    // A type with no registered requests leaves the result false.
                    if(typeId == request.TypeId && !request.IsCompleted && !request.Cancelled)
                    {
                        request.Cancel();
                        success = true;
                    }
                }
            }

            return success;
        }
        /// <summary>
        /// すべてのタスクにリクエストの取り消しが必要であることを通知します。
        /// </summary>
        public void CancelAll()
        {
            RaiseExceptionIfDisposed();
            lock(_syncTask)
            {
                // Unlike Cancel and CancelType, every registered entry is cancelled here
                // regardless of its state, including the synchronous request under SyncId.
                foreach(DictionaryEntry cit in _registeredRequest)
                {
                    AsyncWebRequest request = cit.Value as AsyncWebRequest;
                    request.Cancel();
                }
            }
        }
        /// <summary>
        /// すべてのタスクにリクエストの開始前に待機する時間を通知します。
        /// </summary>
        /// <param name="waitTime">リクエストの開始前に待機する時間を指定します。</param>
        public void SetTaskWaitTimeAll(int waitTime)
        {
            RaiseExceptionIfDisposed();
            lock(_syncTask)
            {
                // Index 0 is included, so every type id from 0 to maxTypeId gets the same value.
                for(int i = 0; i < _taskWaitTime.Length; i++)
                {
                    _taskWaitTime[i] = waitTime;
                }
            }
        }
        /// <summary>
        /// すべてのタスクに部分リクエストの開始前に待機する時間を通知します。
        /// </summary>
        /// <param name="waitTime">部分リクエストの開始前に待機する時間を指定します。</param>
        public void SetRequestWaitTimeAll(int waitTime)
        {
            RaiseExceptionIfDisposed();
            lock(_syncTask)
            {
                for(int i = 0; i < _requestWaitTime.Length; i++)
                {
                    _requestWaitTime[i] = waitTime;
                }
            }
        }
        /// <summary>
        /// すべてのタスクの最大同時実行数を変更します。
        /// </summary>
        /// <param name="count">すべてのタスクの最大同時実行数。</param>
        protected void SetTaskExecutionAll(int count)
        {
            lock(_syncTask)
            {
                // Valid counts run from 0 to MaxExecutionLimit inclusive.
                if(count < 0 || count > MaxExecutionLimit)
                    throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);

                for(int i = 0; i < _maxTypeRequest.Length; i++)
                {
                    _maxTypeRequest[i] = count;
                }
            }
        }
        /// <summary>
        /// 指定されたタスクの最大同時実行数を変更します。
        /// </summary>
        /// <param name="requestType">リクエストタスクタイプを指定します。</param>
        /// <param name="count">タスクの最大同時実行数。</param>
        protected void SetTaskExecution(int requestType, int count)
        {
            lock(_syncTask)
            {
                if(count < 0 || count > MaxExecutionLimit)
                    throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[1].Name);

                // requestType must lie between 0 and the maxTypeId given to the constructor,
                // otherwise the array index throws.
                _maxTypeRequest[requestType] = count;
            }
        }
        /// <summary>
        /// 指定されたタスクの開始前に待機する時間を取得します。
        /// </summary>
        /// <param name="requestType">リクエストタスクタイプを指定します。</param>
        /// <returns>
        /// タスクの開始前に待機する時間。
        /// </returns>
        protected int GetTaskWaitTime(int requestType)
        {
            int time;

            lock(_syncTask)
            {
                // The value is read under the lock so it agrees with a concurrent setter.
                time = _taskWaitTime[requestType];
            }

            return time;
        }
        /// <summary>
        /// 指定されたタスクの開始前に待機する時間を設定します。
        /// </summary>
        /// <param name="requestType">リクエストタスクタイプを指定します。</param>
        /// <param name="waitTime">タスクの開始前に待機する時間を指定します。</param>
        protected void SetTaskWaitTime(int requestType, int waitTime)
        {
            lock(_syncTask)
            {
                // The new wait applies to the next reservation made in WaitAsyncRequest. It does
                // not affect requests that are already waiting.
                _taskWaitTime[requestType] = waitTime;
            }
        }
        /// <summary>
        /// 指定されたタスクの部分リクエストの開始前に待機する時間を取得します。
        /// </summary>
        /// <param name="requestType">リクエストタスクタイプを指定します。</param>
        /// <returns>
        /// 部分リクエストの開始前に待機する時間。
        /// </returns>
        protected int GetRequestWaitTime(int requestType)
        {
            int time;

            lock(_syncTask)
            {
                time = _requestWaitTime[requestType];
            }

            return time;
        }
        /// <summary>
        /// 指定されたタスクの部分リクエストの開始前に待機する時間を設定します。
        /// </summary>
        /// <param name="requestType">リクエストタスクタイプを指定します。</param>
        /// <param name="waitTime">部分リクエストの開始前に待機する時間を指定します。</param>
        protected void SetRequestWaitTime(int requestType, int waitTime)
        {
            lock(_syncTask)
            {
                _requestWaitTime[requestType] = waitTime;
            }
        }
        #endregion

        #region Async Event

        /// <summary>
        /// 非同期リクエストで例外が発生したときに通知を受けるメソッドを表します。
        /// </summary>
        [ComVisible(false)]
        public delegate void AsyncWebExceptionEventHandler(AsyncWebRequest sender, AsyncWebExceptionEventArgs e);
        /// <summary>
        /// リクエスト処理中の状態が遷移したときに通知を受けるメソッドを表します。
        /// </summary>
        [ComVisible(false)]
        public delegate void RequestTraceEventHandler(AsyncWebRequest sender, RequestTraceEventArgs e);

        #endregion

        #region Initialize

        /// <summary>
        /// 指定された WebAPI の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="maxTypeId">予定されたタスクの最大値を指定します。</param>
        protected void InitializeComponent(int maxTypeId)
        {
            _waitRequests = new List<AsyncWebRequest>();
            _maxExecution = DefaultMaxRequest;
            _registeredRequest = new HybridDictionary();
            _nextTaskId = new Incrementer(SyncId + 1);
            _maxTypeRequest = new int[maxTypeId + 1];
            _execTypeRequest = new int[maxTypeId + 1];
            _nextTaskTime = DateTime.Now;
            _nextRequestTime = DateTime.Now;
            _taskWaitTime = new int[maxTypeId + 1];
            _requestWaitTime = new int[maxTypeId + 1];
            _interval = DefaultInterval;
            _sessionInfo = new SessionInfo();
            _formatAnalyzer = MelveNia.FormatAnalyzer.DefaultAnalyzer;
            for(int i = 0; i <= maxTypeId; i++)
            {
                _maxTypeRequest[i] = DefaultMaxTypeRequest;
                _taskWaitTime[i] = DefaultTaskWaitTime;
                _requestWaitTime[i] = DefaultRequestWaitTime;
            }
        }
        /// <summary>
        /// 非同期リクエストで、非同期通信が開始したときに呼び出されます。
        /// </summary>
        /// <param name="request">リクエスト情報。</param>
        protected virtual void OnAsyncBegin(AsyncWebRequest request)
        {
            // The pause happens before the Start trace, so observers see Start only after the
            // throttle delay has passed.
            WaitAsyncRequest(request);
            OnRequestTrace(request, new RequestTraceEventArgs(request, null, TraceState.Start));
        }
        /// <summary>
        /// 非同期リクエストで、パイプ通信が確立したときに呼び出されます。
        /// </summary>
        /// <param name="request">リクエスト情報。</param>
        /// <param name="response">レスポンス情報。</param>
        /// <param name="args">非同期で受け取ったデータ情報。</param>
        /// <param name="cancel">リクエストの取消し要求を行うかどうか。</param>
        protected virtual void OnAsyncResponse(AsyncWebRequest request, WebResponse response, EventArgs args, ref bool cancel)
        {
            OnRequestTrace(request, new RequestTraceEventArgs(request, new AsyncHttpResponse(request, response), TraceState.Receive));
        }
        /// <summary>
        /// 非同期リクエストで、非同期通信が終了したときに呼び出されます。
        /// </summary>
        /// <param name="request">リクエスト情報。</param>
        /// <param name="response">レスポンス情報。</param>
        /// <param name="args">非同期で受け取ったデータ情報。</param>
        protected virtual void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
        {
            // Unregistering is in finally so a throwing trace handler cannot leave the request
            // registered, holding a slot or blocking the next synchronous request.
            try
            {
                OnRequestTrace(request, new RequestTraceEventArgs(request, null, TraceState.End));
            }
            finally
            {
                // Only top-level requests are registered; part requests ride on their parent's
                // entry, so only the parent releases it.
                if(request.ParentRequest == null)
                {
                    // The synchronous request has no execution slot, so it only leaves the
                    // registry. Asynchronous requests also release their slot and start queued
                    // work.
                    if(request.TaskId == SyncId)
                    {
                        RemoveSyncOperation(request);
                    }
                    else
                    {
                        RemoveAsyncOperation(request);
                    }
                }
            }
        }
        /// <summary>
        /// 非同期リクエストで、分割送信の次の順番にフォーカスが移ったときに呼び出されます。
        /// </summary>
        /// <param name="request">リクエスト情報。</param>
        protected virtual void OnAsyncNextRequest(AsyncWebRequest request)
        {
            // Each part of a split request is throttled as well. Since it has a parent, only the
            // request-level spacing applies to it, not the task-level spacing.
            WaitAsyncRequest(request);
            OnRequestTrace(request, new RequestTraceEventArgs(request, null, TraceState.Continue));
        }
        /// <summary>
        /// リクエストで例外が発生したときに呼び出されます。
        /// </summary>
        /// <param name="request">例外を引き起こしたリクエストの情報。</param>
        /// <param name="args">非同期で発生した重大なエラーの情報。</param>
        protected virtual void OnTaskException(AsyncWebRequest request, AsyncWebExceptionEventArgs args)
        {
            // Without an invoker the handlers run on whatever thread raised the exception. With an
            // invoker they are marshalled and this method returns before a direct call could also
            // run them.
            if(_taskException != null)
            {
                if(_invoker != null)
                {
                    TaskExceptionInvoke(_invoker, _taskException, request, args);
                    return;
                }
                _taskException.Invoke(request, args);
            }
        }
        /// <summary>
        /// リクエスト処理中の状態が遷移した際に通知されます。
        /// </summary>
        /// <param name="request">通知を行うリクエスト。</param>
        /// <param name="args">状態遷移に関する追加情報。</param>
        protected virtual void OnRequestTrace(AsyncWebRequest request, RequestTraceEventArgs args)
        {
            // This uses the same dispatch rule as OnTaskException: marshal through the invoker if
            // one is set, otherwise call directly.
            if(_requestTrace != null)
            {
                if(_invoker != null)
                {
                    RequestTraceInvoke(_invoker, _requestTrace, request, args);
                    return;
                }
                _requestTrace.Invoke(request, args);
            }
        }
        /// <summary>
        /// 次に行うリクエストの前に一定時間停止します。
        /// </summary>
        /// <param name="request">リクエスト情報。</param>
        private void WaitAsyncRequest(AsyncWebRequest request)
        {
            // Computes a delay and reserves the following time slot under the lock, then sleeps
            // outside it so other threads can reserve their own slots meanwhile.
            int timeout = 0;
            lock(_syncTask)
            {
                DateTime now = DateTime.Now;

                // A positive span means an earlier request already reserved time beyond now, and
                // this request must queue behind it.
                TimeSpan span = _nextRequestTime - now;
                if(span.TotalMilliseconds > 0)
                {
                    // The wait is the larger of the request's own wait and its type's wait, added
                    // to the time still owed. For example, 300 ms still owed with waits of 500 and
                    // 200 gives 800, and the next slot becomes now + 800 ms.
                    timeout = Math.Max(request.WaitTime, _requestWaitTime[request.TypeId]) + (int)span.TotalMilliseconds;
                }
                else
                {
                    // Once the reserved time has passed, the wait is just the larger of the two
                    // configured values, and no credit is given for idle time.
                    timeout = Math.Max(request.WaitTime, _requestWaitTime[request.TypeId]);
                }
                // Moving the stamp forward now means a caller arriving before this wait ends is
                // spaced from the end of this wait, not from now.
                _nextRequestTime = now.AddMilliseconds(timeout);

                // Only top-level requests are spaced by task wait time; part requests of a split
                // transfer skip this block.
                if(request.ParentRequest == null)
                {
                    span = _nextTaskTime - now;
                    if(span.TotalMilliseconds > 0)
                    {
                        // For example, 1000 ms still owed with a task wait of 2000 gives 3000, and
                        // the next top-level start becomes now + 3000 ms.
                        timeout = _taskWaitTime[request.TypeId] + (int)span.TotalMilliseconds;
                    }
                    else
                    {
                        timeout = _taskWaitTime[request.TypeId];
                    }
                    _nextTaskTime = now.AddMilliseconds(timeout);
                }
            }
            // For a top-level request the value waited on here is the task-level timeout, because
            // it replaced the request-level value computed above. A zero or negative value skips
            // the wait.
            if(timeout > 0)
                request.WaitOne(timeout, false);
        }

        /// <summary>
        /// リクエストの開始に必要な情報を作成して返します。
        /// </summary>
        /// <param name="requestType">リクエストタスクタイプを指定します。</param>
        /// <param name="invoker">通知イベントの呼出し手法を指定します。</param>
        /// <param name="tag">リクエストに関するデータ情報を指定します。</param>
        protected AsyncWebRequest.AsyncRequestInfo CreateRequestInfo(int requestType, ISynchronizeInvoke invoker, object tag)
        {
            AsyncWebRequest.AsyncRequestInfo info = new AsyncWebRequest.AsyncRequestInfo();
            // The per-type wait is captured when the request is created, so later changes to the
            // type's wait do not alter this request's own value.
            info.WaitTime = _requestWaitTime[requestType];
            info.Interval = _interval;
            info.FormatAnalyzer = _formatAnalyzer;
            info.Invoker = invoker;
            info.Tag = tag;
            // Every request is wired to this instance's handlers, and these handlers carry out
            // throttling, tracing, exception dispatch and unregistering.
            info.AsyncBegin += new AsyncWebRequest.AsyncBeginEventHandler(OnAsyncBegin);
            info.AsyncResponse += new AsyncWebRequest.AsyncResponseEventHandler(OnAsyncResponse);
            info.AsyncCompleted += new AsyncWebRequest.AsyncCompletedEventHandler(OnAsyncCompleted);
            info.AsyncNextRequest += new AsyncWebRequest.AsyncNextRequestEventHandler(OnAsyncNextRequest);
            info.TaskException += new AsyncWebRequest.TaskExceptionEventHandler(OnTaskException);
            return info;
        }
        /// <summary>
        /// セッション情報を初期化して返します。
        /// </summary>
        /// <param name="info">セッション情報を指定します。</param>
        /// <param name="browserFeedback">http.config のデータリクエスト動作設定を有効にするかどうかを指定します。</param>
        private SessionInfo InitSessionInfo(SessionInfo info, bool browserFeedback)
        {
            // A clone is modified so the caller's session information keeps its own setting.
            SessionInfo tmp = info.Clone();
            tmp.HttpConfig.BrowserFeedback = browserFeedback;
            return tmp;
        }
        /// <summary>
        /// 同期型の新規タスクを登録します。
        /// </summary>
        /// <param name="request">非同期リクエスト情報。</param>
        protected void AddSyncOperation(AsyncWebRequest request)
        {
            lock(_syncTask)
            {
                // Only one synchronous request may be registered at a time. A second one on any
                // thread throws InvalidOperationException until the first is removed.
                if(!_registeredRequest.Contains(SyncId))
                {
                    request.SetTaskId(SyncId);
                    _registeredRequest[SyncId] = request;
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
        }
        /// <summary>
        /// リクエスト終了後の終了処理を行います。
        /// </summary>
        /// <param name="request">リクエスト情報。</param>
        protected void RemoveSyncOperation(AsyncWebRequest request)
        {
            lock(_syncTask)
            {
                // A request that ends after Dispose has nothing left to release.
                if(_registeredRequest == null)
                    return;
                // The request's task id is removed, and that id is SyncId for a request registered
                // through AddSyncOperation.
                _registeredRequest.Remove(request.TaskId);
            }
        }
        /// <summary>
        /// 非同期型の新規タスクを登録します。
        /// </summary>
        /// <param name="request">非同期リクエスト情報。</param>
        protected void AddAsyncOperation(AsyncWebRequest request)
        {
            int i;
            AsyncWebRequest tmp;
            lock(_syncTask)
            {
                // A fresh id is taken from the counter, which is seeded with SyncId + 1, so it
                // never collides with the synchronous key.
                request.SetTaskId(_nextTaskId.Increment());
                // The request is registered before it can start, so Cancel can find it while it is
                // still queued.
                _registeredRequest[request.TaskId] = request;
                // Every new request joins the tail of the queue first. Starting is then decided by
                // scanning the queue in order, so older waiting requests are considered before the
                // new one.
                _waitRequests.Add(request);
                // The queue is scanned only when the new request's own type has room and the total
                // is under MaxExecution.
                if(_execRequest < _maxExecution && _execTypeRequest[request.TypeId] < _maxTypeRequest[request.TypeId])
                {
                    for(i = 0; i < _waitRequests.Count && _execRequest < _maxExecution; i++)
                    {
                        tmp = _waitRequests[i];
                        // Each queued request is started only if its own type is under its
                        // per-type limit.
                        if(_execTypeRequest[tmp.TypeId] < _maxTypeRequest[tmp.TypeId])
                        {
                            _execRequest++;
                            _execTypeRequest[tmp.TypeId]++;
                            // The request is removed from the queue and counted before
                            // BeginGetResponse, so the counters already include it if it completes
                            // and releases its slot straight away.
                            _waitRequests.RemoveAt(i--);
                            tmp.BeginGetResponse();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// リクエスト終了後の終了処理を行います。
        /// </summary>
        /// <param name="request">リクエスト情報。</param>
        protected void RemoveAsyncOperation(AsyncWebRequest request)
        {
            int i;
            AsyncWebRequest tmp;
            lock(_syncTask)
            {
                // A request that ends after Dispose has nothing left to release.
                if(_registeredRequest == null)
                    return;
                _registeredRequest.Remove(request.TaskId);
                // The finished request's slot is released before the scan, so its type can
                // immediately admit a queued request.
                _execRequest--;
                _execTypeRequest[request.TypeId]--;
                // With an empty queue the release is all that happens.
                if(_waitRequests.Count > 0)
                {
                    for(i = 0; i < _waitRequests.Count && _execRequest < _maxExecution; i++)
                    {
                        tmp = _waitRequests[i];
                        // Here the scan admits queued requests by per-type limit while the total
                        // stays under MaxExecution.
                        if(_execTypeRequest[tmp.TypeId] < _maxTypeRequest[tmp.TypeId])
                        {
                            _execRequest++;
                            _execTypeRequest[tmp.TypeId]++;
                            _waitRequests.RemoveAt(i--);
                            tmp.BeginGetResponse();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 指定されたコントロールのスレッドで、指定されたデリゲートを同期で実行します。
        /// </summary>
        /// <param name="invoker">実行対象のデリゲートを実行するスレッドを制御する ISynchronizeInvoke オブジェクト。</param>
        /// <param name="callback">マーシャリングするデリゲートを指定します。</param>
        /// <param name="sender">通知を行うオブジェクトを指定します。</param>
        /// <param name="args">イベントのデータを指定します。</param>
        protected static void TaskExceptionInvoke(ISynchronizeInvoke invoker, AsyncWebExceptionEventHandler callback, AsyncWebRequest sender, AsyncWebExceptionEventArgs args)
        {
            if(callback != null)
            {
                // When the current thread is already the invoker's thread, or no invoker is given,
                // the callback runs inline without marshalling.
                if(invoker != null && invoker.InvokeRequired)
                {
                    // ISynchronizeInvoke.Invoke blocks the worker thread until the handler returns
                    // on the invoker's thread, so a slow handler delays the request.
                    invoker.Invoke(new InvokeDelegate(delegate() { callback.Invoke(sender, args); }), null);
                }
                else
                {
                    callback.Invoke(sender, args);
                }
            }
        }
        /// <summary>
        /// 指定されたコントロールのスレッドで、指定されたデリゲートを同期で実行します。
        /// </summary>
        /// <param name="invoker">実行対象のデリゲートを実行するスレッドを制御する ISynchronizeInvoke オブジェクト。</param>
        /// <param name="callback">マーシャリングするデリゲートを指定します。</param>
        /// <param name="sender">通知を行うオブジェクトを指定します。</param>
        /// <param name="args">イベントのデータを指定します。</param>
        protected static void RequestTraceInvoke(ISynchronizeInvoke invoker, RequestTraceEventHandler callback, AsyncWebRequest sender, RequestTraceEventArgs args)
        {
            if(callback != null)
            {
                if(invoker != null && invoker.InvokeRequired)
                {
                    // This is the same blocking marshal as TaskExceptionInvoke, applied to trace
                    // callbacks.
                    invoker.Invoke(new InvokeDelegate(delegate() { callback.Invoke(sender, args); }), null);
                }
                else
                {
                    callback.Invoke(sender, args);
                }
            }
        }
        /// <summary>
        /// デリゲートを引数で指定します。
        /// </summary>
        [ComVisible(false)]
        public delegate void InvokeDelegate();

        #endregion

        #region HttpDownloadText

        private HttpDownloadTextCompletedEventHandler _httpDownloadTextCompleted;

        /// <summary>
        /// HttpDownloadTextRequest の新しいインスタンスを作成して返します。
        /// </summary>
        /// <param name="invoker">通知イベントの呼出し手法を指定します。</param>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="url">WEB ページの URL を指定します。</param>
        /// <param name="referer">参照元のページの URL を指定します。</param>
        /// <param name="param">データ送信に使用するパラメータを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        /// <param name="completed">応答受け取り完了通知を受けるデリゲートを指定します。</param>
        private HttpDownloadTextRequest CreateHttpDownloadTextRequest(ISynchronizeInvoke invoker, SessionInfo sessionInfo, string url, string referer, string param, object tag, HttpDownloadTextCompletedEventHandler completed)
        {
            // Text downloads use type id 1, so they share per-type limits and waits with FTP
            // download and FTP upload, which also use 1.
            AsyncWebRequest.AsyncRequestInfo info = CreateRequestInfo(1, invoker, tag);
            HttpDownloadTextRequest tmp = new HttpDownloadTextRequest(info, sessionInfo);
            // The parameters are set before the completed handler is attached; nothing is
            // registered or started until the caller passes the request on.
            tmp.SetParam(url, referer, param);
            tmp.DownloadTextCompleted += completed;
            return tmp;
        }
        /// <summary>
        /// 設定を一時保存し、 WebAPI の WebAPI.SessionInfo.HttpConfig を使用して、WEB ページを STRING として同期通信でダウンロードします。
        /// </summary>
        /// <param name="url">WEB ページの URL を指定します。</param>
        /// <param name="referer">参照元のページの URL を指定します。</param>
        /// <param name="param">データ送信に使用するパラメータを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        protected HttpDownloadTextResponse HttpDownloadText(string url, string referer, string param, object tag)
        {
            // A clone of the shared session information is passed instead of the instance itself.
            return HttpDownloadText(_invoker, _sessionInfo.Clone(), url, referer, param, tag, _httpDownloadTextCompleted);
        }
        /// <summary>
        /// 設定を一時保存し、 指定したセッション情報を使用して、WEB ページを STRING として同期通信でダウンロードします。
        /// </summary>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="url">WEB ページの URL を指定します。</param>
        /// <param name="referer">参照元のページの URL を指定します。</param>
        /// <param name="param">データ送信に使用するパラメータを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        protected HttpDownloadTextResponse HttpDownloadText(SessionInfo sessionInfo, string url, string referer, string param, object tag)
        {
            return HttpDownloadText(_invoker, sessionInfo, url, referer, param, tag, _httpDownloadTextCompleted);
        }
        /// <summary>
        /// 設定を一時保存し、 指定したセッション情報を使用して、WEB ページを STRING として同期通信でダウンロードします。
        /// </summary>
        /// <param name="invoker">通知イベントの呼出し手法を指定します。</param>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="url">WEB ページの URL を指定します。</param>
        /// <param name="referer">参照元のページの URL を指定します。</param>
        /// <param name="param">データ送信に使用するパラメータを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        /// <param name="completed">応答受け取り完了通知を受けるデリゲートを指定します。</param>
        protected HttpDownloadTextResponse HttpDownloadText(ISynchronizeInvoke invoker, SessionInfo sessionInfo, string url, string referer, string param, object tag, HttpDownloadTextCompletedEventHandler completed)
        {
            HttpDownloadTextRequest request = CreateHttpDownloadTextRequest(invoker, sessionInfo, url, referer, param, tag, completed);
            // Registering under SyncId throws if another synchronous request is still registered,
            // so the request is never started in that case.
            AddSyncOperation(request);
            // The as-cast yields null if GetResponse returns any other response type.
            return request.GetResponse() as HttpDownloadTextResponse;
        }
        /// <summary>
        /// 設定を一時保存し、 WebAPI の WebAPI.SessionInfo.HttpConfig を使用して、WEB ページを STRING として非同期通信でダウンロードします。
        /// </summary>
        /// <param name="url">WEB ページの URL を指定します。</param>
        /// <param name="referer">参照元のページの URL を指定します。</param>
        /// <param name="param">データ送信に使用するパラメータを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        protected int HttpDownloadTextAsync(string url, string referer, string param, object tag)
        {
            // The default overload passes the instance's invoker and its text-completed handlers
            // as they stand when this call is made.
            return HttpDownloadTextAsync(_invoker, _sessionInfo.Clone(), url, referer, param, tag, _httpDownloadTextCompleted);
        }
        /// <summary>
        /// 設定を一時保存し、 指定したセッション情報を使用して、WEB ページを STRING として非同期通信でダウンロードします。
        /// </summary>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="url">WEB ページの URL を指定します。</param>
        /// <param name="referer">参照元のページの URL を指定します。</param>
        /// <param name="param">データ送信に使用するパラメータを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        protected int HttpDownloadTextAsync(SessionInfo sessionInfo, string url, string referer, string param, object tag)
        {
            return HttpDownloadTextAsync(_invoker, sessionInfo, url, referer, param, tag, _httpDownloadTextCompleted);
        }
        /// <summary>
        /// 設定を一時保存し、 指定したセッション情報を使用して、WEB ページを STRING として非同期通信でダウンロードします。
        /// </summary>
        /// <param name="invoker">通知イベントの呼出し手法を指定します。</param>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="url">WEB ページの URL を指定します。</param>
        /// <param name="referer">参照元のページの URL を指定します。</param>
        /// <param name="param">データ送信に使用するパラメータを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        /// <param name="completed">応答受け取り完了通知を受けるデリゲートを指定します。</param>
        protected int HttpDownloadTextAsync(ISynchronizeInvoke invoker, SessionInfo sessionInfo, string url, string referer, string param, object tag, HttpDownloadTextCompletedEventHandler completed)
        {
            HttpDownloadTextRequest request = CreateHttpDownloadTextRequest(invoker, sessionInfo, url, referer, param, tag, completed);
            // The request may start inside this call if a slot is free; otherwise it waits in the
            // queue until a finishing request frees one.
            AddAsyncOperation(request);
            // The returned id is the key that Cancel accepts. It is assigned inside
            // AddAsyncOperation, so it is read only after that call.
            return request.TaskId;
        }

        #endregion

        #region HttpDownloadStream

        private HttpDownloadStreamBeginEventHandler _httpDownloadStreamBegin;
        private HttpDownloadStreamProgressEventHandler _httpDownloadStreamProgress;
        private HttpDownloadStreamCompletedEventHandler _httpDownloadStreamCompleted;

        /// <summary>
        /// HttpDownloadStreamRequest の新しいインスタンスを作成して返します。
        /// </summary>
        /// <param name="invoker">通知イベントの呼出し手法を指定します。</param>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="url">WEB ページの URL を指定します。</param>
        /// <param name="referer">参照元のページの URL を指定します。</param>
        /// <param name="param">データ送信に使用するパラメータを指定します。</param>
        /// <param name="stream">データダウンロード先のストリームを指定します。</param>
        /// <param name="start">取得するストリームデータの開始位置を指定します。</param>
        /// <param name="length">取得するストリームデータの長さを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        /// <param name="begin">ダウンロードの開始通知を受けるデリゲートを指定します。</param>
        /// <param name="progress">ダウンロードの進捗通知を受けるデリゲートを指定します。</param>
        /// <param name="completed">応答受け取り完了通知を受けるデリゲートを指定します。</param>
        private HttpDownloadStreamRequest CreateHttpDownloadStreamRequest(ISynchronizeInvoke invoker, SessionInfo sessionInfo, string url, string referer, string param, Stream stream, int start, int length, object tag, HttpDownloadStreamBeginEventHandler begin, HttpDownloadStreamProgressEventHandler progress, HttpDownloadStreamCompletedEventHandler completed)
        {
            // Stream downloads use type id 2, which gives them limits and waits separate from text
            // downloads.
            AsyncWebRequest.AsyncRequestInfo info = CreateRequestInfo(2, invoker, tag);
            HttpDownloadStreamRequest tmp = new HttpDownloadStreamRequest(info, sessionInfo);
            tmp.SetParam(url, referer, param, stream, start, length);
            tmp.DownloadStreamBegin += begin;
            tmp.DownloadStreamProgress += progress;
            tmp.DownloadStreamCompleted += completed;
            return tmp;
        }
        /// <summary>
        /// 設定を一時保存し、 WebAPI の WebAPI.SessionInfo.HttpConfig を使用して、WEB ページを BINARY として同期通信でダウンロードします。
        /// </summary>
        /// <param name="url">WEB ページの URL を指定します。</param>
        /// <param name="referer">参照元のページの URL を指定します。</param>
        /// <param name="param">データ送信に使用するパラメータを指定します。</param>
        /// <param name="stream">データダウンロード先のストリームを指定します。</param>
        /// <param name="start">取得するストリームデータの開始位置を指定します。</param>
        /// <param name="length">取得するストリームデータの長さを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        protected HttpDownloadStreamResponse HttpDownloadStream(string url, string referer, string param, Stream stream, int start, int length, object tag)
        {
            // The handler fields are read when this call is made. Handlers added to the events
            // after this point do not reach this request.
            return HttpDownloadStream(_invoker, _sessionInfo.Clone(), url, referer, param, stream, start, length, tag, _httpDownloadStreamBegin, _httpDownloadStreamProgress, _httpDownloadStreamCompleted);
        }
        /// <summary>
        /// 設定を一時保存し、 指定したセッション情報を使用して、WEB ページを BINARY として同期通信でダウンロードします。
        /// </summary>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="url">WEB ページの URL を指定します。</param>
        /// <param name="referer">参照元のページの URL を指定します。</param>
        /// <param name="param">データ送信に使用するパラメータを指定します。</param>
        /// <param name="stream">データダウンロード先のストリームを指定します。</param>
        /// <param name="start">取得するストリームデータの開始位置を指定します。</param>
        /// <param name="length">取得するストリームデータの長さを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        protected HttpDownloadStreamResponse HttpDownloadStream(SessionInfo sessionInfo, string url, string referer, string param, Stream stream, int start, int length, object tag)
        {
            return HttpDownloadStream(_invoker, sessionInfo, url, referer, param, stream, start, length, tag, _httpDownloadStreamBegin, _httpDownloadStreamProgress, _httpDownloadStreamCompleted);
        }
        /// <summary>
        /// 設定を一時保存し、 指定したセッション情報を使用して、WEB ページを BINARY として同期通信でダウンロードします。
        /// </summary>
        /// <param name="invoker">通知イベントの呼出し手法を指定します。</param>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="url">WEB ページの URL を指定します。</param>
        /// <param name="referer">参照元のページの URL を指定します。</param>
        /// <param name="param">データ送信に使用するパラメータを指定します。</param>
        /// <param name="stream">データダウンロード先のストリームを指定します。</param>
        /// <param name="start">取得するストリームデータの開始位置を指定します。</param>
        /// <param name="length">取得するストリームデータの長さを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        /// <param name="begin">ダウンロードの開始通知を受けるデリゲートを指定します。</param>
        /// <param name="progress">ダウンロードの進捗通知を受けるデリゲートを指定します。</param>
        /// <param name="completed">応答受け取り完了通知を受けるデリゲートを指定します。</param>
        protected HttpDownloadStreamResponse HttpDownloadStream(ISynchronizeInvoke invoker, SessionInfo sessionInfo, string url, string referer, string param, Stream stream, int start, int length, object tag, HttpDownloadStreamBeginEventHandler begin, HttpDownloadStreamProgressEventHandler progress, HttpDownloadStreamCompletedEventHandler completed)
        {
            HttpDownloadStreamRequest request = CreateHttpDownloadStreamRequest(invoker, sessionInfo, url, referer, param, stream, start, length, tag, begin, progress, completed);
            AddSyncOperation(request);
            // This blocks the calling thread until the response is returned, and the event
            // handlers may run on another thread during that time.
            return request.GetResponse() as HttpDownloadStreamResponse;
        }
        /// <summary>
        /// 設定を一時保存し、 WebAPI の WebAPI.SessionInfo.HttpConfig を使用して、WEB ページを BINARY として非同期通信でダウンロードします。
        /// </summary>
        /// <param name="url">WEB ページの URL を指定します。</param>
        /// <param name="referer">参照元のページの URL を指定します。</param>
        /// <param name="param">データ送信に使用するパラメータを指定します。</param>
        /// <param name="stream">データダウンロード先のストリームを指定します。</param>
        /// <param name="start">取得するストリームデータの開始位置を指定します。</param>
        /// <param name="length">取得するストリームデータの長さを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        protected int HttpDownloadStreamAsync(string url, string referer, string param, Stream stream, int start, int length, object tag)
        {
            return HttpDownloadStreamAsync(_invoker, _sessionInfo.Clone(), url, referer, param, stream, start, length, tag, _httpDownloadStreamBegin, _httpDownloadStreamProgress, _httpDownloadStreamCompleted);
        }
        /// <summary>
        /// 設定を一時保存し、 指定したセッション情報を使用して、WEB ページを BINARY として非同期通信でダウンロードします。
        /// </summary>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="url">WEB ページの URL を指定します。</param>
        /// <param name="referer">参照元のページの URL を指定します。</param>
        /// <param name="param">データ送信に使用するパラメータを指定します。</param>
        /// <param name="stream">データダウンロード先のストリームを指定します。</param>
        /// <param name="start">取得するストリームデータの開始位置を指定します。</param>
        /// <param name="length">取得するストリームデータの長さを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        protected int HttpDownloadStreamAsync(SessionInfo sessionInfo, string url, string referer, string param, Stream stream, int start, int length, object tag)
        {
            return HttpDownloadStreamAsync(_invoker, sessionInfo, url, referer, param, stream, start, length, tag, _httpDownloadStreamBegin, _httpDownloadStreamProgress, _httpDownloadStreamCompleted);
        }
        /// <summary>
        /// 設定を一時保存し、 指定したセッション情報を使用して、WEB ページを BINARY として非同期通信でダウンロードします。
        /// </summary>
        /// <param name="invoker">通知イベントの呼出し手法を指定します。</param>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="url">WEB ページの URL を指定します。</param>
        /// <param name="referer">参照元のページの URL を指定します。</param>
        /// <param name="param">データ送信に使用するパラメータを指定します。</param>
        /// <param name="stream">データダウンロード先のストリームを指定します。</param>
        /// <param name="start">取得するストリームデータの開始位置を指定します。</param>
        /// <param name="length">取得するストリームデータの長さを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        /// <param name="begin">ダウンロードの開始通知を受けるデリゲートを指定します。</param>
        /// <param name="progress">ダウンロードの進捗通知を受けるデリゲートを指定します。</param>
        /// <param name="completed">応答受け取り完了通知を受けるデリゲートを指定します。</param>
        protected int HttpDownloadStreamAsync(ISynchronizeInvoke invoker, SessionInfo sessionInfo, string url, string referer, string param, Stream stream, int start, int length, object tag, HttpDownloadStreamBeginEventHandler begin, HttpDownloadStreamProgressEventHandler progress, HttpDownloadStreamCompletedEventHandler completed)
        {
            HttpDownloadStreamRequest request = CreateHttpDownloadStreamRequest(invoker, sessionInfo, url, referer, param, stream, start, length, tag, begin, progress, completed);
            AddAsyncOperation(request);
            return request.TaskId;
        }

        #endregion

        #region HttpDownloadFile

        private HttpDownloadFileBeginEventHandler _httpDownloadFileBegin;
        private HttpDownloadFileProgressEventHandler _httpDownloadFileProgress;
        private HttpDownloadFileCompletedEventHandler _httpDownloadFileCompleted;

        /// <summary>
        /// HttpDownloadFileRequest の新しいインスタンスを作成して返します。
        /// </summary>
        /// <param name="invoker">通知イベントの呼出し手法を指定します。</param>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="url">WEB ページの URL を指定します。</param>
        /// <param name="referer">参照元のページの URL を指定します。</param>
        /// <param name="param">データ送信に使用するパラメータを指定します。</param>
        /// <param name="path">データダウンロード先のファイルパスを指定します。</param>
        /// <param name="start">取得するストリームデータの開始位置を指定します。</param>
        /// <param name="length">取得するストリームデータの長さを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        /// <param name="begin">ダウンロードの開始通知を受けるデリゲートを指定します。</param>
        /// <param name="progress">ダウンロードの進捗通知を受けるデリゲートを指定します。</param>
        /// <param name="completed">応答受け取り完了通知を受けるデリゲートを指定します。</param>
        private HttpDownloadFileRequest CreateHttpDownloadFileRequest(ISynchronizeInvoke invoker, SessionInfo sessionInfo, string url, string referer, string param, string path, int start, int length, object tag, HttpDownloadFileBeginEventHandler begin, HttpDownloadFileProgressEventHandler progress, HttpDownloadFileCompletedEventHandler completed)
        {
            // File downloads over HTTP use type id 3.
            AsyncWebRequest.AsyncRequestInfo info = CreateRequestInfo(3, invoker, tag);
            HttpDownloadFileRequest tmp = new HttpDownloadFileRequest(info, sessionInfo);
            tmp.SetParam(url, referer, param, path, start, length);
            tmp.DownloadFileBegin += begin;
            tmp.DownloadFileProgress += progress;
            tmp.DownloadFileCompleted += completed;
            return tmp;
        }
        /// <summary>
        /// 設定を一時保存し、 WebAPI の WebAPI.SessionInfo.HttpConfig を使用して、WEB ページを BINARY として同期通信でダウンロードします。
        /// </summary>
        /// <param name="url">WEB ページの URL を指定します。</param>
        /// <param name="referer">参照元のページの URL を指定します。</param>
        /// <param name="param">データ送信に使用するパラメータを指定します。</param>
        /// <param name="path">データダウンロード先のファイルパスを指定します。</param>
        /// <param name="start">取得するストリームデータの開始位置を指定します。</param>
        /// <param name="length">取得するストリームデータの長さを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        protected HttpDownloadFileResponse HttpDownloadFile(string url, string referer, string param, string path, int start, int length, object tag)
        {
            // A cloned session is used, so this request keeps the settings that were in effect
            // when it was created.
            return HttpDownloadFile(_invoker, _sessionInfo.Clone(), url, referer, param, path, start, length, tag, _httpDownloadFileBegin, _httpDownloadFileProgress, _httpDownloadFileCompleted);
        }
        /// <summary>
        /// 設定を一時保存し、 指定したセッション情報を使用して、WEB ページを BINARY として同期通信でダウンロードします。
        /// </summary>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="url">WEB ページの URL を指定します。</param>
        /// <param name="referer">参照元のページの URL を指定します。</param>
        /// <param name="param">データ送信に使用するパラメータを指定します。</param>
        /// <param name="path">データダウンロード先のファイルパスを指定します。</param>
        /// <param name="start">取得するストリームデータの開始位置を指定します。</param>
        /// <param name="length">取得するストリームデータの長さを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        protected HttpDownloadFileResponse HttpDownloadFile(SessionInfo sessionInfo, string url, string referer, string param, string path, int start, int length, object tag)
        {
            return HttpDownloadFile(_invoker, sessionInfo, url, referer, param, path, start, length, tag, _httpDownloadFileBegin, _httpDownloadFileProgress, _httpDownloadFileCompleted);
        }
        /// <summary>
        /// 設定を一時保存し、 指定したセッション情報を使用して、WEB ページを BINARY として同期通信でダウンロードします。
        /// </summary>
        /// <param name="invoker">通知イベントの呼出し手法を指定します。</param>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="url">WEB ページの URL を指定します。</param>
        /// <param name="referer">参照元のページの URL を指定します。</param>
        /// <param name="param">データ送信に使用するパラメータを指定します。</param>
        /// <param name="path">データダウンロード先のファイルパスを指定します。</param>
        /// <param name="start">取得するストリームデータの開始位置を指定します。</param>
        /// <param name="length">取得するストリームデータの長さを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        /// <param name="begin">ダウンロードの開始通知を受けるデリゲートを指定します。</param>
        /// <param name="progress">ダウンロードの進捗通知を受けるデリゲートを指定します。</param>
        /// <param name="completed">応答受け取り完了通知を受けるデリゲートを指定します。</param>
        protected HttpDownloadFileResponse HttpDownloadFile(ISynchronizeInvoke invoker, SessionInfo sessionInfo, string url, string referer, string param, string path, int start, int length, object tag, HttpDownloadFileBeginEventHandler begin, HttpDownloadFileProgressEventHandler progress, HttpDownloadFileCompletedEventHandler completed)
        {
            HttpDownloadFileRequest request = CreateHttpDownloadFileRequest(invoker, sessionInfo, url, referer, param, path, start, length, tag, begin, progress, completed);
            AddSyncOperation(request);
            return request.GetResponse() as HttpDownloadFileResponse;
        }
        /// <summary>
        /// 設定を一時保存し、 WebAPI の WebAPI.SessionInfo.HttpConfig を使用して、WEB ページを BINARY として非同期通信でダウンロードします。
        /// </summary>
        /// <param name="url">WEB ページの URL を指定します。</param>
        /// <param name="referer">参照元のページの URL を指定します。</param>
        /// <param name="param">データ送信に使用するパラメータを指定します。</param>
        /// <param name="path">データダウンロード先のファイルパスを指定します。</param>
        /// <param name="start">取得するストリームデータの開始位置を指定します。</param>
        /// <param name="length">取得するストリームデータの長さを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        protected int HttpDownloadFileAsync(string url, string referer, string param, string path, int start, int length, object tag)
        {
            return HttpDownloadFileAsync(_invoker, _sessionInfo.Clone(), url, referer, param, path, start, length, tag, _httpDownloadFileBegin, _httpDownloadFileProgress, _httpDownloadFileCompleted);
        }
        /// <summary>
        /// 設定を一時保存し、 指定したセッション情報を使用して、WEB ページを BINARY として非同期通信でダウンロードします。
        /// </summary>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="url">WEB ページの URL を指定します。</param>
        /// <param name="referer">参照元のページの URL を指定します。</param>
        /// <param name="param">データ送信に使用するパラメータを指定します。</param>
        /// <param name="path">データダウンロード先のファイルパスを指定します。</param>
        /// <param name="start">取得するストリームデータの開始位置を指定します。</param>
        /// <param name="length">取得するストリームデータの長さを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        protected int HttpDownloadFileAsync(SessionInfo sessionInfo, string url, string referer, string param, string path, int start, int length, object tag)
        {
            return HttpDownloadFileAsync(_invoker, sessionInfo, url, referer, param, path, start, length, tag, _httpDownloadFileBegin, _httpDownloadFileProgress, _httpDownloadFileCompleted);
        }
        /// <summary>
        /// 設定を一時保存し、 指定したセッション情報を使用して、WEB ページを BINARY として非同期通信でダウンロードします。
        /// </summary>
        /// <param name="invoker">通知イベントの呼出し手法を指定します。</param>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="url">WEB ページの URL を指定します。</param>
        /// <param name="referer">参照元のページの URL を指定します。</param>
        /// <param name="param">データ送信に使用するパラメータを指定します。</param>
        /// <param name="path">データダウンロード先のファイルパスを指定します。</param>
        /// <param name="start">取得するストリームデータの開始位置を指定します。</param>
        /// <param name="length">取得するストリームデータの長さを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        /// <param name="begin">ダウンロードの開始通知を受けるデリゲートを指定します。</param>
        /// <param name="progress">ダウンロードの進捗通知を受けるデリゲートを指定します。</param>
        /// <param name="completed">応答受け取り完了通知を受けるデリゲートを指定します。</param>
        protected int HttpDownloadFileAsync(ISynchronizeInvoke invoker, SessionInfo sessionInfo, string url, string referer, string param, string path, int start, int length, object tag, HttpDownloadFileBeginEventHandler begin, HttpDownloadFileProgressEventHandler progress, HttpDownloadFileCompletedEventHandler completed)
        {
            HttpDownloadFileRequest request = CreateHttpDownloadFileRequest(invoker, sessionInfo, url, referer, param, path, start, length, tag, begin, progress, completed);
            AddAsyncOperation(request);
            return request.TaskId;
        }

        #endregion

        #region FtpListDirectory

        private FtpListDirectoryCompletedEventHandler _ftpListDirectoryCompleted;

        /// <summary>
        /// FtpListDirectoryRequest の新しいインスタンスを作成して返します。
        /// </summary>
        /// <param name="invoker">通知イベントの呼出し手法を指定します。</param>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="remotePath">ディレクトリのパスを指定します。</param>
        /// <param name="isDetails">詳細情報を取得するかどうかを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        /// <param name="completed">応答受け取り完了通知を受けるデリゲートを指定します。</param>
        private FtpListDirectoryRequest CreateFtpListDirectoryRequest(ISynchronizeInvoke invoker, SessionInfo sessionInfo, string remotePath, bool isDetails, object tag, FtpListDirectoryCompletedEventHandler completed)
        {
            // Directory listings use type id 4. The constructor's maxTypeId must therefore be at
            // least 4, or CreateRequestInfo's array index throws here.
            AsyncWebRequest.AsyncRequestInfo info = CreateRequestInfo(4, invoker, tag);
            FtpListDirectoryRequest tmp = new FtpListDirectoryRequest(info, sessionInfo);
            tmp.SetParam(remotePath, isDetails);
            tmp.FtpListDirectoryCompleted += completed;
            return tmp;
        }
        /// <summary>
        /// 設定を一時保存し、 WebAPI の WebAPI.SessionInfo.FtpConfig を使用して、FTP サーバのディレクトリ一覧取得を同期通信で行います。
        /// </summary>
        /// <param name="remotePath">ディレクトリのパスを指定します。</param>
        /// <param name="isDetails">詳細情報を取得するかどうかを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        protected FtpListDirectoryResponse FtpListDirectory(string remotePath, bool isDetails, object tag)
        {
            return FtpListDirectory(_invoker, _sessionInfo.Clone(), remotePath, isDetails, tag, _ftpListDirectoryCompleted);
        }
        /// <summary>
        /// 設定を一時保存し、 指定したセッション情報を使用して、FTP サーバのディレクトリ一覧取得を同期通信で行います。
        /// </summary>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="remotePath">ディレクトリのパスを指定します。</param>
        /// <param name="isDetails">詳細情報を取得するかどうかを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        protected FtpListDirectoryResponse FtpListDirectory(SessionInfo sessionInfo, string remotePath, bool isDetails, object tag)
        {
            return FtpListDirectory(_invoker, sessionInfo, remotePath, isDetails, tag, _ftpListDirectoryCompleted);
        }
        /// <summary>
        /// 設定を一時保存し、 指定したセッション情報を使用して、FTP サーバのディレクトリ一覧取得を同期通信で行います。
        /// </summary>
        /// <param name="invoker">通知イベントの呼出し手法を指定します。</param>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="remotePath">ディレクトリのパスを指定します。</param>
        /// <param name="isDetails">詳細情報を取得するかどうかを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        /// <param name="completed">応答受け取り完了通知を受けるデリゲートを指定します。</param>
        protected FtpListDirectoryResponse FtpListDirectory(ISynchronizeInvoke invoker, SessionInfo sessionInfo, string remotePath, bool isDetails, object tag, FtpListDirectoryCompletedEventHandler completed)
        {
            FtpListDirectoryRequest request = CreateFtpListDirectoryRequest(invoker, sessionInfo, remotePath, isDetails, tag, completed);
            AddSyncOperation(request);
            return request.GetResponse() as FtpListDirectoryResponse;
        }
        /// <summary>
        /// 設定を一時保存し、 WebAPI の WebAPI.SessionInfo.FtpConfig を使用して、FTP サーバのディレクトリ一覧取得を非同期通信で行います。
        /// </summary>
        /// <param name="remotePath">ディレクトリのパスを指定します。</param>
        /// <param name="isDetails">詳細情報を取得するかどうかを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        protected int FtpListDirectoryAsync(string remotePath, bool isDetails, object tag)
        {
            return FtpListDirectoryAsync(_invoker, _sessionInfo.Clone(), remotePath, isDetails, tag, _ftpListDirectoryCompleted);
        }
        /// <summary>
        /// 設定を一時保存し、 指定したセッション情報を使用して、FTP サーバのディレクトリ一覧取得を非同期通信で行います。
        /// </summary>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="remotePath">ディレクトリのパスを指定します。</param>
        /// <param name="isDetails">詳細情報を取得するかどうかを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        protected int FtpListDirectoryAsync(SessionInfo sessionInfo, string remotePath, bool isDetails, object tag)
        {
            return FtpListDirectoryAsync(_invoker, sessionInfo, remotePath, isDetails, tag, _ftpListDirectoryCompleted);
        }
        /// <summary>
        /// 設定を一時保存し、 指定したセッション情報を使用して、FTP サーバのディレクトリ一覧取得を非同期通信で行います。
        /// </summary>
        /// <param name="invoker">通知イベントの呼出し手法を指定します。</param>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="remotePath">ディレクトリのパスを指定します。</param>
        /// <param name="isDetails">詳細情報を取得するかどうかを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        /// <param name="completed">応答受け取り完了通知を受けるデリゲートを指定します。</param>
        protected int FtpListDirectoryAsync(ISynchronizeInvoke invoker, SessionInfo sessionInfo, string remotePath, bool isDetails, object tag, FtpListDirectoryCompletedEventHandler completed)
        {
            FtpListDirectoryRequest request = CreateFtpListDirectoryRequest(invoker, sessionInfo, remotePath, isDetails, tag, completed);
            AddAsyncOperation(request);
            return request.TaskId;
        }

        #endregion

        #region FtpDownloadFile

        private FtpDownloadFileBeginEventHandler _ftpDownloadFileBegin;
        private FtpDownloadFileProgressEventHandler _ftpDownloadFileProgress;
        private FtpDownloadFileCompletedEventHandler _ftpDownloadFileCompleted;

        /// <summary>
        /// FtpDownloadFileRequest の新しいインスタンスを作成して返します。
        /// </summary>
        /// <param name="invoker">通知イベントの呼出し手法を指定します。</param>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="localPath">ローカルファイルのパスを指定します。</param>
        /// <param name="remotePath">リモートファイルのパスを指定します。</param>
        /// <param name="useBinary">バイナリ モードまたは ASCII モードで転送を行うかどうかを指定します。</param>
        /// <param name="start">取得するストリームデータの開始位置を指定します。</param>
        /// <param name="length">取得するストリームデータの長さを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        /// <param name="begin">ダウンロードの開始通知を受けるデリゲートを指定します。</param>
        /// <param name="progress">ダウンロードの進捗通知を受けるデリゲートを指定します。</param>
        /// <param name="completed">応答受け取り完了通知を受けるデリゲートを指定します。</param>
        private FtpDownloadFileRequest CreateFtpDownloadFileRequest(ISynchronizeInvoke invoker, SessionInfo sessionInfo, string localPath, string remotePath, bool useBinary, long start, long length, object tag, FtpDownloadFileBeginEventHandler begin, FtpDownloadFileProgressEventHandler progress, FtpDownloadFileCompletedEventHandler completed)
        {
            // FTP downloads share type id 1 with text downloads and FTP uploads.
            AsyncWebRequest.AsyncRequestInfo info = CreateRequestInfo(1, invoker, tag);
            FtpDownloadFileRequest tmp = new FtpDownloadFileRequest(info, sessionInfo);
            tmp.SetParam(localPath, remotePath, useBinary, start, length);
            tmp.FtpDownloadFileBegin += begin;
            tmp.FtpDownloadFileProgress += progress;
            tmp.FtpDownloadFileCompleted += completed;
            return tmp;
        }
        /// <summary>
        /// 設定を一時保存し、 WebAPI の WebAPI.SessionInfo.FtpConfig を使用して、FTP サーバのファイルをローカルファイルに同期通信でダウンロードします。
        /// </summary>
        /// <param name="localPath">ローカルファイルのパスを指定します。</param>
        /// <param name="remotePath">リモートファイルのパスを指定します。</param>
        /// <param name="useBinary">バイナリ モードまたは ASCII モードで転送を行うかどうかを指定します。</param>
        /// <param name="start">取得するストリームデータの開始位置を指定します。</param>
        /// <param name="length">取得するストリームデータの長さを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        protected FtpDownloadFileResponse FtpDownloadFile(string localPath, string remotePath, bool useBinary, long start, long length, object tag)
        {
            // The FTP start and length are long, unlike the int range used by the HTTP stream and
            // file downloads.
            return FtpDownloadFile(_invoker, _sessionInfo.Clone(), localPath, remotePath, useBinary, start, length, tag, _ftpDownloadFileBegin, _ftpDownloadFileProgress, _ftpDownloadFileCompleted);
        }
        /// <summary>
        /// 設定を一時保存し、 指定したセッション情報を使用して、FTP サーバのファイルをローカルファイルに同期通信でダウンロードします。
        /// </summary>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="localPath">ローカルファイルのパスを指定します。</param>
        /// <param name="remotePath">リモートファイルのパスを指定します。</param>
        /// <param name="useBinary">バイナリ モードまたは ASCII モードで転送を行うかどうかを指定します。</param>
        /// <param name="start">取得するストリームデータの開始位置を指定します。</param>
        /// <param name="length">取得するストリームデータの長さを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        protected FtpDownloadFileResponse FtpDownloadFile(SessionInfo sessionInfo, string localPath, string remotePath, bool useBinary, long start, long length, object tag)
        {
            return FtpDownloadFile(_invoker, sessionInfo, localPath, remotePath, useBinary, start, length, tag, _ftpDownloadFileBegin, _ftpDownloadFileProgress, _ftpDownloadFileCompleted);
        }
        /// <summary>
        /// 設定を一時保存し、 指定したセッション情報を使用して、FTP サーバのファイルをローカルファイルに同期通信でダウンロードします。
        /// </summary>
        /// <param name="invoker">通知イベントの呼出し手法を指定します。</param>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="localPath">ローカルファイルのパスを指定します。</param>
        /// <param name="remotePath">リモートファイルのパスを指定します。</param>
        /// <param name="useBinary">バイナリ モードまたは ASCII モードで転送を行うかどうかを指定します。</param>
        /// <param name="start">取得するストリームデータの開始位置を指定します。</param>
        /// <param name="length">取得するストリームデータの長さを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        /// <param name="begin">ダウンロードの開始通知を受けるデリゲートを指定します。</param>
        /// <param name="progress">ダウンロードの進捗通知を受けるデリゲートを指定します。</param>
        /// <param name="completed">応答受け取り完了通知を受けるデリゲートを指定します。</param>
        protected FtpDownloadFileResponse FtpDownloadFile(ISynchronizeInvoke invoker, SessionInfo sessionInfo, string localPath, string remotePath, bool useBinary, long start, long length, object tag, FtpDownloadFileBeginEventHandler begin, FtpDownloadFileProgressEventHandler progress, FtpDownloadFileCompletedEventHandler completed)
        {
            FtpDownloadFileRequest request = CreateFtpDownloadFileRequest(invoker, sessionInfo, localPath, remotePath, useBinary, start, length, tag, begin, progress, completed);
            AddSyncOperation(request);
            return request.GetResponse() as FtpDownloadFileResponse;
        }
        /// <summary>
        /// 設定を一時保存し、 WebAPI の WebAPI.SessionInfo.FtpConfig を使用して、FTP サーバのファイルをローカルファイルに非同期通信でダウンロードします。
        /// </summary>
        /// <param name="localPath">ローカルファイルのパスを指定します。</param>
        /// <param name="remotePath">リモートファイルのパスを指定します。</param>
        /// <param name="useBinary">バイナリ モードまたは ASCII モードで転送を行うかどうかを指定します。</param>
        /// <param name="start">取得するストリームデータの開始位置を指定します。</param>
        /// <param name="length">取得するストリームデータの長さを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        protected int FtpDownloadFileAsync(string localPath, string remotePath, bool useBinary, long start, long length, object tag)
        {
            return FtpDownloadFileAsync(_invoker, _sessionInfo.Clone(), localPath, remotePath, useBinary, start, length, tag, _ftpDownloadFileBegin, _ftpDownloadFileProgress, _ftpDownloadFileCompleted);
        }
        /// <summary>
        /// 設定を一時保存し、 指定したセッション情報を使用して、FTP サーバのファイルをローカルファイルに非同期通信でダウンロードします。
        /// </summary>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="localPath">ローカルファイルのパスを指定します。</param>
        /// <param name="remotePath">リモートファイルのパスを指定します。</param>
        /// <param name="useBinary">バイナリ モードまたは ASCII モードで転送を行うかどうかを指定します。</param>
        /// <param name="start">取得するストリームデータの開始位置を指定します。</param>
        /// <param name="length">取得するストリームデータの長さを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        protected int FtpDownloadFileAsync(SessionInfo sessionInfo, string localPath, string remotePath, bool useBinary, long start, long length, object tag)
        {
            return FtpDownloadFileAsync(_invoker, sessionInfo, localPath, remotePath, useBinary, start, length, tag, _ftpDownloadFileBegin, _ftpDownloadFileProgress, _ftpDownloadFileCompleted);
        }
        /// <summary>
        /// 設定を一時保存し、 指定したセッション情報を使用して、FTP サーバのファイルをローカルファイルに非同期通信でダウンロードします。
        /// </summary>
        /// <param name="invoker">通知イベントの呼出し手法を指定します。</param>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="localPath">ローカルファイルのパスを指定します。</param>
        /// <param name="remotePath">リモートファイルのパスを指定します。</param>
        /// <param name="useBinary">バイナリ モードまたは ASCII モードで転送を行うかどうかを指定します。</param>
        /// <param name="start">取得するストリームデータの開始位置を指定します。</param>
        /// <param name="length">取得するストリームデータの長さを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        /// <param name="begin">ダウンロードの開始通知を受けるデリゲートを指定します。</param>
        /// <param name="progress">ダウンロードの進捗通知を受けるデリゲートを指定します。</param>
        /// <param name="completed">応答受け取り完了通知を受けるデリゲートを指定します。</param>
        protected int FtpDownloadFileAsync(ISynchronizeInvoke invoker, SessionInfo sessionInfo, string localPath, string remotePath, bool useBinary, long start, long length, object tag, FtpDownloadFileBeginEventHandler begin, FtpDownloadFileProgressEventHandler progress, FtpDownloadFileCompletedEventHandler completed)
        {
            FtpDownloadFileRequest request = CreateFtpDownloadFileRequest(invoker, sessionInfo, localPath, remotePath, useBinary, start, length, tag, begin, progress, completed);
            AddAsyncOperation(request);
            return request.TaskId;
        }

        #endregion

        #region FtpUploadFile

        private FtpUploadFileBeginEventHandler _ftpUploadFileBegin;
        private FtpUploadFileProgressEventHandler _ftpUploadFileProgress;
        private FtpUploadFileCompletedEventHandler _ftpUploadFileCompleted;

        /// <summary>
        /// FtpUploadFileRequest の新しいインスタンスを作成して返します。
        /// </summary>
        /// <param name="invoker">通知イベントの呼出し手法を指定します。</param>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="localPath">ローカルファイルのパスを指定します。</param>
        /// <param name="remotePath">リモートファイルのパスを指定します。</param>
        /// <param name="useBinary">バイナリ モードまたは ASCII モードで転送を行うかどうかを指定します。</param>
        /// <param name="isCreateNew">サーバー上に同一のファイルが存在する場合、常にファイルを新規作成を行うかどうかを指定します。</param>
        /// <param name="start">取得するストリームデータの開始位置を指定します。</param>
        /// <param name="length">取得するストリームデータの長さを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        /// <param name="begin">アップロードの開始通知を受けるデリゲートを指定します。</param>
        /// <param name="progress">アップロードの進捗通知を受けるデリゲートを指定します。</param>
        /// <param name="completed">応答受け取り完了通知を受けるデリゲートを指定します。</param>
        private FtpUploadFileRequest CreateFtpUploadFileRequest(ISynchronizeInvoke invoker, SessionInfo sessionInfo, string localPath, string remotePath, bool useBinary, bool isCreateNew, long start, long length, object tag, FtpUploadFileBeginEventHandler begin, FtpUploadFileProgressEventHandler progress, FtpUploadFileCompletedEventHandler completed)
        {
            // FTP uploads share type id 1 with text downloads and FTP downloads, so a limit set
            // for that type covers all three.
            AsyncWebRequest.AsyncRequestInfo info = CreateRequestInfo(1, invoker, tag);
            FtpUploadFileRequest tmp = new FtpUploadFileRequest(info, sessionInfo);
            tmp.SetParam(localPath, remotePath, useBinary, isCreateNew, start, length);
            tmp.FtpUploadFileBegin += begin;
            tmp.FtpUploadFileProgress += progress;
            tmp.FtpUploadFileCompleted += completed;
            return tmp;
        }
        /// <summary>
        /// 設定を一時保存し、 WebAPI の WebAPI.SessionInfo.FtpConfig を使用して、ローカルファイルを FTP サーバに同期通信でアップロードします。
        /// </summary>
        /// <param name="localPath">ローカルファイルのパスを指定します。</param>
        /// <param name="remotePath">リモートファイルのパスを指定します。</param>
        /// <param name="useBinary">バイナリ モードまたは ASCII モードで転送を行うかどうかを指定します。</param>
        /// <param name="isCreateNew">サーバー上に同一のファイルが存在する場合、常にファイルを新規作成を行うかどうかを指定します。</param>
        /// <param name="start">取得するストリームデータの開始位置を指定します。</param>
        /// <param name="length">取得するストリームデータの長さを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        protected FtpUploadFileResponse FtpUploadFile(string localPath, string remotePath, bool useBinary, bool isCreateNew, long start, long length, object tag)
        {
            return FtpUploadFile(_invoker, _sessionInfo.Clone(), localPath, remotePath, useBinary, isCreateNew, start, length, tag, _ftpUploadFileBegin, _ftpUploadFileProgress, _ftpUploadFileCompleted);
        }
        /// <summary>
        /// 設定を一時保存し、 指定したセッション情報を使用して、ローカルファイルを FTP サーバに同期通信でアップロードします。
        /// </summary>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="localPath">ローカルファイルのパスを指定します。</param>
        /// <param name="remotePath">リモートファイルのパスを指定します。</param>
        /// <param name="useBinary">バイナリ モードまたは ASCII モードで転送を行うかどうかを指定します。</param>
        /// <param name="isCreateNew">サーバー上に同一のファイルが存在する場合、常にファイルを新規作成を行うかどうかを指定します。</param>
        /// <param name="start">取得するストリームデータの開始位置を指定します。</param>
        /// <param name="length">取得するストリームデータの長さを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        protected FtpUploadFileResponse FtpUploadFile(SessionInfo sessionInfo, string localPath, string remotePath, bool useBinary, bool isCreateNew, long start, long length, object tag)
        {
            return FtpUploadFile(_invoker, sessionInfo, localPath, remotePath, useBinary, isCreateNew, start, length, tag, _ftpUploadFileBegin, _ftpUploadFileProgress, _ftpUploadFileCompleted);
        }
        /// <summary>
        /// 設定を一時保存し、 指定したセッション情報を使用して、ローカルファイルを FTP サーバに同期通信でアップロードします。
        /// </summary>
        /// <param name="invoker">通知イベントの呼出し手法を指定します。</param>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="localPath">ローカルファイルのパスを指定します。</param>
        /// <param name="remotePath">リモートファイルのパスを指定します。</param>
        /// <param name="useBinary">バイナリ モードまたは ASCII モードで転送を行うかどうかを指定します。</param>
        /// <param name="isCreateNew">サーバー上に同一のファイルが存在する場合、常にファイルを新規作成を行うかどうかを指定します。</param>
        /// <param name="start">取得するストリームデータの開始位置を指定します。</param>
        /// <param name="length">取得するストリームデータの長さを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        /// <param name="begin">アップロードの開始通知を受けるデリゲートを指定します。</param>
        /// <param name="progress">アップロードの進捗通知を受けるデリゲートを指定します。</param>
        /// <param name="completed">応答受け取り完了通知を受けるデリゲートを指定します。</param>
        protected FtpUploadFileResponse FtpUploadFile(ISynchronizeInvoke invoker, SessionInfo sessionInfo, string localPath, string remotePath, bool useBinary, bool isCreateNew, long start, long length, object tag, FtpUploadFileBeginEventHandler begin, FtpUploadFileProgressEventHandler progress, FtpUploadFileCompletedEventHandler completed)
        {
            FtpUploadFileRequest request = CreateFtpUploadFileRequest(invoker, sessionInfo, localPath, remotePath, useBinary, isCreateNew, start, length, tag, begin, progress, completed);
            AddSyncOperation(request);
            // Like the other synchronous calls, this holds the single SyncId slot until
            // OnAsyncCompleted removes it.
            return request.GetResponse() as FtpUploadFileResponse;
        }
        /// <summary>
        /// 設定を一時保存し、 WebAPI の WebAPI.SessionInfo.FtpConfig を使用して、ローカルファイルを FTP サーバに非同期通信でアップロードします。
        /// </summary>
        /// <param name="localPath">ローカルファイルのパスを指定します。</param>
        /// <param name="remotePath">リモートファイルのパスを指定します。</param>
        /// <param name="useBinary">バイナリ モードまたは ASCII モードで転送を行うかどうかを指定します。</param>
        /// <param name="isCreateNew">サーバー上に同一のファイルが存在する場合、常にファイルを新規作成を行うかどうかを指定します。</param>
        /// <param name="start">取得するストリームデータの開始位置を指定します。</param>
        /// <param name="length">取得するストリームデータの長さを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        protected int FtpUploadFileAsync(string localPath, string remotePath, bool useBinary, bool isCreateNew, long start, long length, object tag)
        {
            return FtpUploadFileAsync(_invoker, _sessionInfo.Clone(), localPath, remotePath, useBinary, isCreateNew, start, length, tag, _ftpUploadFileBegin, _ftpUploadFileProgress, _ftpUploadFileCompleted);
        }
        /// <summary>
        /// 設定を一時保存し、 指定したセッション情報を使用して、ローカルファイルを FTP サーバに非同期通信でアップロードします。
        /// </summary>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="localPath">ローカルファイルのパスを指定します。</param>
        /// <param name="remotePath">リモートファイルのパスを指定します。</param>
        /// <param name="useBinary">バイナリ モードまたは ASCII モードで転送を行うかどうかを指定します。</param>
        /// <param name="isCreateNew">サーバー上に同一のファイルが存在する場合、常にファイルを新規作成を行うかどうかを指定します。</param>
        /// <param name="start">取得するストリームデータの開始位置を指定します。</param>
        /// <param name="length">取得するストリームデータの長さを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        protected int FtpUploadFileAsync(SessionInfo sessionInfo, string localPath, string remotePath, bool useBinary, bool isCreateNew, long start, long length, object tag)
        {
            return FtpUploadFileAsync(_invoker, sessionInfo, localPath, remotePath, useBinary, isCreateNew, start, length, tag, _ftpUploadFileBegin, _ftpUploadFileProgress, _ftpUploadFileCompleted);
        }
        /// <summary>
        /// 設定を一時保存し、 指定したセッション情報を使用して、ローカルファイルを FTP サーバに非同期通信でアップロードします。
        /// </summary>
        /// <param name="invoker">通知イベントの呼出し手法を指定します。</param>
        /// <param name="sessionInfo">使用するセッション情報を指定します。</param>
        /// <param name="localPath">ローカルファイルのパスを指定します。</param>
        /// <param name="remotePath">リモートファイルのパスを指定します。</param>
        /// <param name="useBinary">バイナリ モードまたは ASCII モードで転送を行うかどうかを指定します。</param>
        /// <param name="isCreateNew">サーバー上に同一のファイルが存在する場合、常にファイルを新規作成を行うかどうかを指定します。</param>
        /// <param name="start">取得するストリームデータの開始位置を指定します。</param>
        /// <param name="length">取得するストリームデータの長さを指定します。</param>
        /// <param name="tag">リクエストに関する任意のデータ情報を指定します。</param>
        /// <param name="begin">アップロードの開始通知を受けるデリゲートを指定します。</param>
        /// <param name="progress">アップロードの進捗通知を受けるデリゲートを指定します。</param>
        /// <param name="completed">応答受け取り完了通知を受けるデリゲートを指定します。</param>
        protected int FtpUploadFileAsync(ISynchronizeInvoke invoker, SessionInfo sessionInfo, string localPath, string remotePath, bool useBinary, bool isCreateNew, long start, long length, object tag, FtpUploadFileBeginEventHandler begin, FtpUploadFileProgressEventHandler progress, FtpUploadFileCompletedEventHandler completed)
        {
            FtpUploadFileRequest request = CreateFtpUploadFileRequest(invoker, sessionInfo, localPath, remotePath, useBinary, isCreateNew, start, length, tag, begin, progress, completed);
            AddAsyncOperation(request);
            return request.TaskId;
        }

        #endregion

        #region Debug

        /// <summary>
        /// デバッグプロセスを初期化します。
        /// </summary>
        [Conditional("DEBUG")]
        private void InitalizeDebug()
        {
            // An existing callback is left in place, so this never replaces a validation handler
            // installed elsewhere. Calls to this method are compiled only when DEBUG is defined.
            if(ServicePointManager.ServerCertificateValidationCallback == null)
            {
                ServicePointManager.ServerCertificateValidationCallback = OnRemoteCertificateValidationCallback;
            }
        }
        /// <summary>
        /// サーバの証明書を検証するコールバックを使用します。
        /// </summary>
        /// <param name="sender">通知するオブジェクト。</param>
        /// <param name="certificate">X.509 証明書。</param>
        /// <param name="chain">X.509 証明書チェーン。</param>
        /// <param name="sslPolicyErrors">SSL ポリシーエラー。</param>
        private static bool OnRemoteCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // Accepts a certificate only when no SSL policy errors are reported. This is the same
            // result the framework's default validation gives.
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        #endregion
    }
}
