namespace MelveNia.Net
{
    #region Using Directives of HttpDownloadStreamEventArgs class
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    #endregion using Directives of HttpDownloadStreamEventArgs class

    /// <summary>
    /// <see cref="AsyncWebRequest.BeginAsync"/> メソッドが呼び出され、送信処理が開始されたときのデータのコレクションを表します。
    /// </summary>
    [ComVisible(false)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class HttpDownloadStreamBeginEventArgs : AsyncHttpEventArgs<HttpDownloadStreamResponse, HttpDownloadStreamContents>
    {
        /// <summary>
        /// <see cref="MelveNia.Net.HttpDownloadStreamBeginEventArgs"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public HttpDownloadStreamBeginEventArgs(HttpDownloadStreamResponse response, HttpDownloadStreamContents contents)
            : base(response, contents)
        {
        }
    }

    /// <summary>
    /// <see cref="AsyncWebRequest.BeginAsync"/> メソッドで開始された送信処理の進行状況のデータのコレクションを表します。
    /// </summary>
    [ComVisible(false)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class HttpDownloadStreamProgressEventArgs : AsyncHttpEventArgs<HttpDownloadStreamResponse, HttpDownloadStreamContents>
    {
        /// <summary>
        /// <see cref="MelveNia.Net.HttpDownloadStreamProgressEventArgs"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public HttpDownloadStreamProgressEventArgs(HttpDownloadStreamResponse response, HttpDownloadStreamContents contents)
            : base(response, contents)
        {
        }
    }

    /// <summary>
    /// <see cref="AsyncWebRequest.BeginAsync"/> メソッドで非同期送信処理が完了したときのデータのコレクションを表します。
    /// </summary>
    [ComVisible(false)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class HttpDownloadStreamCompletedEventArgs : AsyncHttpEventArgs<HttpDownloadStreamResponse, HttpDownloadStreamContents>
    {
        /// <summary>
        /// <see cref="MelveNia.Net.HttpDownloadStreamCompletedEventArgs"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public HttpDownloadStreamCompletedEventArgs(HttpDownloadStreamResponse response, HttpDownloadStreamContents contents)
            : base(response, contents)
        {
        }
    }
}
