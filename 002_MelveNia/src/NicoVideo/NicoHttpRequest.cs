using System;
using System.Net;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace MelveNia.NicoVideo {

	/// <summary>
	/// 非同期HTTPクエリの基底クラスです。
	/// </summary>
	[ComVisible(true), ComDefaultInterface(typeof(Net.IAsyncHttpRequest)), ClassInterface(ClassInterfaceType.None)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	public abstract class NicoHttpRequest : MelveNia.Net.AsyncHttpRequest {
		#region fields
		/// <summary>
		/// ユーザー情報、読み取り/書き込みできます。
		/// </summary>
		protected NicoSessionInfo _userInfo;
		#endregion

		#region constructor
		/// <summary>
		/// 指定した情報で、NicoHttpRequest クラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="initializer">非同期通信で使用する情報です。</param>
		/// <param name="userInfo">ユーザー情報です。</param>
		internal NicoHttpRequest(Net.AsyncWebRequest.AsyncRequestInfo initializer, NicoSessionInfo userInfo) : base(initializer, userInfo.SessionInfo) {
			_userInfo = userInfo;
		}

		/// <summary>
		/// 指定したNicoHttpRequestオブジェクトで、NicoHttpRequest クラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="parent">NicoHttpRequestのインスタンスです。</param>
		/// <param name="raiseCompleted">非同期処理の完了イベントから発生することを示すかを示す値を設定します。</param>
		internal NicoHttpRequest(NicoHttpRequest parent, Boolean raiseCompleted) : base(parent, raiseCompleted) {
			_userInfo = parent._userInfo;
		}
		#endregion

		#region IDisposable members
		/// <summary>
		/// 使用されているリソースを開放します。
		/// </summary>
		[ComVisible(false)]
		public override void Dispose() {
			if(!Disposing) {
				lock(SyncTask) {
					_userInfo = null;
					base.Dispose();
				}
			}
		}
		#endregion

		/// <summary>
		/// Adds the locale cookie for the target URL to every request, including each redirect hop.
		/// </summary>
		protected override HttpWebRequest HttpGetRequest(String url, String referer, String param) {
			var req = base.HttpGetRequest(url, referer, param);
            req.CookieContainer.Add(new Uri(url), _userInfo.Url.GetLocaleCookie());
            return req;
		}
    }
}
