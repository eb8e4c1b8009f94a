using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Threading;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Runtime.InteropServices;

namespace MelveNia.Net {

	/// <summary>
	/// 非同期HTTPクエリの基底クラスです。
	/// </summary>
	[ComVisible(true), ComDefaultInterface(typeof(IAsyncHttpRequest)), ClassInterface(ClassInterfaceType.None)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	public abstract class AsyncHttpRequest : AsyncWebRequest, IAsyncHttpRequest {
		#region fields
		/// <summary>
		/// HttpConfig、読み取り/書き込みできます。
		/// </summary>
		private HttpConfigration _httpConfig;
		/// <summary>
		/// Each request, child or root, has its own container, refilled from HttpConfig before
		/// every request.
		/// </summary>
		private CookieContainer _cookie;
		#endregion


		#region constructor
		/// <summary>
		/// 指定した情報で、AsyncHttpRequest クラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="initializer">非同期通信で使用する情報です。</param>
		/// <param name="sessionInfo">セッション情報です。</param>
		protected AsyncHttpRequest(AsyncWebRequest.AsyncRequestInfo initializer, SessionInfo sessionInfo) : base(initializer, sessionInfo) {
			_httpConfig = sessionInfo.HttpConfig;
			_cookie = new CookieContainer();
		}

		/// <summary>
		/// 指定したAsyncHttpRequestオブジェクトで、AsyncHttpRequest クラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="parent">AsyncHttpRequestのインスタンスです。</param>
		/// <param name="raiseCompleted">非同期処理の完了イベントから発生することを示すかを示す値を設定します。</param>
		internal AsyncHttpRequest(AsyncWebRequest parent, Boolean raiseCompleted) : base(parent, raiseCompleted) {
			_httpConfig = this.SessionInfo.HttpConfig;
			_cookie = new CookieContainer();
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
					_httpConfig = null;
					_cookie = null;
					base.Dispose();
				}
			}
		}
		#endregion

		#region public property

		ExceptionInfo IAsyncHttpRequest.Error {
			get {
                return new ExceptionInfo(Error);
			}
		}

		/// <summary>
		/// 設定を決める、<see cref="MelveNia.Net.Configrations">Configrations クラス</see>を取得します。
		/// </summary>
		protected HttpConfigration HttpConfig { get { return _httpConfig; } }

		/// <summary>
		/// 使用するクッキー配列を作成、<see cref="System.Net.CookieContainer">System.Net.CookieContainer クラス</see>を取得します。
		/// </summary>
		protected CookieContainer Cookie { get { return _cookie; } }
        #endregion
        
        /// <summary>
        /// Only the root stores response cookies into the shared configuration, under the lock, and
        /// mirrors them to the browser when BrowserFeedback is set. Non-HTTP responses would throw
        /// here.
        /// </summary>
        protected override void OnAsyncResponse(AsyncWebRequest request, WebResponse response, EventArgs args, ref Boolean cancel) {
			if(base.ParentRequest == null) {
				CookieCollection cookies = (response as HttpWebResponse).Cookies;
				if(0 < cookies.Count) {
					lock(SyncTask) {
						_httpConfig.SetCookieCollection(response.ResponseUri, cookies);
						if(_httpConfig.BrowserFeedback)
							_httpConfig.SetBrowserCookies(response.ResponseUri, cookies);
					}
				}
			}
			base.OnAsyncResponse(request, response, args, ref cancel);
		}

		#region HttpWebRequestクラスを作成し、HttpWebRequestを返します

