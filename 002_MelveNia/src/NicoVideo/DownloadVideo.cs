using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using MelveNia.Net;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// 動画のダウンロードの結果を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IDownloadVideoContents))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("VideoId = {VideoId}")]
    public class DownloadVideoContents : IDownloadVideoContents
    {
        /// <summary>Step フィールドを表します。</summary>
        protected NicoRequestFlags _step;
        /// <summary>VideoId フィールドを表します。</summary>
        protected string _videoId;
        /// <summary>VideoInfo フィールドを表します。</summary>
        protected AllVideoInfoContents _videoInfo;
        /// <summary>ThreadType フィールドを表します。</summary>
        protected NicoThreadType _threadType;
        /// <summary>ThreadKey フィールドを表します。</summary>
        protected string _threadKey;
        /// <summary>WaybackKey フィールドを表します。</summary>
        protected string _waybackKey;
        /// <summary>Ticket フィールドを表します。</summary>
        protected string _ticket;
        /// <summary>Thread フィールドを表します。</summary>
        protected NicoThread _thread;
        /// <summary>Resume フィールドを表します。</summary>
        protected bool _resume;
        /// <summary>PathFormet フィールドを表します。</summary>
        protected string _pathFormet;
        /// <summary>Directory フィールドを表します。</summary>
        protected string _directory;
        /// <summary>FileName フィールドを表します。</summary>
        protected string _fileName;
        /// <summary>FileExt フィールドを表します。</summary>
        protected string _fileExt;
        /// <summary>TempPath フィールドを表します。</summary>
        protected string _tempPath;
        /// <summary>FullPath フィールドを表します。</summary>
        protected string _fullPath;
        /// <summary>UseCache フィールドを表します。</summary>
        protected bool _useCache;
        /// <summary>CachePath フィールドを表します。</summary>
        protected string _cachePath;
        /// <summary>CacheSize フィールドを表します。</summary>
        protected int _cacheSize;
        /// <summary>Size フィールドを表します。</summary>
        protected int _size;
        /// <summary>DownloadedSize フィールドを表します。</summary>
        protected int _downloadedSize;
        /// <summary>Milliseconds フィールドを表します。</summary>
        protected int _milliseconds;
        /// <summary>ContentType フィールドを表します。</summary>
        protected FormatType _contentType;

        /// <summary>
        /// DownloadVideoContents クラスの新しいインスタンスを初期化します。
        /// </summary>
        public DownloadVideoContents()
        {
            // Strings start as "". VideoInfo and Thread stay null until set, the size and time
            // counters read 0, and ThreadType and ContentType read their enum value 0.
            _videoId = "";
            _threadKey = "";
            _waybackKey = "";
            _ticket = "";
            _pathFormet = "";
            _directory = "";
            _fileName = "";
            _fileExt = "";
            _tempPath = "";
            _fullPath = "";
            _cachePath = "";
        }

        #region IDownloadVideoContents Members
        /// <summary>完了した処理を取得します。</summary>
        public NicoRequestFlags Step { get { return _step; } }
        /// <summary>動画 ID を取得します。</summary>
        public string VideoId { get { return _videoId; } }
        /// <summary>動画情報を取得します。</summary>
        public AllVideoInfoContents VideoInfo { get { return _videoInfo; } }
        /// <summary>取得するスレッドの種類を取得します。</summary>
        public NicoThreadType ThreadType { get { return _threadType; } }
        /// <summary>スレッドキーを取得します。</summary>
        public string ThreadKey { get { return _threadKey; } }
        /// <summary>過去ログキーを取得します。</summary>
        public string WaybackKey { get { return _waybackKey; } }
        /// <summary>チケットを取得します。</summary>
        public string Ticket { get { return _ticket; } }
        /// <summary>取得したコメントを取得します。</summary>
        public NicoThread Thread { get { return _thread; } }
        /// <summary>続きから取得するかどうかを取得します。</summary>
        public bool Resume { get { return _resume; } }
        /// <summary>保存先パスの書式を取得します。</summary>
        public string PathFormet { get { return _pathFormet; } }
        /// <summary>保存先フォルダを取得します。</summary>
        public string Directory { get { return _directory; } }
        /// <summary>ファイル名を取得します。</summary>
        public string FileName { get { return _fileName; } }
        /// <summary>拡張子を取得します。</summary>
        public string FileExt { get { return _fileExt; } }
        /// <summary>一時ファイルのパスを取得または設定します。</summary>
        public string TempPath
        {
            // Writable, unlike most members here; nothing is checked, so a null assigned here
            // reads back as null despite the "" start value.
            get { return _tempPath; }
            set { _tempPath = value; }
        }
        /// <summary>保存先のフルパスを取得または設定します。</summary>
        public string FullPath
        {
            // Stored as given, null included, like TempPath.
            get { return _fullPath; }
            set { _fullPath = value; }
        }
        /// <summary>キャッシュを使うかどうかを取得または設定します。</summary>
        public bool UseCache
        {
            get { return _useCache; }
            set { _useCache = value; }
        }
        /// <summary>キャッシュのパスを取得します。</summary>
        public string CachePath { get { return _cachePath; } }
        /// <summary>キャッシュのサイズを取得します。</summary>
        public int CacheSize { get { return _cacheSize; } }
        /// <summary>ファイルのサイズを取得します。</summary>
        public int Size { get { return _size; } }
        /// <summary>ダウンロードしたサイズを取得します。</summary>
        public int DownloadedSize { get { return _downloadedSize; } }
        /// <summary>経過時間 (ミリ秒)を取得します。</summary>
        public int Milliseconds { get { return _milliseconds; } }
        /// <summary>ファイルの形式を取得します。</summary>
        public FormatType ContentType { get { return _contentType; } }
        #endregion
    }

    /// <summary>
    /// 動画のダウンロードの HTTP 接続の結果を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IDownloadVideoResponse))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    public class DownloadVideoResponse : NicoHttpResponse<DownloadVideoContents>, IDownloadVideoResponse
    {
        /// <summary>DownloadVideoResponse クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="request">この応答を生成した要求。</param>
        /// <param name="response">応答である WebResponse。</param>
        /// <param name="contents">応答を解析した DownloadVideoContents。</param>
        public DownloadVideoResponse(AsyncWebRequest request, WebResponse response, DownloadVideoContents contents)
            : base(request, response, contents)
        {
        }

        #region IDownloadVideoResponse Members
        /// <summary>
        /// A new ExceptionInfo is built on every read, so two reads never return the same object;
        /// null when Error is null.
        /// </summary>
        ExceptionInfo IDownloadVideoResponse.Error
        {
            get { return (Error != null) ? new ExceptionInfo(Error) : null; }
        }
        /// <summary>
        /// Returns the same contents object the response holds, not a copy.
        /// </summary>
        DownloadVideoContents IDownloadVideoResponse.Contents
        {
            get { return Contents; }
        }
        int IDownloadVideoResponse.ContentLength
        {
            // ContentLength is a long; the cast wraps sizes above 2,147,483,647 bytes in the
            // default unchecked context, e.g. 3,000,000,000 reads as -1,294,967,296. An unknown
            // length stays -1.
            get { return (int)RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ContentLength; }
        }
        WebCookieCollection IDownloadVideoResponse.Cookies
        {
            // Cookies exist only on HttpWebResponse, hence that type argument; each read builds a
            // new wrapper over the response's collection.
            get { return new WebCookieCollection(RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).Cookies); }
        }
        WebHeaders IDownloadVideoResponse.Headers
        {
            get { return new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(InnerResponse).Headers); }
        }
        string IDownloadVideoResponse.ProtocolVersion
        {
            // Version.ToString gives the bare number, e.g. "1.1".
            get { return RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).ProtocolVersion.ToString(); }
        }
        string IDownloadVideoResponse.ResponseUri
        {
            // After redirects this is the final URL, which can differ from the one requested.
            get { return RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ResponseUri.AbsoluteUri; }
        }
        int IDownloadVideoResponse.StatusCode
        {
            // The HttpStatusCode value as a number, e.g. 200 or 206.
            get { return (int)RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).StatusCode; }
        }
        #endregion
    }

    /// <summary>
    /// 動画のダウンロードの開始を通知するイベントのデータです。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IDownloadVideoBeginEventArgs))]
    public class DownloadVideoBeginEventArgs : AsyncHttpEventArgs<DownloadVideoResponse, DownloadVideoContents>, IDownloadVideoBeginEventArgs
    {
        /// <summary>DownloadVideoBeginEventArgs クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="response">この応答。</param>
        /// <param name="contents">結果を格納する DownloadVideoContents。</param>
        public DownloadVideoBeginEventArgs(DownloadVideoResponse response, DownloadVideoContents contents)
            : base(response, contents)
        {
        }
    }

    /// <summary>
    /// 動画のダウンロードの進捗状況を通知するイベントのデータです。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IDownloadVideoProgressEventArgs))]
    public class DownloadVideoProgressEventArgs : AsyncHttpEventArgs<DownloadVideoResponse, DownloadVideoContents>, IDownloadVideoProgressEventArgs
    {
        /// <summary>DownloadVideoProgressEventArgs クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="response">この応答。</param>
        /// <param name="contents">結果を格納する DownloadVideoContents。</param>
        public DownloadVideoProgressEventArgs(DownloadVideoResponse response, DownloadVideoContents contents)
            : base(response, contents)
        {
        }
    }

    /// <summary>
    /// 動画のダウンロードの完了を通知するイベントのデータです。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IDownloadVideoCompletedEventArgs))]
    public class DownloadVideoCompletedEventArgs : AsyncHttpEventArgs<DownloadVideoResponse, DownloadVideoContents>, IDownloadVideoCompletedEventArgs
    {
        /// <summary>DownloadVideoCompletedEventArgs クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="response">この応答。</param>
        /// <param name="contents">結果を格納する DownloadVideoContents。</param>
        public DownloadVideoCompletedEventArgs(DownloadVideoResponse response, DownloadVideoContents contents)
            : base(response, contents)
        {
        }
    }
}
