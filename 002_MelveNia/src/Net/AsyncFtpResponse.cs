using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// 非同期 FTP 通信の結果を表します。
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IAsyncFtpResponse))]
    [ComVisible(true)]
    [DebuggerDisplay("ContentType = {ContentType}, ContentLength = {ContentLength}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AsyncFtpResponse : AsyncWebResponse, IAsyncFtpResponse
    {
        /// <summary>
        /// 非同期 FTP 通信の結果である、AsyncFtpResponse クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="request">要求である、AsyncWebRequest を表します。</param>
        /// <param name="response">結果である、System.Net.WebResponse を表します。</param>
        public AsyncFtpResponse(AsyncWebRequest request, WebResponse response)
            : base(request, response)
        {
        }

        #region IAsyncFtpResponse Members
        ExceptionInfo IAsyncFtpResponse.Error
        {
            // Returns null when there is no error, whereas IAsyncFtpRequest.Error always builds a
            // wrapper.
            get { return (Error != null) ? new ExceptionInfo(Error) : null; }
        }
        int IAsyncFtpResponse.ContentLength
        {
            // The long is cast unchecked. A length of 3000000000 comes back as -1294967296.
            get { return (int)this.RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ContentLength; }
        }
        WebHeaders IAsyncFtpResponse.Headers
        {
            // A new WebHeaders wrapper is built on every read.
            get { return new WebHeaders(this.RaiseExceptionIfNecessary<WebResponse>(InnerResponse).Headers); }
        }
        string IAsyncFtpResponse.ResponseUri
        {
            get { return this.RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ResponseUri.AbsoluteUri; }
        }
        /// <summary>
        /// ログイン前にサーバーが送ったメッセージを取得します。
        /// </summary>
        public string BannerMessage
        {
            get { return this.RaiseExceptionIfNecessary<FtpWebResponse>(InnerResponse).BannerMessage; }
        }
        /// <summary>
        /// セッションの終了時にサーバーが送ったメッセージを取得します。
        /// </summary>
        public string ExitMessage
        {
            get { return this.RaiseExceptionIfNecessary<FtpWebResponse>(InnerResponse).ExitMessage; }
        }
        /// <summary>
        /// ファイルの最終更新日時を取得します。
        /// </summary>
        public DateTime LastModified
        {
            // Read from the inner response each time; nothing is cached here.
            get { return this.RaiseExceptionIfNecessary<FtpWebResponse>(InnerResponse).LastModified; }
        }
        /// <summary>
        /// サーバーが返した最新のステータスコードを取得します。
        /// </summary>
        public FtpStatusCode StatusCode
        {
            get { return this.RaiseExceptionIfNecessary<FtpWebResponse>(InnerResponse).StatusCode; }
        }
        /// <summary>
        /// ステータスコードに付いたテキストを取得します。
        /// </summary>
        public string StatusDescription
        {
            get { return this.RaiseExceptionIfNecessary<FtpWebResponse>(InnerResponse).StatusDescription; }
        }
        /// <summary>
        /// ログイン後にサーバーが送ったメッセージを取得します。
        /// </summary>
        public string WelcomeMessage
        {
            get { return this.RaiseExceptionIfNecessary<FtpWebResponse>(InnerResponse).WelcomeMessage; }
        }
        #endregion
    }
}
