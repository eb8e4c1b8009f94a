using System;
using System.Net;
using System.Runtime.InteropServices;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// 地域ごとのニコニコ動画の URL を表します。
    /// </summary>
    [ComVisible(false)]
    public class NicoUrl
    {
        /// <summary>
        /// GetInstance picks an entry by (int)localeCode, so the order here must follow the numeric
        /// values of LocaleCode. Reordering or inserting an entry silently changes which host a
        /// locale gets.
        /// </summary>
        private static readonly NicoUrl[] _urls = new NicoUrl[]
        {
            new NicoUrl("www.nicovideo.jp", "ja-jp"),
            new NicoUrl("tw.nicovideo.jp", "zh-tw"),
            new NicoUrl("es.nicovideo.jp", "es-es"),
            new NicoUrl("de.nicovideo.jp", "de-de")
        };

        private readonly string _host;
        private readonly string _language;

        private NicoUrl(string host, string language)
        {
            _host = host;
            _language = language;
        }

        /// <summary>
        /// 指定した地域の URL を取得します。
        /// </summary>
        /// <param name="localeCode">地域コード。</param>
        public static NicoUrl GetInstance(LocaleCode localeCode)
        {
            // A LocaleCode whose numeric value falls outside 0 to 3 throws
            // IndexOutOfRangeException rather than falling back to a default entry.
            return _urls[(int)localeCode];
        }

        /// <summary>
        /// 国コード (country_code) を地域コードに変換します。不明な国コードは LocaleCode.Default になります。
        /// </summary>
        /// <param name="country_code">"JP"、"TW"、"ES"、"DE" などの国コード。</param>
        public static LocaleCode GetLocaleCode(string country_code)
        {
            // A null code is treated as empty and the match ignores case. So "tw" gives Taiwan,
            // while null, "" and "JP" all reach the default branch.
            switch ((country_code ?? "").ToUpperInvariant())
            {
                case "TW":
                    return LocaleCode.Taiwan;
                case "ES":
                    return LocaleCode.Spanien;
                case "DE":
                    return LocaleCode.Germany;
                default:
                    return LocaleCode.Default;
            }
        }

        /// <summary>
        /// 動画情報ページの URL の書式 ({0} は動画 ID) を取得します。
        /// </summary>
        public string WatchInfo
        {
            get { return "http://" + _host + "/watch/{0}"; }
        }

        /// <summary>
        /// 動画情報ページを要求するときのリファラを取得します。
        /// </summary>
        public string WatchInfoReferer
        {
            get { return "http://" + _host + "/"; }
        }

        /// <summary>
        /// この地域の表示言語を指定する Cookie を作成して返します。
        /// </summary>
        public Cookie GetLocaleCookie()
        {
            // No domain is set on this cookie. CookieContainer.Add(Cookie) rejects a cookie
            // without a domain, so add it together with a Uri.
            return new Cookie("lang", _language, "/");
        }
    }
}
