namespace MelveNia.Net
{
    #region Using Directives of HttpDownloadStreamResponse class
    using System.Net;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    #endregion using Directives of HttpDownloadStreamResponse class

    /// <summary>
    /// 非同期ダウンロード要求で受信したレスポンスを表します。
    /// </summary>
    [ComVisible(false)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [System.Diagnostics.DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    public class HttpDownloadStreamResponse : AsyncHttpResponse<HttpDownloadStreamContents>
    {
        /// <summary>
        /// <see cref="MelveNia.Net.HttpDownloadStreamResponse"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public HttpDownloadStreamResponse
            (AsyncWebRequest request, WebResponse response, HttpDownloadStreamContents contents)
            : base(request, response, contents)
        {
        }
    }
}
