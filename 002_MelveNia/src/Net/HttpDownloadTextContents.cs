using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using MelveNia.Text;

namespace MelveNia.Net
{
    /// <summary>
    /// HttpDownloadText の要求内容とダウンロードしたテキストを表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IHttpDownloadTextContents))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class HttpDownloadTextContents : IHttpDownloadTextContents
    {
        private readonly string _url;
        private readonly string _referer;
        private readonly string _param;
        /// <summary>
        /// Null until the page text has been read.
        /// </summary>
        private MultiLineString _text;

        internal HttpDownloadTextContents(string url, string referer, string param)
        {
            _url = url;
            _referer = referer;
            _param = param;
        }

        /// <summary>WEB ページの URL を取得します。</summary>
        public string Url { get { return _url; } }
        /// <summary>参照元のページの URL を取得します。</summary>
        public string Referer { get { return _referer; } }
        /// <summary>送信したパラメータを取得します。</summary>
        public string Param { get { return _param; } }
        /// <summary>ダウンロードしたテキストを行単位で取得します。ダウンロード前は null です。</summary>
        public ReadOnlyMultiLineString MultiLine { get { return _text == null ? null : _text.AsReadOnly(); } }
        /// <summary>ダウンロードしたテキストを取得します。ダウンロード前は null です。</summary>
        public string Text { get { return _text == null ? null : _text.ToString(); } }

        internal void SetText(MultiLineString text)
        {
            _text = text;
        }
    }
}
