using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// HttpDownloadFile で応答ヘッダを受け取り、ファイルへの書込みを始めるときのデータを表します。Contents.FullPath を変更すると保存先が変わります。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IHttpDownloadFileBeginEventArgs))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class HttpDownloadFileBeginEventArgs : AsyncHttpEventArgs<HttpDownloadFileResponse, HttpDownloadFileContents>, IHttpDownloadFileBeginEventArgs
    {
        public HttpDownloadFileBeginEventArgs(HttpDownloadFileResponse response, HttpDownloadFileContents contents)
            : base(response, contents)
        {
        }
    }

    /// <summary>
    /// HttpDownloadFile の進行状況のデータを表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IHttpDownloadFileProgressEventArgs))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class HttpDownloadFileProgressEventArgs : AsyncHttpEventArgs<HttpDownloadFileResponse, HttpDownloadFileContents>, IHttpDownloadFileProgressEventArgs
    {
        public HttpDownloadFileProgressEventArgs(HttpDownloadFileResponse response, HttpDownloadFileContents contents)
            : base(response, contents)
        {
        }
    }

    /// <summary>
    /// HttpDownloadFile が完了したときのデータを表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IHttpDownloadFileCompletedEventArgs))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class HttpDownloadFileCompletedEventArgs : AsyncHttpEventArgs<HttpDownloadFileResponse, HttpDownloadFileContents>, IHttpDownloadFileCompletedEventArgs
    {
        public HttpDownloadFileCompletedEventArgs(HttpDownloadFileResponse response, HttpDownloadFileContents contents)
            : base(response, contents)
        {
        }
    }
}