		/// <summary>
		/// HttpWebRequestクラスを作成し、<see cref="System.Net.HttpWebRequest">HttpWebRequest クラス</see>を返します。
		/// </summary>
		/// <param name="url">通信先のサイトです。</param>
		/// <param name="referer">リファラです。リファラが不要な場合は、String.Emptyを指定してください。</param>
		/// <param name="param">Postパラメータです。Postパラメータが不要な場合は、String.Emptyを指定してください。</param>
		/// <returns><see cref="System.Net.HttpWebRequest">HttpWebRequest クラス</see>のインスタンスを返します。</returns>
		protected virtual HttpWebRequest HttpGetRequest(String url, String referer, String param) {
			// Cookies saved for this URL are merged into this request's container before sending.
			HttpWebRequest req = WebRequest.Create(url) as HttpWebRequest;
			_cookie.Add(_httpConfig.GetCookieCollection(url));

			if(String.IsNullOrEmpty(param)) {
				req.Method				= "GET";
				req.Proxy				= _httpConfig.WebProxy;
				req.Timeout				= _httpConfig.Timeout;
				req.Referer				= referer;
				req.UserAgent			= _httpConfig.UserAgent;
				req.Accept				= "*/*";
				req.AutomaticDecompression = _httpConfig.AutomaticDecompression;
				req.KeepAlive			= true;
				// Redirects are followed by hand in HttpGetResponse so every hop passes through
				// OnAsyncResponse and its cookies are recorded.
				req.AllowAutoRedirect	= false;
				req.CookieContainer		= _cookie;
				req.Credentials			= _httpConfig.Credential;
			}
			else {
				req.Method				= "POST";
				req.Proxy				= _httpConfig.WebProxy;
				req.Timeout				= _httpConfig.Timeout;
				req.Referer				= referer;
				req.UserAgent			= _httpConfig.UserAgent;
				req.ContentType			= "application/x-www-form-urlencoded";
				req.Accept				= "*/*";
				req.AutomaticDecompression = _httpConfig.AutomaticDecompression;
				req.KeepAlive			= true;
				req.AllowAutoRedirect	= false;
				req.CookieContainer		= _cookie;
				req.Credentials			= _httpConfig.Credential;
				// The POST body is written here, so the request is already connected when this
				// method returns.
				byte[] buffer = _httpConfig.UploadEncoder.GetBytes(param);
				req.ContentLength = buffer.Length;
				using(var writeStream = req.GetRequestStream())
					writeStream.Write(buffer, 0, buffer.Length);
			}

			return req;
		}
		#endregion

		#region HttpWebRequestクラスから、WebResponseを返します

		/// <summary>
		/// HttpWebRequestクラスから、<see cref="System.Net.HttpWebResponse">HttpWebResponse クラス</see>を返します。
		/// </summary>
		/// <param name="url">通信先のサイトです。</param>
		/// <param name="referer">リファラです。リファラが不要な場合は、String.Emptyを指定してください。</param>
		protected virtual void HttpGetResponse(String url, String referer) {
			HttpGetResponse(url, referer, String.Empty, 0, 0);
		}

		/// <summary>
		/// HttpWebRequestクラスから、<see cref="System.Net.HttpWebResponse">HttpWebResponse クラス</see>を返します。
		/// </summary>
		/// <param name="url">通信先のサイトです。</param>
		/// <param name="referer">リファラです。リファラが不要な場合は、String.Emptyを指定してください。</param>
		/// <param name="param">Postパラメータです。Postパラメータが不要な場合は、String.Emptyを指定してください。</param>
		protected virtual void HttpGetResponse(String url, String referer, String param) {
			HttpGetResponse(url, referer, param, 0, 0);
		}

		/// <summary>
		/// HttpWebRequestクラスから、<see cref="System.Net.HttpWebResponse">HttpWebResponse クラス</see>を返します。
		/// </summary>
		/// <param name="url">通信先のサイトです。</param>
		/// <param name="referer">リファラです。リファラが不要な場合は、String.Emptyを指定してください。</param>
		/// <param name="start">HTTP通信の読み取り開始位置です。</param>
		/// <param name="length">HTTP通信の読み取り長さです。通信の長さを与えない場合は 0 を指定してください。</param>
		protected virtual void HttpGetResponse(String url, String referer, long start, long length) {
			HttpGetResponse(url, referer, String.Empty, start, length);
		}

