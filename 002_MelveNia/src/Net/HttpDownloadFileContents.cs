using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// HttpDownloadFile の要求内容と進行状況を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IHttpDownloadFileContents))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class HttpDownloadFileContents : DownloadFileInfo, IHttpDownloadFileContents
    {
        private readonly string _param;
        private readonly int _resume;

        internal HttpDownloadFileContents(IFormatAnalyzer formatAnalyzer, string url, string referer, string param, string path, int start)
        {
            FormatAnalyzer = formatAnalyzer;
            TargetUrl = url;
            Referer = referer;
            FullPath = path;
            DownloadedSize = start;
            Size = -1;
            _param = param;
            _resume = start;
        }

        /// <summary>送信したパラメータを取得します。</summary>
        public string Param { get { return _param; } }
        /// <summary>ダウンロードを再開した位置を取得します。</summary>
        public int Resume { get { return _resume; } }

        string IHttpDownloadFileContents.Url { get { return TargetUrl; } }
        int IHttpDownloadFileContents.Size { get { return (int)Size; } }
        int IHttpDownloadFileContents.Download { get { return (int)DownloadedSize; } }
        int IHttpDownloadFileContents.Milliseconds { get { return (int)Milliseconds; } }
    }
}
