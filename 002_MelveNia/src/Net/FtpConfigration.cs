using System;
using System.ComponentModel;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;

namespace MelveNia.Net
{
    /// <summary>
    /// FTP 通信の設定を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IFtpConfigration))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class FtpConfigration : IFtpConfigration, ICloneable
    {
        private NetProxy _netProxy = null;
        /// <summary>
        /// In milliseconds; 100000 is 100 seconds.
        /// </summary>
        private int _timeout = 100000;
        private Encoding _fileNameEncoder = Encoding.UTF8;
        private Encoding _downloadEncoder = Encoding.UTF8;
        private Encoding _uploadEncoder = Encoding.UTF8;
        private NetCredential _credential = null;
        private string _serverName = "";
        private bool _enableSSL = false;
        private bool _usePassive = true;

        /// <summary>
        /// 使用するプロキシを取得または設定します。null の場合はプロキシを使用しません。
        /// </summary>
        public NetProxy NetProxy
        {
            get { return _netProxy; }
            set { _netProxy = value; }
        }
        /// <summary>
        /// 要求に設定するプロキシを取得します。
        /// </summary>
        [ComVisible(false)]
        public IWebProxy WebProxy
        {
            // A null NetProxy sets the request's Proxy to null, which means no proxy.
            get { return _netProxy; }
        }
        /// <summary>
        /// タイムアウト時間 (ミリ秒) を取得または設定します。
        /// </summary>
        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }
        /// <summary>
        /// ファイル名の文字コードを取得または設定します。
        /// </summary>
        [ComVisible(false)]
        public Encoding FileNameEncoder
        {
            get { return _fileNameEncoder; }
            set { _fileNameEncoder = value; }
        }
        string IFtpConfigration.FileNameEncoder
        {
            // WebName is the lowercase registered name; for example, UTF-8 gives "utf-8".
            get { return _fileNameEncoder.WebName; }
            // Encoding.GetEncoding throws ArgumentException for an unknown name and
            // ArgumentNullException for null.
            set { _fileNameEncoder = Encoding.GetEncoding(value); }
        }
        /// <summary>
        /// ダウンロードするテキストの文字コードを取得または設定します。
        /// </summary>
        [ComVisible(false)]
        public Encoding DownloadEncoder
        {
            get { return _downloadEncoder; }
            set { _downloadEncoder = value; }
        }
        string IFtpConfigration.DownloadEncoder
        {
            get { return _downloadEncoder.WebName; }
            set { _downloadEncoder = Encoding.GetEncoding(value); }
        }
        /// <summary>
        /// アップロードするテキストの文字コードを取得または設定します。
        /// </summary>
        [ComVisible(false)]
        public Encoding UploadEncoder
        {
            get { return _uploadEncoder; }
            set { _uploadEncoder = value; }
        }
        string IFtpConfigration.UploadEncoder
        {
            get { return _uploadEncoder.WebName; }
            set { _uploadEncoder = Encoding.GetEncoding(value); }
        }
        /// <summary>
        /// ログインに使用する資格情報を取得または設定します。null の場合は匿名でログインします。
        /// </summary>
        public NetCredential Credential
        {
            get { return _credential; }
            set { _credential = value; }
        }
        /// <summary>
        /// FTP サーバの名前を取得または設定します。
        /// </summary>
        public string ServerName
        {
            get { return _serverName; }
            set { _serverName = value; }
        }
        /// <summary>
        /// SSL 接続を使用するかどうかを取得または設定します。
        /// </summary>
        public bool EnableSSL
        {
            get { return _enableSSL; }
            set { _enableSSL = value; }
        }
        /// <summary>
        /// パッシブモードを使用するかどうかを取得または設定します。
        /// </summary>
        public bool UsePassive
        {
            get { return _usePassive; }
            set { _usePassive = value; }
        }

        /// <summary>
        /// 設定を複製します。
        /// </summary>
        public FtpConfigration Clone()
        {
            // The copy is shallow. The clone shares the same NetProxy, NetCredential and Encoding
            // objects, so changing one of those objects affects both.
            return MemberwiseClone() as FtpConfigration;
        }
        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
