/*
 * Declares the COM-facing contracts of the networking layer: dispatch interfaces for text and file
 * download results, credentials, proxies, cookies and headers, plus the managed-only IWebClient
 * contract and two enums. Each Guid fixes the interface ID that COM clients bind to, and each
 * DispId fixes the dispatch number a late-bound script calls. Renumbering or reordering them
 * breaks callers written against the old numbers. Response interfaces expose their contents
 * objects, and the event-argument interfaces expose both the response and the contents to a
 * handler. IWebClient is hidden from COM and is the type that IWebClientFactory.Create returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Web;
using System.ComponentModel;
using System.Xml.Serialization;
using MelveNia.Text;
using ErrorEventArgs = MelveNia.Operation.ErrorEventArgs;

namespace MelveNia.Net {
	#region インターフェイス定義
	/// <summary>
	/// Members 1 to 21 use the same names, types and DispIds as IHttpDownloadFileResponse, with
	/// only the Contents type differing, so a script can read either response through the same
	/// dispatch numbers.
	/// </summary>
	[Guid("2A0F54EE-5035-42ac-AAF9-BC0883ABC23A")]
	public interface IHttpDownloadTextResponse {
		[DispId(1)]			int TaskId { get; }
		[DispId(2)]			bool Cancelled { get; }
		[DispId(3)]			bool IsCompleted { get; }
		[DispId(4)]			ExceptionInfo Error { get; }
		[DispId(5)]			HttpDownloadTextContents Contents { get; }
		[DispId(6)]			string CharacterSet { get; }
		[DispId(7)]			ContentDisposition ContentDisposition { get; }
		[DispId(8)]			string ContentEncoding { get; }
		[DispId(9)]			int ContentLength { get; }
		[DispId(10)]		string ContentType { get; }
		[DispId(11)]		WebCookieCollection Cookies { get; }
		[DispId(12)]		WebHeaders Headers { get; }
		[DispId(13)]		bool IsFromCache { get; }
		[DispId(14)]		bool IsMutuallyAuthenticated { get; }
		[DispId(15)]		DateTime LastModified { get; }
		[DispId(16)]		string Method { get; }
		[DispId(17)]		string ProtocolVersion { get; }
		[DispId(18)]		string ResponseUri { get; }
		[DispId(19)]		string Server { get; }
		[DispId(20)]		int StatusCode { get; }
		[DispId(21)]		string StatusDescription { get; }
	}
	[Guid("A596CACD-9EBC-4492-88D4-304584FE93F9")]
	public interface IHttpDownloadTextContents {
		[DispId(1)]			string Url { get; }
		[DispId(2)]			string Referer { get; }
		[DispId(3)]			string Param { get; }
		[DispId(4)]			ReadOnlyMultiLineString MultiLine { get; }
		[DispId(5)]			string Text { get; }
	}
	/// <summary>
	/// Response and Contents sit at DispIds 1 and 2, the same pair
	/// IHttpDownloadFileProgressEventArgs uses, so handler code can read both kinds of arguments
	/// the same way.
	/// </summary>
	[Guid("2F429332-00A4-45a9-91D2-41FCE621CC92")]
	public interface IHttpDownloadTextCompletedEventArgs {
		[DispId(1)]			HttpDownloadTextResponse Response { get; }
		[DispId(2)]			HttpDownloadTextContents Contents { get; }
	}
	[Guid("2491D94F-01E7-4b21-A48D-1081A61EB45C")]
	public interface IHttpDownloadFileResponse {
		[DispId(1)]			int TaskId { get; }
		[DispId(2)]			bool Cancelled { get; }
		[DispId(3)]			bool IsCompleted { get; }
		[DispId(4)]			ExceptionInfo Error { get; }
		[DispId(5)]			HttpDownloadFileContents Contents { get; }
		[DispId(6)]			string CharacterSet { get; }
		[DispId(7)]			ContentDisposition ContentDisposition { get; }
		[DispId(8)]			string ContentEncoding { get; }
		[DispId(9)]			int ContentLength { get; }
		[DispId(10)]		string ContentType { get; }
		[DispId(11)]		WebCookieCollection Cookies { get; }
		[DispId(12)]		WebHeaders Headers { get; }
		[DispId(13)]		bool IsFromCache { get; }
		[DispId(14)]		bool IsMutuallyAuthenticated { get; }
		[DispId(15)]		DateTime LastModified { get; }
		[DispId(16)]		string Method { get; }
		[DispId(17)]		string ProtocolVersion { get; }
		[DispId(18)]		string ResponseUri { get; }
		[DispId(19)]		string Server { get; }
		[DispId(20)]		int StatusCode { get; }
		[DispId(21)]		string StatusDescription { get; }
	}
	[Guid("308A66A8-2F86-4e9c-92FB-930883767D22")]
	public interface IHttpDownloadFileContents {
		[DispId(1)]			IFormatAnalyzer FormatAnalyzer { get; }
		[DispId(2)]			string Url { get; }
		[DispId(3)]			string Referer { get; }
		[DispId(4)]			string Param { get; }
		[DispId(5)]			string FullPath { get; set; }
		[DispId(6)]			string Directory { get; }
		[DispId(7)]			string FileName { get; }
		[DispId(8)]			string FileExt { get; }
		[DispId(9)]			int Resume { get; }
		[DispId(10)]		int Size { get; }
		[DispId(11)]		int Download { get; }
		[DispId(12)]		int Milliseconds { get; }
	}
	[Guid("DDF77514-25F7-4dab-88BB-7383FE5379A5")]
	public interface IHttpDownloadFileProgressEventArgs {
		[DispId(1)]			HttpDownloadFileResponse Response { get; }
		[DispId(2)]			HttpDownloadFileContents Contents { get; }
	}
	#endregion
	//**********************************************************

	//**********************************************************
	[Guid("37696B4D-CE5D-477d-8726-428A9EF7A727")]
	public interface INetCredential {
		[DispId(1)]		string Domain { get; set; }
		[DispId(2)]		string UserName { get; set; }
		[DispId(3)]		string Password { get; set; }

		/// <summary>
		/// The two GetCredential overloads share a name but carry separate DispIds 4 and 5, so a
		/// late-bound caller reaches each one through its own dispatch number.
		/// </summary>
		[Description("指定した URL と認証の種類に対応する資格情報を取得します。"), DispId(4)]
		NetCredential GetCredential(string url, string authType);

		[Description("指定したホスト、ポート、および認証の種類用に対応する資格情報を取得します。"), DispId(5)]
		NetCredential GetCredential(string host, int port, string authenticationType);
	}
	[Guid("52BB68D6-9C62-4105-BDA6-6AC86FA5F32C")]
	public interface INetProxy {
		[DispId(1)]		string Address { get; set; }
		/// <summary>
		/// BypassList is a string array, which crosses COM as a SAFEARRAY of strings.
		/// </summary>
		[DispId(2)]		string[] BypassList { get; set; }
		[DispId(3)]		bool BypassProxyOnLocal { get; set; }
		[DispId(4)]		NetCredential Credentials { get; set; }
		[DispId(5)]		bool UseDefaultCredentials { get; set; }

		[Description("指定のインターネットリソースと通信するために使用するプロキシの URL を取得します。"), DispId(6)]
		string GetProxy(string destination);
		[Description("指定したホストでプロキシを使用するかどうかを取得します。"), DispId(7)]
		bool IsBypassed(string host);
	}
	//**********************************************************
	//**********************************************************
	[ComVisible(false)]
	public interface IWebClient : IDisposable {
		event WebClientBase.AsyncWebExceptionEventHandler TaskException;
		event WebClientBase.RequestTraceEventHandler RequestTrace;

		bool Cancel(int taskId);

		bool CancelType(int typeId);

		void CancelAll();

		/// <summary>
		/// ISynchronizeInvoke is the standard interface for running a delegate on the thread that
		/// owns an object, such as a Windows Forms control.
		/// </summary>
		System.ComponentModel.ISynchronizeInvoke Invoker { get; set; }

		void SetTaskWaitTimeAll(int waitTime);

		void SetRequestWaitTimeAll(int waitTime);

		IFormatAnalyzer FormatAnalyzer { get; set; }
		int MaxExecution { get; set; }
		int Requests { get; }
		int Interval { get; set; }
		int MaxExecutionLimit { get; }
		int DefaultMaxRequest { get; }
		int DefaultMaxTypeRequest { get; }
		int DefaultTaskWaitTime { get; }
		int DefaultRequestWaitTime { get; }
		int DefaultInterval { get; }
	}

	[Guid("BF4F1700-4389-4338-B843-4AD01632727A")]
	public interface IWebClientFactory {
		[DispId(1)]
		IWebClient Create();
	}
	//**********************************************************

	//**********************************************************
	[Guid("4E26ACBF-BADB-4cb3-B824-D4A5E8F32DA7")]
	public interface IWebCookieCollection {
		/// <summary>
		/// AddCookies takes a whole WebCookieCollection and AddCookie a single WebCookie. They have
		/// distinct names rather than being overloads, each with its own DispId.
		/// </summary>
		[DispId(1)]		int Count { get; }
		[Description("クッキー情報を追加します。"), DispId(2)]
		void AddCookies(WebCookieCollection cookies);
		[Description("クッキー情報を追加します。"), DispId(3)]
		void AddCookie(WebCookie cookie);
	}
	[Guid("E91530B8-A505-4166-8FAB-A65D25B0C349")]
	public interface IWebCookie {
		[DispId(1)]		string Comment { get; set; }
		[DispId(2)]		string CommentUri { get; set; }
		[DispId(3)]		bool Discard { get; set; }
		[DispId(4)]		string Domain { get; set; }
		[DispId(5)]		DateTime Expires { get; set; }
		[DispId(6)]		bool HttpOnly { get; set; }
		[DispId(7)]		string Name { get; set; }
		[DispId(8)]		string Path { get; set; }
		[DispId(9)]		string Port { get; set; }
		[DispId(10)]	bool Secure { get; set; }
		/// <summary>
		/// TimeStamp is the only getter-only member, so COM callers can set every other cookie
		/// field but not this one.
		/// </summary>
		[DispId(11)]	DateTime TimeStamp { get; }
		[DispId(12)]	string Value { get; set; }
		[DispId(13)]	int Version { get; set; }
	}
	[Guid("4EA6F10C-9C88-4b85-B6F6-08FDEA7502C1")]
	public interface IWebHeaders {
		/// <summary>
		/// DispId(0) marks the indexer as the default member, so a script can write headers(i) to
		/// get the HeaderNameValue at that index.
		/// </summary>
		[DispId(0)]			HeaderNameValue this[int index] { get; }
		[DispId(1)]			int Count { get; }

		[Description("指定の名前の Web ヘッダがあるかどうかを取得します。"), DispId(2)]
		bool Contains(string name);
		[Description("Web ヘッダの名前に対応する値を取得します。"), DispId(3)]
		string GetValue(string name);

		/// <summary>
		/// DispId(-4) is DISPID_NEWENUM, which lets COM clients such as VBScript walk the headers
		/// with For Each through this enumerator.
		/// </summary>
		[Description("オブジェクトを反復処理する列挙体を取得します。"), DispId(-4)]
		System.Collections.IEnumerator GetEnumerator();
	}
	//**********************************************************
	internal enum WebRequestType : uint {
		Unknown,
		DownloadText,
		DownloadStream,
		DownloadFile,
		FtpListDirectory,
		FtpDownload,
		FtpUpload
	}
	/// <summary>
	/// Values follow declaration order: Start 0, Receive 1, Continue 2, End 3.
	/// </summary>
	public enum TraceState { Start, Receive, Continue, End }
}
