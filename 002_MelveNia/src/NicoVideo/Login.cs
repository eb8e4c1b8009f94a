using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using MelveNia.Net;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// ログインの結果を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(ILoginContents))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("LoggedIn = {LoggedIn}, UserId = {UserId}")]
    public class LoginContents : ILoginContents
    {
        /// <summary>MailAddress フィールドを表します。</summary>
        protected string _mailAddress;
        /// <summary>Password フィールドを表します。</summary>
        protected string _password;
        /// <summary>LoggedIn フィールドを表します。</summary>
        protected bool _loggedIn;
        /// <summary>UserId フィールドを表します。</summary>
        protected string _userId;

        /// <summary>
        /// LoginContents クラスの新しいインスタンスを初期化します。
        /// </summary>
        public LoginContents()
        {
            // All three strings start as "" rather than null, and _loggedIn starts false.
            _mailAddress = "";
            _password = "";
            _userId = "";
        }

        #region ILoginContents Members
        /// <summary>メールアドレスを取得します。</summary>
        public string MailAddress { get { return _mailAddress; } }
        /// <summary>パスワードを取得します。</summary>
        public string Password { get { return _password; } }
        /// <summary>ログインしているかどうかを取得します。</summary>
        public bool LoggedIn { get { return _loggedIn; } }
        /// <summary>ユーザー ID を取得します。</summary>
        public string UserId { get { return _userId; } }
        #endregion
    }

    /// <summary>
    /// ログインの HTTP 接続の結果を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(ILoginResponse))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    public class LoginResponse : NicoHttpResponse<LoginContents>, ILoginResponse
    {
        /// <summary>LoginResponse クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="request">この応答を生成した要求。</param>
        /// <param name="response">応答である WebResponse。</param>
        /// <param name="contents">応答を解析した LoginContents。</param>
        public LoginResponse(AsyncWebRequest request, WebResponse response, LoginContents contents)
            : base(request, response, contents)
        {
        }

        #region ILoginResponse Members
        ExceptionInfo ILoginResponse.Error
        {
            // Null means no error. Otherwise every read creates a new ExceptionInfo.
            get { return (Error != null) ? new ExceptionInfo(Error) : null; }
        }
        LoginContents ILoginResponse.Contents
        {
            get { return Contents; }
        }
        int ILoginResponse.ContentLength
        {
            // The value is -1 when no length was sent. The long is narrowed to int.
            get { return (int)RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ContentLength; }
        }
        WebCookieCollection ILoginResponse.Cookies
        {
            // The cookie collection is taken from HttpWebResponse, so it requires an HTTP
            // response.
            get { return new WebCookieCollection(RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).Cookies); }
        }
        WebHeaders ILoginResponse.Headers
        {
            get { return new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(InnerResponse).Headers); }
        }
        string ILoginResponse.ProtocolVersion
        {
            get { return RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).ProtocolVersion.ToString(); }
        }
        string ILoginResponse.ResponseUri
        {
            // After a redirect this is the final address, not the one requested.
            get { return RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ResponseUri.AbsoluteUri; }
        }
        int ILoginResponse.StatusCode
        {
            get { return (int)RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).StatusCode; }
        }
        #endregion

        /// <summary>
        /// ログインしているかどうかを示す値を取得します。
        /// </summary>
        public virtual bool LoggedIn
        {
            // Computed from the HTTP response headers on every read, not taken from
            // Contents.LoggedIn, so the two values come from different sources.
            get { return NicoSessionInfo.IsLoggedIn(RaiseExceptionIfNecessary<WebResponse>(InnerResponse).Headers); }
        }
    }

    /// <summary>
    /// ログインの完了を通知するイベントのデータです。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(ILoginCompletedEventArgs))]
    public class LoginCompletedEventArgs : AsyncHttpEventArgs<LoginResponse, LoginContents>, ILoginCompletedEventArgs
    {
        /// <summary>LoginCompletedEventArgs クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="response">この応答。</param>
        /// <param name="contents">結果を格納する LoginContents。</param>
        public LoginCompletedEventArgs(LoginResponse response, LoginContents contents)
            : base(response, contents)
        {
        }

        /// <summary>
        /// ログインしているかどうかを示す値を取得します。
        /// </summary>
        public virtual bool LoggedIn
        {
            // Evaluated from Response.Headers each time it is read. The event args store no login
            // value of their own.
            get { return NicoSessionInfo.IsLoggedIn(Response.Headers); }
        }
    }
}
