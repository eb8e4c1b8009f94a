using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MelveNia.Net {
	/// <summary>
	/// 非同期クエリの基底クラスです。
	/// </summary>
	[ComVisible(true), ComDefaultInterface(typeof(IAsyncWebRequest)), ClassInterface(ClassInterfaceType.None)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	public abstract class AsyncWebRequest : IAsyncWebRequest, IDisposable {
		#region constants

		/// <summary>
		/// One lock object is shared by every request instance, so Dispose, Cancel and
		/// OpenChildRequest on any request serialize against all the others.
		/// </summary>
		static private readonly object _syncTask = new object();

		/// <summary>
		/// デリゲートで呼び出すメソッドの同期タイムアウトを定義しています。:
		/// <para>メソッドは指定したタイムアウト時間が経過したとき、または処理が完了した時に制御を返します。</para>
		/// </summary>
		protected const int Infinite = -1;

        /// <summary>
        /// Read size per CopyStreamData iteration: 4096 bytes; a length of 10000 is read as 4096,
        /// 4096, then 1808.
        /// </summary>
        protected const int BlockSize = 1024 * 4;

		#endregion

		#region fields

		/// <summary>
		/// Set only at the end of Dispose, inside the lock; Dispose and Cancel test it before
		/// taking the lock, so a second Dispose is a no-op.
		/// </summary>
		private bool _disposing = false;
		/// <summary>
		/// 作成元のクエリが格納されます。
		/// </summary>
		private readonly AsyncWebRequest _parentRequest;
		/// <summary>
		/// この要求から始まった子要求のクエリが格納されます。
		/// </summary>
		private AsyncWebRequest _childRequest = null;
		/// <summary>
		/// TaskId、読み取り/書き込みできます。
		/// </summary>
		private volatile int _taskId;
		/// <summary>
		/// Asynchronousプロパティの値として返す読み取り/書き込みフィールドです。
		/// </summary>
		private volatile bool _asynchronous;
		/// <summary>
		/// WaitTime、読み取り/書き込みできます。
		/// </summary>
		private volatile int _waitTime;
		/// <summary>
		/// Interval、読み取り/書き込みできます。
		/// </summary>
		private volatile int _interval;
		/// <summary>
		/// Completedプロパティの値として返す読み取り/書き込みフィールドです。
		/// </summary>
		private volatile bool _completed;
		/// <summary>
		/// Cancelledプロパティの値として返す読み取り/書き込みフィールドです。
		/// </summary>
		private volatile bool _cancelled;
		/// <summary>
		/// Errorプロパティの値として返す読み取り/書き込みフィールドです。
		/// </summary>
		private Exception _exception;
		/// <summary>
		/// SessionInfoプロパティの値として返す読み取り/書き込みフィールドです。
		/// </summary>
		private SessionInfo _sessionInfo;
		/// <summary>
		/// Requestプロパティの値として返す読み取り/書き込みフィールドです。
		/// </summary>
		private WebRequest _request;
		/// <summary>
		/// Responseプロパティの値として返す読み取り/書き込みフィールドです。
		/// </summary>
		private WebResponse _response;
		/// <summary>
		/// Created in SetTaskId; BeginThread posts EndThread through it, so completion runs on the
		/// context captured when the task id was set.
		/// </summary>
		private AsyncOperation _asyncOp;
		/// <summary>
		/// Created in SetTaskId and used both as the cancel signal and as the completion signal, so
		/// any wait on it wakes on either.
		/// </summary>
		private AutoResetEvent _cancelHandle;
		private ISynchronizeInvoke _invoker = null;
		/// <summary>
		/// FormatAnalyzerプロパティの値として返す読み取り/書き込みフィールドです。
		/// </summary>
		private IFormatAnalyzer _formatAnalyzer;
		/// <summary>
		/// Tagプロパティの値として返す読み取り/書き込みフィールドです。
		/// </summary>
		private object _tag;

		/// <summary>
		/// Delegate backing fields; the child constructor copies them straight from the parent,
		/// bypassing the synchronized event accessors.
		/// </summary>
		private AsyncBeginEventHandler _asyncBegin;
		private AsyncResponseEventHandler _asyncResponse;
		private AsyncCompletedEventHandler _asyncCompleted;
		private AsyncNextRequestEventHandler _asyncNextRequest;
		private TaskExceptionEventHandler _taskException;
		#endregion

		#region events
		/// <summary>
		/// 非同期処理の初回をバックグラウンドスレッドから送信するときに発生します。
		/// </summary>
		/// <param name="request">非同期通信クエリです。</param>
		[ComVisible(false)]
		public delegate void AsyncBeginEventHandler(AsyncWebRequest request);

		/// <summary>
		/// サーバーから応答を受信したときから発生します。
		/// </summary>
		/// <param name="request">非同期通信クエリです。</param>
		/// <param name="response">非同期通信クエリからのレスポンスです。</param>
		/// <param name="args">イベントデータを含んでいます。</param>
		/// <param name="cancel">操作をキャンセルするかどうかを示す値を取得または設定します。</param>
		[ComVisible(false)]
		public delegate void AsyncResponseEventHandler(AsyncWebRequest request, WebResponse response, EventArgs args, ref Boolean cancel);

		/// <summary>
		/// 非同期処理の完了をバックグラウンドスレッドから送信するときから発生します。
		/// </summary>
		/// <param name="request">非同期通信クエリです。</param>
		/// <param name="response">非同期通信クエリからのレスポンスです。</param>
		/// <param name="args">通信のレスポンスストリームです。</param>
		[ComVisible(false)]
		public delegate void AsyncCompletedEventHandler(AsyncWebRequest request, WebResponse response, EventArgs args);

		/// <summary>
		/// 次の非同期処理を開始することを判別するときから発生します。
		/// </summary>
		/// <param name="request">非同期通信クエリです。</param>
		[ComVisible(false)]
		public delegate void AsyncNextRequestEventHandler(AsyncWebRequest request);

		/// <summary>
		/// 非同期処理中に例外が発生することを判別するときから発生します。
		/// </summary>
		/// <param name="request">要求した時に使用したクエリです。</param>
		/// <param name="args">TaskIdと発生例外を含んでいます。</param>
		[ComVisible(false)]
		public delegate void TaskExceptionEventHandler(AsyncWebRequest request, AsyncWebExceptionEventArgs args);
		#endregion

		#region inner
		/// <summary>
		/// 非同期通信で使用する情報を格納します。この情報を渡さないと既定値が使用されます。
		/// </summary>
		[ComVisible(false)]
		public class AsyncRequestInfo {
			/// <summary>
			/// Copied as-is into the request; Interval is the minimum gap in milliseconds between
			/// progress reports.
			/// </summary>
			public Int32 WaitTime;
			public Int32 Interval;
			public ISynchronizeInvoke Invoker;
			/// <summary>
			/// Must not be null: the constructor calls Clone on it, so each request analyzes with
			/// its own copy.
			/// </summary>
			public IFormatAnalyzer FormatAnalyzer;
			public Object Tag;
			public AsyncBeginEventHandler AsyncBegin;
			public AsyncResponseEventHandler AsyncResponse;
			public AsyncCompletedEventHandler AsyncCompleted;
			public AsyncNextRequestEventHandler AsyncNextRequest;
			public TaskExceptionEventHandler TaskException;
		}

		/// <summary>
		/// Invoked asynchronously by BeginGetResponse to run BeginThread on a thread-pool thread.
		/// </summary>
		[ComVisible(false)]
		protected delegate void ThreadStartDelegate();

		[ComVisible(false)]
		protected delegate void ThreadWorkerDelegate();

		[ComVisible(false)]
		protected delegate void InvokeDelegate();
		#endregion

		#region constructor
		/// <summary>
		/// プロパティの既定値を決めて、AsyncWebRequest クラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="requestInfo">非同期通信で使用する情報です。</param>
		/// <param name="sessionInfo">セッション情報です。</param>
		internal AsyncWebRequest(AsyncRequestInfo requestInfo, SessionInfo sessionInfo) {
			// Handlers are added through the synchronized event accessors, so a null handler in
			// requestInfo adds nothing.
			_waitTime			= requestInfo.WaitTime;
			_interval			= requestInfo.Interval;
			_sessionInfo		= sessionInfo;
			_invoker			= requestInfo.Invoker;
			_formatAnalyzer		= requestInfo.FormatAnalyzer.Clone() as IFormatAnalyzer;
			_tag				= requestInfo.Tag;
            AsyncBegin			+= requestInfo.AsyncBegin;
			AsyncResponse		+= requestInfo.AsyncResponse;
			AsyncCompleted		+= requestInfo.AsyncCompleted;
			AsyncNextRequest	+= requestInfo.AsyncNextRequest;
			TaskException		+= requestInfo.TaskException;
		}

		/// <summary>
		/// プロパティの既定値を決めて、AsyncWebRequest クラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="parent">AsyncWebRequestのインスタンスです。</param>
		/// <param name="raiseCompleted">非同期処理の完了イベントから発生することを示すかを示す値を設定します。</param>
		internal AsyncWebRequest(AsyncWebRequest parent, Boolean raiseCompleted) {
			// A child shares the parent's TaskId, session and timing, but gets its own cloned
			// format analyzer.
			_parentRequest		= parent;
			_taskId				= parent.TaskId;
			_waitTime			= parent.WaitTime;
			_interval			= parent.Interval;
			_sessionInfo		= parent.SessionInfo;
			_formatAnalyzer		= (parent.FormatAnalyzer.Clone() as IFormatAnalyzer);

			// Without raiseCompleted the child raises no events of its own; response and progress
			// still bubble to the parent through OnAsyncResponse and OnAsyncProgress.
			if(raiseCompleted) {
				_asyncBegin			+= parent._asyncBegin;
				_asyncResponse		+= parent._asyncResponse;
				_asyncCompleted		+= parent._asyncCompleted;
				_asyncNextRequest	+= parent._asyncNextRequest;
				_taskException		+= parent._taskException;
			}

			// Also creates a new AsyncOperation and cancel handle; a root request gets these only
			// when SetTaskId is called, and Cancel or BeginThread before then would hit a null
			// handle.
			SetTaskId(parent.TaskId);
		}
		#endregion
        
        #region protected property

        protected object SyncTask { get { return _syncTask; } }

        #endregion
        #region public property
        /// <summary>
        /// 使用しているオブジェクトを解放している状態かを示す値を取得します。
        /// </summary>
        [Browsable(false)]
		public virtual Boolean Disposing { get { return _disposing; } }

		/// <summary>
		/// 作成元のクエリが格納されます。
		/// </summary>
		public AsyncWebRequest ParentRequest { get { return _parentRequest; } }

		/// <summary>
		/// TaskId値を取得します。
		/// </summary>
		public virtual Int32 TaskId { get { return _taskId; } }

		/// <summary>
		/// 非同期処理を行っているかどうかを示す値を取得します。
		/// </summary>
		public virtual Boolean Asynchronous { get { return _asynchronous; } }

		/// <summary>
		/// 初回のリクエストが成功するまで再度リクエストを送信する、<see cref="MelveNia.Net.Configrations">Configrations クラス</see>の設定時間（秒）を設定または取得します。
		/// </summary>
		public Int32 WaitTime {
			get { return _waitTime; }
			set { _waitTime = value; }
		}

		/// <summary>
		/// 通信ストリームから読み込む時間間隔（ミリ秒）を設定または取得します。
		/// </summary>
		public Int32 Interval {
			get { return _interval; }
			set { _interval = value; }
		}

		/// <summary>
		/// 非同期処理を完了しているかどうかを示す値を取得を取得または取得します。
		/// </summary>
		public virtual Boolean IsCompleted {
			get { return _completed; }
			protected set { _completed = value; }
		}

		/// <summary>
		/// 非同期処理がキャンセルしているかどうかを示す値を取得を取得します。
		/// </summary>
		public virtual Boolean Cancelled {
			get { return _cancelled; }
			protected set { _cancelled = value; }
		}

		/// <summary>
		/// 子要求かどうかを示す値を取得を取得します。
		/// </summary>
		public Boolean IsChildRequest { get { return _parentRequest == null ? false : true; } }

		/// <summary>
		/// Completedプロパティの値を取得を取得します。
		/// </summary>
		/// <exception cref="System.InvalidOperationException">Completedプロパティです。</exception>
		public virtual Exception Error {
			// Error is only readable or writable once CloseResponse has set _completed; before
			// that it throws.
			get {
				if(!_completed)
					throw new InvalidOperationException();
				return _exception;
			}
			set {
				if(!_completed)
					throw new InvalidOperationException();
				_exception = value;
			}
		}
        /// <summary>
        /// Wraps the exception even when it is null, so COM callers always get an ExceptionInfo
        /// object.
        /// </summary>
        ExceptionInfo IAsyncWebRequest.Error {
            get {
                return new ExceptionInfo(_exception);
            }
        }
        /// <summary>
        /// セッション情報、読み取り/書き込みできます。
        /// </summary>
        protected SessionInfo SessionInfo {
			get { return _sessionInfo; }
			set { _sessionInfo = value; }
		}

		/// <summary>
		/// 通信要求を取得または取得します。
		/// </summary>
		protected System.Net.WebRequest Request {
			get { return _request; }
			set { _request = value; }
		}

		/// <summary>
		/// 通信応答を取得または取得します。
		/// </summary>
		protected System.Net.WebResponse Response {
			get { return _response; }
			set { _response = value; }
		}

		/// <summary>
		/// 非同期処理を中断させるために使用するハンドルを取得します。
		/// </summary>
		protected AutoResetEvent CancelHandle { get { return _cancelHandle; } }

		/// <summary>
		/// イベントを呼び出すスレッドに関する情報を取得します。
		/// </summary>
		protected ISynchronizeInvoke Invoker { get { return _invoker; } }

		/// <summary>
		/// イベントを Invoker のスレッドで、Invoker が無いときはこのスレッドで呼び出します。
		/// </summary>
		protected void EventInvoke(Action callback) {
			if(Invoker != null && Invoker.InvokeRequired)
				Invoker.Invoke(callback, null);
			else
				callback();
		}

		/// <summary>
		/// ファイルサイズを判定するクラスを取得します。
		/// </summary>
		protected IFormatAnalyzer FormatAnalyzer { get { return _formatAnalyzer; } }

		/// <summary>
		/// アプリケーション定義の情報を取得または設定します。
		/// </summary>
		/// <returns>アプリケーション定義の情報を格納するオブジェクトです。</returns>
		public virtual Object Tag {
			get { return _tag; }
			set { _tag = value; }
		}
        #endregion

        #region IDisposable members

        /// <summary>
        /// すべてのリソースを解放します。
        /// </summary>
        public virtual void Dispose() {
			// The child is disposed first so its pending request is aborted before this request's
			// handles are closed; _asyncNextRequest and _taskException are left attached.
			if(!_disposing) {
				lock(_syncTask) {
					if(_childRequest != null) {
						_childRequest.Dispose();
						_childRequest = null;
					}
					if(_request != null) {
						_request.Abort();
						_request = null;
					}
					if(_response != null) {
						_response.Close();
						_response = null;
					}
					if(_cancelHandle != null) {
						// A worker blocked in BeginThread waits on this handle; it is released
						// before the handle is closed.
						_cancelHandle.Set();
						_cancelHandle.Close();
						_cancelHandle = null;
					}
					_exception		= null;
					_sessionInfo	= null;
					_asyncOp		= null;
					_invoker		= null;
					_formatAnalyzer	= null;
					_asyncBegin		= null;
					_asyncResponse	= null;
					_asyncCompleted	= null;
					_disposing			= true;
					// The class declares no finalizer, so this only stops a finalizer a subclass
					// might add.
					GC.SuppressFinalize(this);
				}
			}
		}

        /// <summary>
        /// Synchronized accessors lock on this instance, not on _syncTask.
        /// </summary>
        private event AsyncBeginEventHandler AsyncBegin {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				_asyncBegin += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				_asyncBegin -= value;
			}
		}

		private event AsyncResponseEventHandler AsyncResponse {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				_asyncResponse += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				_asyncResponse -= value;
			}
		}

		private event AsyncCompletedEventHandler AsyncCompleted {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				_asyncCompleted += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				_asyncCompleted -= value;
			}
		}

		private event AsyncNextRequestEventHandler AsyncNextRequest {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				_asyncNextRequest += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				_asyncNextRequest -= value;
			}
		}

		private event TaskExceptionEventHandler TaskException {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				_taskException += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				_taskException -= value;
			}
		}


		/// <summary>
		/// オブジェクトが破棄されていないかどうかの判定を行い、破棄されている場合は ObjectDisposedExceptionを発生させます。
		/// </summary>
		/// <exception cref="System.ObjectDisposedException">ObjectDisposedExceptionオブジェクトを破棄した場合に発生する例外です。</exception>
		protected void RaiseExceptionIfDisposed() {
			if(_disposing)
				throw new ObjectDisposedException(this.GetType().ToString());
		}
		#endregion

		#region public method
		/// <summary>
		/// 非同期処理を取り消します。
		/// </summary>
		/// <exception cref="System.ObjectDisposedException">Errorプロパティです。</exception>
		public void Cancel() {
			// Throws if already disposed; the recheck inside the lock covers a Dispose that ran
			// between the two checks.
			RaiseExceptionIfDisposed();
			lock(_syncTask) {
				if(!_disposing) {
					// Cancellation is pushed down the child chain first so a nested read stops
					// before the parent's handle is signalled.
					if(_childRequest != null && !_childRequest._disposing)
						_childRequest.Cancel();
					_cancelled = true;
					// Setting the handle wakes any WaitAny in CopyStreamData or HttpGetResponse,
					// which then test _cancelled.
					_cancelHandle.Set();
					if(_request != null)
						_request.Abort();
				}
			}
		}
		#endregion

		#region internal method
		internal void SetTaskId(Int32 taskId) {
			_taskId		= taskId;
			// The task id is passed as the user state that identifies this operation to the
			// AsyncOperationManager.
			_asyncOp	= AsyncOperationManager.CreateOperation(taskId);
			_cancelHandle = new AutoResetEvent(false);
		}

		/// <summary>
		/// Runs the whole request on the calling thread; EndThread and the completed event run here
		/// too, before the response is built.
		/// </summary>
		internal virtual AsyncWebResponse GetResponse() {
			_asynchronous = false;
			BeginThread();
			return CreateResponse();
		}

		internal virtual void BeginGetResponse() {
			_asynchronous = true;
			ThreadStartDelegate startDelegate = new ThreadStartDelegate(this.BeginThread);
			// Fire-and-forget: EndInvoke is never called, so an exception escaping BeginThread is
			// not observed by the caller.
			startDelegate.BeginInvoke(null, null);
		}
		#endregion
        
        internal virtual bool WaitOne() {
            return _cancelHandle.WaitOne();
        }
        internal virtual bool WaitOne(int millisecondsTimeout, bool exitContext) {
            return _cancelHandle.WaitOne(millisecondsTimeout, exitContext);
        }

        #region operation

        protected abstract void RequestWorker();

		/// <summary>
		/// Exceptions from begin handlers or RequestWorker are stored and reported through
		/// OnTaskException instead of propagating.
		/// </summary>
		protected virtual void BeginThread() {
			try {
				OnAsyncBegin(this);
				RequestWorker();
			}
			catch(Exception e) {
				CloseResponse();
				_exception = e;
				OnTaskException(this, new AsyncWebExceptionEventArgs(_taskId, e));
			}

			// In async mode the worker thread resets the handle, posts EndThread to the captured
			// context, then blocks until EndThread sets it, so the thread outlives the completed
			// handlers. A Cancel arriving in that window also releases it.
			if(_asynchronous) {
				_cancelHandle.Reset();
				_asyncOp.PostOperationCompleted(new SendOrPostCallback(EndThread), null);
				_cancelHandle.WaitOne();
			}
			else
				EndThread(null);
		}

        public abstract Int32 TypeId { get; }

		protected abstract AsyncWebResponse CreateResponse();
        
        /// <summary>
        /// The finally always sets the handle, otherwise the worker blocked in BeginThread would
        /// wait forever; a completed handler that disposes the request has set it already.
        /// </summary>
        protected virtual void EndThread(Object operationState) {
			try {
				OnAsyncCompleted(this, null, null);
			}
			catch(Exception e) {
				_exception  = e;
				OnTaskException(this, new AsyncWebExceptionEventArgs(_taskId, e));
			}
			finally {
				if(_cancelHandle != null)
					_cancelHandle.Set();
			}
		}

		protected virtual void OnAsyncBegin(AsyncWebRequest request) {
			if(_asyncBegin != null)
				_asyncBegin(request);
		}

		/// <summary>
		/// The base does nothing at the root; progress only travels upward, with the child passed
		/// as the request.
		/// </summary>
		protected virtual void OnAsyncProgress(AsyncWebRequest request, long download, long milliseconds) {
			if(_parentRequest != null)
				_parentRequest.OnAsyncProgress(this, download, milliseconds);
		}

		/// <summary>
		/// Only the root raises AsyncResponse; a child forwards the original request and the cancel
		/// flag by reference so the root handler can stop the child.
		/// </summary>
		protected virtual void OnAsyncResponse(AsyncWebRequest request, WebResponse response, EventArgs args, ref Boolean cancel) {
			if(_parentRequest != null)
				_parentRequest.OnAsyncResponse(request, response, args, ref cancel);
			else {
				if(_asyncResponse != null)
					_asyncResponse(request, response, args, ref cancel);
			}
		}

		protected virtual void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args) {
			if(_asyncCompleted != null)
				_asyncCompleted(request, response, args);
		}

		protected virtual void OnAsyncNextRequest(AsyncWebRequest request) {
			if(_asyncNextRequest != null)
				_asyncNextRequest(request);
		}

		/// <summary>
		/// Suppressed after Cancel, so a cancelled request does not raise the exception. Completed
		/// fires once, from EndThread.
		/// </summary>
		protected virtual void OnTaskException(AsyncWebRequest request, AsyncWebExceptionEventArgs args) {
			if(!_cancelled) {
				if(_taskException != null)
					_taskException(this, args);
			}
		}

		/// <summary>
		/// T must have an (AsyncWebRequest, Boolean) constructor, or Activator.CreateInstance
		/// throws. Only the latest child is kept, and a cancelled request refuses to open one.
		/// </summary>
		protected T OpenChildRequest<T>(AsyncWebRequest parent, Boolean raiseCompleted) where T : AsyncWebRequest {
			T obj;
			lock(_syncTask) {
				RaiseExceptionIfCancelled();
				obj = Activator.CreateInstance(typeof(T), new Object[] { parent, raiseCompleted }) as T;
				_childRequest = obj as AsyncWebRequest;
			}
			return obj;
		}

		/// <summary>
		/// length of -1 means read to end of stream; start greater than 0 requires a seekable
		/// output and also offsets the analyzer and progress positions.
		/// </summary>
		protected void CopyStreamData(Stream readStream, Stream writeStream, long start, long length) {
			if(0 < start) {
				if(!writeStream.CanSeek)
					throw new IOSeekException();
				writeStream.Seek(start, SeekOrigin.Begin);
			}

			Int64 pastRaised = 0;
			Stopwatch time = new Stopwatch();
			time.Start();

			Byte[] buffer = new Byte[BlockSize];
			Int32 read = 0;
			long position = 0;
			do {
				// Never asks for more than the bytes still wanted; with length 10000 and 8192
				// already read, this requests the last 1808.
				read = (length == -1 || length - position > BlockSize) ? BlockSize : (Int32)(length - position);
				IAsyncResult ar = readStream.BeginRead(buffer, 0, read, null, null);
				// Waits for either the read or Cancel; on cancel the pending read is left without
				// EndRead.
				WaitHandle.WaitAny(new WaitHandle[] { _cancelHandle, ar.AsyncWaitHandle }, Infinite, false);
				if(_cancelled)
					return;
				read = readStream.EndRead(ar);

				if(0 < read) {
					if(!_formatAnalyzer.IsCompleted)
						_formatAnalyzer.Analysis(ref buffer, read, start + position);

					writeStream.Write(buffer, 0, read);
					position	+= read;
					start		+= read;
				}

				// Progress fires at most once per Interval milliseconds, and only after data
				// arrived; a final report is always sent after the loop.
				if(0 < read && (time.ElapsedMilliseconds - pastRaised) > _interval) {
					OnAsyncProgress(this, start, time.ElapsedMilliseconds);
					pastRaised = time.ElapsedMilliseconds;
				}

				// Stops at end of stream or once position reaches length; a length of 0 stops
				// after the first read.
				if(read <= 0 || (length <= position && length != -1))
					break;

			}
			while(!_cancelled);

			OnAsyncProgress(this, start, time.ElapsedMilliseconds);
		}

		#endregion
        
        /// <summary>
        /// Marks the request completed even on failure, which is what makes Error readable.
        /// </summary>
        protected virtual void CloseResponse() {
			_completed = true;
			if(_response != null)
				_response.Close();
		}

		protected virtual void RaiseExceptionIfImpracticality(AsyncWebResponse response) {
			RaiseExceptionIfImpracticality(response, true);
		}

		/// <summary>
		/// Order matters: the response's own error wins over cancellation, and cancellation over an
		/// invalid session.
		/// </summary>
		protected virtual void RaiseExceptionIfImpracticality(AsyncWebResponse response, Boolean loggedIn) {
			if(response.Error != null)
				throw response.Error;
			else if(_cancelled)
				throw new AbortRequestException();
			else if(!loggedIn)
				throw new InvalidSessionException();
		}

		protected virtual void RaiseExceptionIfCancelled() {
			if(_cancelled)
				throw new AbortRequestException();
		}

		protected virtual void RaiseExceptionIfCancelled(AsyncWebResponse response) {
			if(response.Cancelled)
				throw new AbortRequestException();
		}
        
    }
}
