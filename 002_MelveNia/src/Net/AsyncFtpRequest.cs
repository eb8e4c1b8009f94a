using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace MelveNia.Net {

	/// <summary>
	/// 非同期FTPクエリの基底クラスです。
	/// </summary>
	[ComVisible(true), ComDefaultInterface(typeof(IAsyncFtpRequest)), ClassInterface(ClassInterfaceType.None)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	public abstract class AsyncFtpRequest : AsyncWebRequest, IAsyncFtpRequest {
		#region fields
		/// <summary>
		/// FtpConfig、読み取り/書き込みできます。
		/// </summary>
		private FtpConfigration _ftpConfig;
		#endregion

		#region constructor
		/// <summary>
		/// 指定した情報で、AsyncFtpRequest クラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="initializer">非同期通信で使用する情報です。</param>
		/// <param name="sessionInfo">セッション情報です。</param>
		protected AsyncFtpRequest(AsyncWebRequest.AsyncRequestInfo initializer, SessionInfo sessionInfo) : base(initializer, sessionInfo) {
			_ftpConfig = sessionInfo.FtpConfig;
		}
		#endregion

		#region IDisposable members
		/// <summary>
		/// 使用されているリソースを開放します。
		/// </summary>
		[ComVisible(false)]
		public override void Dispose() {
			// Repeated calls do nothing once Disposing is set. Clearing under SyncTask orders this
			// against any code that takes the same lock.
			if(!Disposing) {
				lock(SyncTask) {
					_ftpConfig = null;
					base.Dispose();
				}
			}
		}
		#endregion

		#region public property
		ExceptionInfo IAsyncFtpRequest.Error {
			get {
				return new ExceptionInfo(Error);
			}
		}

		/// <summary>
		/// 設定を決める、FtpConfigration クラスを取得します。
		/// </summary>
		protected FtpConfigration FtpConfig { get { return _ftpConfig; } }
		#endregion

		/// <summary>
		/// FtpConfig の設定で FtpWebRequest を作成します。相対パスは ServerName のルートから、ftp:// の URL はそのまま使います。
		/// </summary>
		/// <param name="remotePath">サーバー上のパスです。</param>
		/// <param name="method">FTP のコマンドです。</param>
		/// <param name="useBinary">バイナリ モードで転送するかどうかです。</param>
		protected virtual FtpWebRequest FtpGetRequest(String remotePath, String method, Boolean useBinary) {
			FtpWebRequest req = WebRequest.Create(new Uri(new Uri("ftp://" + _ftpConfig.ServerName + "/"), remotePath)) as FtpWebRequest;
			req.Method		= method;
			req.Proxy		= _ftpConfig.WebProxy;
			// Left unset when null, so FtpWebRequest logs in anonymously.
			if(_ftpConfig.Credential != null)
				req.Credentials	= _ftpConfig.Credential;
			req.Timeout		= _ftpConfig.Timeout;
			req.EnableSsl	= _ftpConfig.EnableSSL;
			req.UsePassive	= _ftpConfig.UsePassive;
			req.UseBinary	= useBinary;
			return req;
		}

		/// <summary>
		/// 要求を送り、応答を Response に格納します。取り消されたときは Response を設定しません。
		/// </summary>
		protected virtual void FtpGetResponse(FtpWebRequest req) {
			// Request is recorded before the wait, so it is set even when the call is cancelled.
			Request = req;
			IAsyncResult ar = req.BeginGetResponse(null, req);
			WaitHandle.WaitAny(new WaitHandle[] { CancelHandle, ar.AsyncWaitHandle }, Infinite, false);
			// If the cancel handle fired first, the operation is not ended here and Response keeps
			// its previous value.
			if(ar.IsCompleted) {
				Boolean cancel = false;
				// EndGetResponse throws WebException for FTP errors, and it passes to the caller.
				Response = req.EndGetResponse(ar);
				OnAsyncResponse(this, Response, null, ref cancel);
			}
		}

		/// <summary>
		/// 送信用のストリームを開きます。取り消されたときは null を返します。
		/// </summary>
		protected virtual Stream FtpGetRequestStream(FtpWebRequest req) {
			Request = req;
			IAsyncResult ar = req.BeginGetRequestStream(null, req);
			WaitHandle.WaitAny(new WaitHandle[] { CancelHandle, ar.AsyncWaitHandle }, Infinite, false);
			// Returns null on cancel, so callers must check before writing.
			return ar.IsCompleted ? req.EndGetRequestStream(ar) : null;
		}
	}
}
