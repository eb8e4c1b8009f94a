/*
 * Wraps a completed HTTP exchange and exposes the status, headers, cookies and other fields of the
 * inner WebResponse in two forms: as .NET-typed public properties and as COM-friendly explicit
 * IAsyncHttpResponse members. Each field getter first passes InnerResponse through the base helper
 * RaiseExceptionIfNecessary and then reads the field. The helper is typed as WebResponse for
 * members that every response has, and as HttpWebResponse for HTTP-only ones. The interface
 * variants convert results into int, string or wrapper types such as WebHeaders and
 * WebCookieCollection. The Content-Disposition header is parsed on demand and cached in the only
 * field this class adds.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using System.Web;
using MelveNia.Text;

namespace MelveNia.Net
{
    /// <summary>
    /// 非同期 Http 通信の結果を表します。
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IAsyncHttpResponse))]
    [ComVisible(true)]
    [DebuggerDisplay("ContentType = {ContentType}, ContentLength = {ContentLength}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AsyncHttpResponse : AsyncWebResponse, IAsyncHttpResponse
    {
        /// <summary>
        /// Cached parse of the Content-Disposition header; it stays null until
        /// GetContentDisposition finds the header.
        /// </summary>
        private ContentDisposition _contentDisposition;

        /// <summary>
        /// 非同期 Http 通信の結果である、AsyncHttpRequest.AsyncHttpResponse クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="request">要求である、AsyncWebRequest.AsyncRequest を表します。</param>
        /// <param name="response">結果である、System.Net.WebResponse を表します。</param>
        public AsyncHttpResponse(AsyncWebRequest request, WebResponse response)
            : base(request, response)
        {
        }

        #region IAsyncHttpResponse Members
        /// <summary>
        /// 例外に関する情報を取得します。このメソッドの実行結果が System.Net.HttpWebResponse である場合 null を返します。
        /// </summary>
        ExceptionInfo IAsyncHttpResponse.Error
        {
            // Wraps the base Error in a new ExceptionInfo on every read for COM callers, and
            // returns null when there is no error.
            get { return (Error != null) ? new ExceptionInfo(Error) : null; }
        }
        /// <summary>
        /// 要求される受信データの長さを取得します。
        /// </summary>
        int IAsyncHttpResponse.ContentLength
        {
            // Narrows the long ContentLength to int by a cast, so a value of -1 for an unknown
            // length comes through as -1.
            get { return (int)this.RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ContentLength; }
        }
        /// <summary>
        /// WebHeaders コレクションを取得します。
        /// </summary>
        WebHeaders IAsyncHttpResponse.Headers
        {
            // Builds a new WebHeaders wrapper over the inner header collection on every read.
            get { return new WebHeaders(this.RaiseExceptionIfNecessary<WebResponse>(InnerResponse).Headers); }
        }
        /// <summary>
        /// Content-Disposition HTTP ヘッダーの値を取得します。
        /// </summary>
        public ContentDisposition ContentDisposition
        {
            // Delegates to GetContentDisposition, so the header text is parsed at most once after
            // it has been found.
            get { return GetContentDisposition(); }
        }
        /// <summary>
        /// リソースのアドレスの取得します。このメソッドの実行結果が System.Net.FtpWebResponse である場合は、System.NotSupportedException を発生します。
        /// </summary>
        string IAsyncHttpResponse.ResponseUri
        {
            // Returns the final response URI in its absolute string form.
            get { return this.RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ResponseUri.AbsoluteUri; }
        }
        /// <summary>
        /// このインスタンスを作成する System.Net.WebResponse.GetResponseStream() メソッドによって返されるストリームを読み取るために System.IO.StreamReader によって使用される特殊なフォーマットを取得します。System.Net.FtpWebResponse オブジェクトの場合は、Empty を取得します
        /// </summary>
        public string CharacterSet
        {
            // This and the following members ask the helper for HttpWebResponse, since character
            // set, cookies, status and server data are read from that subclass.
            get { return this.RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).CharacterSet; }
        }
        /// <summary>
        /// データが返された方法を表す文字列値を取得します。
        /// </summary>
        public string ContentEncoding
        {
            get { return this.RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).ContentEncoding; }
        }
        public CookieCollection Cookies
        {
            get { return this.RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).Cookies; }
        }
        /// <summary>
        /// Cookie を格納する WebCookieCollection コレクションを取得します。このメソッドの実行結果が System.Net.HttpWebResponse ではない場合空のコレクションを返します。
        /// </summary>
        WebCookieCollection IAsyncHttpResponse.Cookies
        {
            // Wraps the same collection that the public Cookies property returns in a new
            // WebCookieCollection for COM callers.
            get { return new WebCookieCollection(this.RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).Cookies); }
        }
        /// <summary>
        /// 応答が Web サーバーから返された日付を表す DateTime を取得します。このメソッドの実行結果が System.Net.HttpWebResponse ではない場合 DateTime.MinValue を返します。
        /// </summary>
        public DateTime LastModified
        {
            get { return this.RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).LastModified; }
        }
        /// <summary>
        /// この応答で使用される方法を取得します。
        /// </summary>
        public string Method
        {
            get { return this.RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).Method; }
        }
        public Version ProtocolVersion
        {
            get { return this.RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).ProtocolVersion; }
        }
        /// <summary>
        /// Http のプロトコルバージョンを取得します。このメソッドの実行結果が System.Net.HttpWebResponse ではない場合 "0.0" を返します。
        /// </summary>
        string IAsyncHttpResponse.ProtocolVersion
        {
            // Turns the Version into text with Version.ToString, so version 1.1 reads as "1.1".
            get { return this.RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).ProtocolVersion.ToString(); }
        }
        /// <summary>
        /// 応答を送信したサーバーの名前を取得します。このメソッドの実行結果が System.Net.HttpWebResponse ではない場合 Empty を返します。
        /// </summary>
        public string Server
        {
            get { return this.RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).Server; }
        }
        /// <summary>
        /// 応答のステータスを取得します。
        /// </summary>
        public HttpStatusCode StatusCode
        {
            get { return this.RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).StatusCode; }
        }
        /// <summary>
        /// 応答のステータスを表し 3 桁の div 値を取得します。このメソッドの実行結果が System.Net.HttpWebResponse ではない場合 (int)System.Net.HttpStatusCode.OK を返します。
        /// </summary>
        int IAsyncHttpResponse.StatusCode
        {
            // Casts the enum to its numeric code, so HttpStatusCode.NotFound becomes 404.
            get { return (int)this.RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).StatusCode; }
        }
        public string StatusDescription
        {
            get { return this.RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).StatusDescription; }
        }
        #endregion

        /// <summary>
        /// Reads the raw header straight from InnerResponse without going through the helper, and
        /// constructs a ContentDisposition only when the header exists.
        /// </summary>
        private ContentDisposition GetContentDisposition()
        {
            if (_contentDisposition == null)
            {
                string value = InnerResponse.Headers["Content-Disposition"];
                // A missing header leaves the cache null, so the property returns null and each
                // later call looks the header up again.
                if (value != null)
                {
                    _contentDisposition = new ContentDisposition(value);
                }
            }
            return _contentDisposition;
        }
    }
}
