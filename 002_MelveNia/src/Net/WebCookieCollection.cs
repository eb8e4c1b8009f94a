using System;
using System.Collections;
using System.ComponentModel;
using System.Net;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// System.Net.CookieCollection を COM に公開するクッキーのコレクションを表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IWebCookieCollection))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class WebCookieCollection : IWebCookieCollection, IEnumerable
    {
        private readonly CookieCollection _cookies;

        /// <summary>
        /// 空のコレクションで、WebCookieCollection クラスの新しいインスタンスを初期化します。
        /// </summary>
        public WebCookieCollection()
            : this(new CookieCollection())
        {
        }
        /// <summary>
        /// 指定したコレクションで、WebCookieCollection クラスの新しいインスタンスを初期化します。
        /// </summary>
        public WebCookieCollection(CookieCollection cookies)
        {
            // Wrapped by reference, not copied, so adds through this wrapper change the original
            // collection.
            _cookies = cookies;
        }

        /// <summary>
        /// 元になる System.Net.CookieCollection を取得します。
        /// </summary>
        [ComVisible(false)]
        public CookieCollection CookieCollection { get { return _cookies; } }

        public int Count { get { return _cookies.Count; } }

        public void AddCookies(WebCookieCollection cookies)
        {
            // A null argument throws NullReferenceException. A cookie with the same name, domain
            // and path replaces the existing one instead of being added twice.
            _cookies.Add(cookies._cookies);
        }
        public void AddCookie(WebCookie cookie)
        {
            _cookies.Add(cookie.Cookie);
        }
        /// <summary>
        /// WebCookie を反復処理する列挙体を取得します。
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            // A new wrapper is made per cookie on each pass, but each shares the underlying
            // Cookie, so edits go through.
            foreach (Cookie cookie in _cookies)
                yield return new WebCookie(cookie);
        }
    }
}