		/// <summary>
		/// HttpWebRequestクラスから、<see cref="System.Net.HttpWebResponse">HttpWebResponse クラス</see>を返します。
		/// </summary>
		/// <param name="url">通信先のサイトです。</param>
		/// <param name="referer">リファラです。リファラが不要な場合は、String.Emptyを指定してください。</param>
		/// <param name="param">Postパラメータです。Postパラメータが不要な場合は、String.Emptyを指定してください。</param>
		/// <param name="start">HTTP通信の読み取り開始位置です。</param>
		/// <param name="length">HTTP通信の読み取り長さです。通信の長さを与えない場合は 0 を指定してください。</param>
		protected virtual void HttpGetResponse(String url, String referer, String param, long start, long length) {
			HttpWebRequest req;
			Request = req = this.HttpGetRequest(url, referer, param);

			// A start with no length asks for everything from start onward; start 100, length 50
			// asks for bytes 100-149. Offsets are cast to int, so values past Int32.MaxValue
			// overflow.
			if(0 < start && length <= 0)
				req.AddRange((int)start);
			else if(0 < start || 0 < length)
				req.AddRange((int)start, (int)(start + length - 1));

			IAsyncResult ar = req.BeginGetResponse(null, req);
			WaitHandle.WaitAny(new WaitHandle[] { CancelHandle, ar.AsyncWaitHandle }, Infinite, false);

			// After a cancel, IsCompleted is false and the loop is skipped, leaving Response
			// unset.
			while(ar.IsCompleted) {
				Boolean cancel = false;
				HttpWebResponse res;
				Response = res = req.EndGetResponse(ar) as HttpWebResponse;
				OnAsyncResponse(this, res, null, ref cancel);

				if(cancel)
					break;

				// A response without a Location header ends the loop and stays open in Response
				// for the caller to read.
				if((res.Headers["Location"] ?? "") == "")
					break;

				string location = res.Headers["Location"];
				// A relative Location is resolved against the current URL.
				url = new Uri(new Uri(url), location).AbsoluteUri;
				// Referer is recorded, but the follow-up is always sent as a GET with an empty
				// referer and without the range.
				referer = Response.ResponseUri.AbsoluteUri;
				// Headers and ResponseUri are read above, before Close disposes them.
				res.Close();
				Request = req = this.HttpGetRequest(url, "", "");


				ar = req.BeginGetResponse(null, req);
				WaitHandle.WaitAny(new WaitHandle[] { CancelHandle, ar.AsyncWaitHandle }, Infinite, false);
			}
		}
		#endregion
        
        protected virtual void GetResponseStream(Stream writeStream) {
			// The output is rewound so the caller can read it from the start. An unknown
			// ContentLength of -1 means read to end of stream.
			GetResponseStream(writeStream, 0, Response.ContentLength);
			writeStream.Position = 0;
		}

		protected virtual void GetResponseStream(Stream writeStream, long start, long length) {
			using(Stream input = Response.GetResponseStream()) {
				if(input.CanTimeout)
					input.ReadTimeout = _httpConfig.Timeout;

				CopyStreamData(input, writeStream, start, length);
			}
		}

		protected virtual Text.MultiLineString GetResponseText() {
			return GetResponseText(_httpConfig.DownloadEncoder);
		}

		/// <summary>
		/// Text is read line by line, so the original line endings are not kept.
		/// </summary>
		protected virtual Text.MultiLineString GetResponseText(Encoding encoder) {
			var text = new Text.MultiLineString();

			using(Stream input = Response.GetResponseStream()) {
				using(StreamReader streamReader = new StreamReader(input, encoder)) {
					if(input.CanTimeout)
						input.ReadTimeout = _httpConfig.Timeout;
					while(!streamReader.EndOfStream) {
						text.AppendLine(streamReader.ReadLine());
					}
				}
			}

			return text;
		}

		protected virtual void GetResponseXml(XmlDocument xmlDocument) {
			using(MemoryStream stream = new MemoryStream()) {
				GetResponseStream(stream);
				xmlDocument.Load(stream);
			}
		}

		/// <summary>
		/// クライアント・サーバ間で特定の値を受け渡しをするクエリ文字列を作ります。
		/// </summary>
		/// <param name="values">送信するパラメータです。</param>
		/// <returns>クエリ文字列から取得されるクエリ文字列オブジェクトを変換して返します。</returns>
		protected virtual string CreateUrlValues(Dictionary<string, string> values) {
			StringBuilder builder = new StringBuilder();
			foreach(KeyValuePair<string, string> pair in values) {
				if(builder.Length > 0)
					builder.Append("&");
				// Keys are appended as-is; only the values are URL-encoded, with ParamEncoder.
				builder.Append(pair.Key + "=" + HttpUtility.UrlEncode(pair.Value, SessionInfo.HttpConfig.ParamEncoder));
			}

			return builder.ToString();
		}
	}
}
