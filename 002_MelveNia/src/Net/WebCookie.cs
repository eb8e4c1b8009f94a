using System;
using System.ComponentModel;
using System.Net;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// System.Net.Cookie を COM に公開するクッキーを表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IWebCookie))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class WebCookie : IWebCookie
    {
        /// <summary>
        /// Held by reference; every setter writes straight into this Cookie, so changes show
        /// wherever the same Cookie is stored.
        /// </summary>
        private readonly Cookie _cookie;

        /// <summary>
        /// 空のクッキーで、WebCookie クラスの新しいインスタンスを初期化します。
        /// </summary>
        public WebCookie()
            : this(new Cookie())
        {
        }
        /// <summary>
        /// 指定したクッキーで、WebCookie クラスの新しいインスタンスを初期化します。
        /// </summary>
        public WebCookie(Cookie cookie)
        {
            // Not checked for null; a null cookie makes every member throw NullReferenceException.
            _cookie = cookie;
        }

        /// <summary>
        /// 元になる System.Net.Cookie を取得します。
        /// </summary>
        [ComVisible(false)]
        public Cookie Cookie { get { return _cookie; } }

        public string Comment { get { return _cookie.Comment; } set { _cookie.Comment = value; } }
        public string CommentUri
        {
            // A missing CommentUri reads as "" instead of null for COM callers.
            get { return _cookie.CommentUri == null ? "" : _cookie.CommentUri.AbsoluteUri; }
            // Null or "" clears it; anything else must be an absolute URI or new Uri throws
            // UriFormatException.
            set { _cookie.CommentUri = String.IsNullOrEmpty(value) ? null : new Uri(value); }
        }
        public bool Discard { get { return _cookie.Discard; } set { _cookie.Discard = value; } }
        public string Domain { get { return _cookie.Domain; } set { _cookie.Domain = value; } }
        public DateTime Expires { get { return _cookie.Expires; } set { _cookie.Expires = value; } }
        public bool HttpOnly { get { return _cookie.HttpOnly; } set { _cookie.HttpOnly = value; } }
        public string Name { get { return _cookie.Name; } set { _cookie.Name = value; } }
        public string Path { get { return _cookie.Path; } set { _cookie.Path = value; } }
        public string Port { get { return _cookie.Port; } set { _cookie.Port = value; } }
        public bool Secure { get { return _cookie.Secure; } set { _cookie.Secure = value; } }
        /// <summary>
        /// Read-only; Cookie sets it when the Cookie is created.
        /// </summary>
        public DateTime TimeStamp { get { return _cookie.TimeStamp; } }
        public string Value { get { return _cookie.Value; } set { _cookie.Value = value; } }
        public int Version { get { return _cookie.Version; } set { _cookie.Version = value; } }

        public override string ToString()
        {
            return _cookie.ToString();
        }
    }
}
