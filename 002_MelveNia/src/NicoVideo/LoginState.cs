using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using MelveNia.Net;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// ログイン状態の確認の結果を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(ILoginStateContents))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("LoggedIn = {LoggedIn}, UserId = {UserId}")]
    public class LoginStateContents : ILoginStateContents
    {
        /// <summary>LoggedIn フィールドを表します。</summary>
        protected bool _loggedIn;
        /// <summary>UserId フィールドを表します。</summary>
        protected string _userId;

        /// <summary>
        /// LoginStateContents クラスの新しいインスタンスを初期化します。
        /// </summary>
        public LoginStateContents()
        {
            // UserId starts as "" and LoggedIn as false until the fields are set.
            _userId = "";
        }

        #region ILoginStateContents Members
        /// <summary>ログインしているかどうかを取得します。</summary>
        public bool LoggedIn { get { return _loggedIn; } }
        /// <summary>ユーザー ID を取得します。</summary>
        public string UserId { get { return _userId; } }
        #endregion
    }

    /// <summary>
    /// ログイン状態の確認の HTTP 接続の結果を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(ILoginStateResponse))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    public class LoginStateResponse : NicoHttpResponse<LoginStateContents>, ILoginStateResponse
    {
        /// <summary>LoginStateResponse クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="request">この応答を生成した要求。</param>
        /// <param name="response">応答である WebResponse。</param>
        /// <param name="contents">応答を解析した LoginStateContents。</param>
        public LoginStateResponse(AsyncWebRequest request, WebResponse response, LoginStateContents contents)
            : base(request, response, contents)
        {
        }

        #region ILoginStateResponse Members
        ExceptionInfo ILoginStateResponse.Error
        {
            // Null when there is no error. Otherwise a new ExceptionInfo wraps it on each read.
            get { return (Error != null) ? new ExceptionInfo(Error) : null; }
        }
        LoginStateContents ILoginStateResponse.Contents
        {
            get { return Contents; }
        }
        int ILoginStateResponse.ContentLength
        {
            // The value is -1 for an unknown length. The long is narrowed to int.
            get { return (int)RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ContentLength; }
        }
        WebCookieCollection ILoginStateResponse.Cookies
        {
            // Requires an HttpWebResponse, because cookies are read from that type.
            get { return new WebCookieCollection(RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).Cookies); }
        }
        WebHeaders ILoginStateResponse.Headers
        {
            get { return new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(InnerResponse).Headers); }
        }
        string ILoginStateResponse.ProtocolVersion
        {
            get { return RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).ProtocolVersion.ToString(); }
        }
        string ILoginStateResponse.ResponseUri
        {
            // This is the address that responded, which may differ after a redirect.
            get { return RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ResponseUri.AbsoluteUri; }
        }
        int ILoginStateResponse.StatusCode
        {
            get { return (int)RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).StatusCode; }
        }
        #endregion

        /// <summary>
        /// ログインしているかどうかを示す値を取得します。
        /// </summary>
        public virtual bool LoggedIn
        {
            // Derived from the response headers at each read, independent of the
            // LoginStateContents values.
            get { return NicoSessionInfo.IsLoggedIn(RaiseExceptionIfNecessary<WebResponse>(InnerResponse).Headers); }
        }
    }

    /// <summary>
    /// ログイン状態の確認の完了を通知するイベントのデータです。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(ILoginStateCompletedEventArgs))]
    public class LoginStateCompletedEventArgs : AsyncHttpEventArgs<LoginStateResponse, LoginStateContents>, ILoginStateCompletedEventArgs
    {
        /// <summary>LoginStateCompletedEventArgs クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="response">この応答。</param>
        /// <param name="contents">結果を格納する LoginStateContents。</param>
        public LoginStateCompletedEventArgs(LoginStateResponse response, LoginStateContents contents)
            : base(response, contents)
        {
        }

        /// <summary>
        /// ログインしているかどうかを示す値を取得します。
        /// </summary>
        public virtual bool LoggedIn
        {
            // Recomputed from Response.Headers on every access. Nothing is cached here.
            get { return NicoSessionInfo.IsLoggedIn(Response.Headers); }
        }
    }
}
