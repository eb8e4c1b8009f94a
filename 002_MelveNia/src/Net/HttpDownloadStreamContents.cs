using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// HttpDownloadStream の要求内容と進行状況を表します。
    /// </summary>
    [ComVisible(false)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class HttpDownloadStreamContents
    {
        private readonly string _url;
        private readonly string _referer;
        private readonly string _param;
        private readonly Stream _stream;
        private readonly int _start;
        private readonly int _length;
        private long _size = -1;
        private long _download;
        private long _milliseconds;

        internal HttpDownloadStreamContents(string url, string referer, string param, Stream stream, int start, int length)
        {
            _url = url;
            _referer = referer;
            _param = param;
            _stream = stream;
            _start = start;
            _length = length;
            _download = start;
        }

        /// <summary>WEB ページの URL を取得します。</summary>
        public string Url { get { return _url; } }
        /// <summary>参照元のページの URL を取得します。</summary>
        public string Referer { get { return _referer; } }
        /// <summary>送信したパラメータを取得します。</summary>
        public string Param { get { return _param; } }
        /// <summary>ダウンロード先のストリームを取得します。データはストリームの Start の位置から書き込まれます。</summary>
        public Stream Stream { get { return _stream; } }
        /// <summary>取得を始めた位置を取得します。</summary>
        public int Start { get { return _start; } }
        /// <summary>要求した長さを取得します。0 は末尾までを表します。</summary>
        public int Length { get { return _length; } }
        /// <summary>取得する範囲の終わりの位置 (Start + 応答の長さ) を取得します。不明な場合は -1 です。</summary>
        public long Size { get { return _size; } internal set { _size = value; } }
        /// <summary>書き込み済みの位置を取得します。</summary>
        public long Download { get { return _download; } internal set { _download = value; } }
        /// <summary>受信を始めてからの経過時間 (ミリ秒) を取得します。</summary>
        public long Milliseconds { get { return _milliseconds; } internal set { _milliseconds = value; } }
    }
}
