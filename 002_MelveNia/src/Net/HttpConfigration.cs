using System;
using System.ComponentModel;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;

namespace MelveNia.Net
{
    /// <summary>
    /// HTTP 通信の設定とクッキーを表します。複製したインスタンスはクッキーを複製元と共有します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IHttpConfigration))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class HttpConfigration : IHttpConfigration, ICloneable
    {
        private NetProxy _netProxy = null;
        private int _timeout = 100000;
        private Encoding _paramEncoder = Encoding.UTF8;
        private Encoding _downloadEncoder = Encoding.UTF8;
        private Encoding _uploadEncoder = Encoding.UTF8;
        private DecompressionMethods _automaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
        private NetCredential _credential = null;
        private string _userAgent = null;
        private bool _browserFeedback = false;
        /// <summary>
        /// The cookie store; Clone copies the reference, so every clone reads and writes the same
        /// cookies.
        /// </summary>
        private WebCookieContainer _cookies = new WebCookieContainer();

        #region Property

        /// <summary>
        /// 使用するプロキシを取得または設定します。null の場合はシステムの既定のプロキシを使用します。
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
            get { return (_netProxy != null) ? _netProxy : WebRequest.DefaultWebProxy; }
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
        /// パラメータの URL エンコードに使用する文字コードを取得または設定します。
        /// </summary>
        [ComVisible(false)]
        public Encoding ParamEncoder
        {
            get { return _paramEncoder; }
            set { _paramEncoder = value; }
        }
        string IHttpConfigration.ParamEncoder
        {
            get { return _paramEncoder.WebName; }
            set { _paramEncoder = Encoding.GetEncoding(value); }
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
        string IHttpConfigration.DownloadEncoder
        {
            get { return _downloadEncoder.WebName; }
            set { _downloadEncoder = Encoding.GetEncoding(value); }
        }
        /// <summary>
        /// 送信するデータの文字コードを取得または設定します。
        /// </summary>
        [ComVisible(false)]
        public Encoding UploadEncoder
        {
            get { return _uploadEncoder; }
            set { _uploadEncoder = value; }
        }
        string IHttpConfigration.UploadEncoder
        {
            get { return _uploadEncoder.WebName; }
            set { _uploadEncoder = Encoding.GetEncoding(value); }
        }
        /// <summary>
        /// 応答の自動展開に使用する方式を取得または設定します。
        /// </summary>
        [ComVisible(false)]
        public DecompressionMethods AutomaticDecompression
        {
            get { return _automaticDecompression; }
            set { _automaticDecompression = value; }
        }
        HttpDecompressionMethods IHttpConfigration.AutomaticDecompression
        {
            get { return (HttpDecompressionMethods)_automaticDecompression; }
            set { _automaticDecompression = (DecompressionMethods)value; }
        }
        /// <summary>
        /// 認証に使用する資格情報を取得または設定します。
        /// </summary>
        public NetCredential Credential
        {
            get { return _credential; }
            set { _credential = value; }
        }
        /// <summary>
        /// User-Agent HTTP ヘッダーの値を取得または設定します。
        /// </summary>
        public string UserAgent
        {
            get { return _userAgent; }
            set { _userAgent = value; }
        }
        /// <summary>
        /// 受け取ったクッキーをブラウザ (Internet Explorer) にも保存するかどうかを取得または設定します。
        /// </summary>
        public bool BrowserFeedback
        {
            get { return _browserFeedback; }
            set { _browserFeedback = value; }
        }

        #endregion

        #region Cookie

        /// <summary>
        /// 指定した URL に送信するクッキーを格納したコンテナを取得します。
        /// </summary>
        public WebCookieContainer GetCookieContainer(string requestUrl)
        {
            WebCookieContainer container = new WebCookieContainer();
            container.Add(GetCookieCollection(requestUrl));
            return container;
        }
        /// <summary>
        /// 指定した URL に送信するクッキーを取得します。
        /// </summary>
        [ComVisible(false)]
        public CookieCollection GetCookieCollection(string requestUrl)
        {
            return _cookies.GetCookies(new Uri(requestUrl));
        }
        WebCookieCollection IHttpConfigration.GetCookieCollection(string requestUrl)
        {
            return new WebCookieCollection(GetCookieCollection(requestUrl));
        }
        /// <summary>
        /// 指定した URL から受け取ったクッキーを保存します。
        /// </summary>
        [ComVisible(false)]
        public void SetCookieCollection(Uri requestUri, CookieCollection cookies)
        {
            _cookies.Add(requestUri, cookies);
        }
        void IHttpConfigration.SetCookieCollection(string requestUrl, WebCookieCollection cookies)
        {
            SetCookieCollection(new Uri(requestUrl), cookies.CookieCollection);
        }
        /// <summary>
        /// クッキーを保存します。クッキーにはドメインが必要です。
        /// </summary>
        public void SetCookie(WebCookie cookie)
        {
            _cookies.Add(cookie.Cookie);
        }

        #endregion

        #region Browser Cookie

        /// <summary>
        /// ブラウザ (Internet Explorer) が指定した URL に送信するクッキーを取得します。
        /// </summary>
        public WebCookieCollection GetBrowserCookies(string browserName, string requestUrl)
        {
            Uri uri = new Uri(requestUrl);
            CookieCollection cookies = new CookieCollection();
            foreach (string pair in IECacheHelper.LoadIECookie(requestUrl).Split(';'))
            {
                int index = pair.IndexOf('=');
                if (index > 0)
                    cookies.Add(new Cookie(pair.Substring(0, index).Trim(), pair.Substring(index + 1).Trim(), "/", uri.Host));
            }
            return new WebCookieCollection(cookies);
        }
        /// <summary>
        /// ブラウザ (Internet Explorer) が指定した URL に送信するクッキーのうち、指定した名前のものを取得します。見つからない場合は null を返します。
        /// </summary>
        public WebCookie GetBrowserCookie(string browserName, string requestUrl, string cookieName)
        {
            foreach (WebCookie cookie in GetBrowserCookies(browserName, requestUrl))
            {
                if (cookie.Name == cookieName)
                    return cookie;
            }
            return null;
        }
        /// <summary>
        /// 指定した URL から受け取ったクッキーをブラウザ (Internet Explorer) に保存します。
        /// </summary>
        [ComVisible(false)]
        public void SetBrowserCookies(Uri requestUri, CookieCollection cookies)
        {
            foreach (Cookie cookie in cookies)
                IECacheHelper.SaveIECookie(requestUri.AbsoluteUri, cookie);
        }
        void IHttpConfigration.SetBrowserCookies(string requestUrl, WebCookieCollection cookies)
        {
            SetBrowserCookies(new Uri(requestUrl), cookies.CookieCollection);
        }
        /// <summary>
        /// クッキーをそのドメインとパスの URL でブラウザ (Internet Explorer) に保存します。
        /// </summary>
        public void SetBrowserCookie(WebCookie cookie)
        {
            IECacheHelper.SaveIECookie("http://" + cookie.Domain.TrimStart('.') + cookie.Path, cookie.Cookie);
        }

        #endregion

        /// <summary>
        /// 設定を複製します。クッキーは複製元と共有されます。
        /// </summary>
        public HttpConfigration Clone()
        {
            return MemberwiseClone() as HttpConfigration;
        }
        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
