using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// HttpDownloadText が完了したときのデータを表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IHttpDownloadTextCompletedEventArgs))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class HttpDownloadTextCompletedEventArgs : AsyncHttpEventArgs<HttpDownloadTextResponse, HttpDownloadTextContents>, IHttpDownloadTextCompletedEventArgs
    {
        public HttpDownloadTextCompletedEventArgs(HttpDownloadTextResponse response, HttpDownloadTextContents contents)
            : base(response, contents)
        {
        }
    }
}
