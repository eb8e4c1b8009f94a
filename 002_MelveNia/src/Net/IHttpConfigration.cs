/*
 * COM-exposed HTTP settings together with cookie access. The properties cover proxy, timeout,
 * encoder names given as strings, decompression flags, credential, user agent and a
 * browser-feedback switch. The cookie methods are keyed by request URL. The Browser variants also
 * take a browser name when reading, but SetBrowserCookies takes only the URL and the cookies.
 */
using System;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    [Guid("38CCD724-9DEB-46af-84A6-22088F5B447A")]
    public interface IHttpConfigration
    {
        [DispId(1)]
        NetProxy NetProxy { get; set; }

        [DispId(2)]
        int Timeout { get; set; }

        [DispId(3)]
        string ParamEncoder { get; set; }

        [DispId(4)]
        string DownloadEncoder { get; set; }

        [DispId(5)]
        string UploadEncoder { get; set; }

        /// <summary>
        /// A Flags value, so GZip | Deflate (3) enables both, and None (0) enables neither.
        /// </summary>
        [DispId(6)]
        HttpDecompressionMethods AutomaticDecompression { get; set; }

        [DispId(7)]
        NetCredential Credential { get; set; }

        [DispId(8)]
        string UserAgent { get; set; }

        [DispId(9)]
        bool BrowserFeedback { get; set; }

        [DispId(10)]
        WebCookieContainer GetCookieContainer(string requestUrl);

        [DispId(11)]
        WebCookieCollection GetCookieCollection(string requestUrl);

        [DispId(12)]
        void SetCookieCollection(string requestUrl, WebCookieCollection cookies);

        /// <summary>
        /// SetCookie and SetBrowserCookie take only the cookie, with no URL argument, unlike the
        /// collection setters.
        /// </summary>
        [DispId(13)]
        void SetCookie(WebCookie cookie);

        [DispId(14)]
        WebCookieCollection GetBrowserCookies(string browserName, string requestUrl);

        [DispId(15)]
        WebCookie GetBrowserCookie(string browserName, string requestUrl, string cookieName);

        [DispId(16)]
        void SetBrowserCookies(string requestUrl, WebCookieCollection cookies);

        [DispId(17)]
        void SetBrowserCookie(WebCookie cookie);
    }
}
