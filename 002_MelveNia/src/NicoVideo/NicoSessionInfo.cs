using System;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using MelveNia.Net;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// ニコニコ動画への要求で使用するセッション情報と地域を表します。
    /// </summary>
    [ComVisible(false)]
    public class NicoSessionInfo
    {
        private readonly SessionInfo _sessionInfo;
        private readonly LocaleCode _locale;

        /// <summary>
        /// NicoSessionInfo クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="sessionInfo">要求で使用するセッション情報。</param>
        /// <param name="locale">要求先の地域。</param>
        public NicoSessionInfo(SessionInfo sessionInfo, LocaleCode locale)
        {
            _sessionInfo = sessionInfo;
            _locale = locale;
        }

        /// <summary>
        /// セッション情報を取得します。
        /// </summary>
        public SessionInfo SessionInfo
        {
            get { return _sessionInfo; }
        }

        /// <summary>
        /// 要求先の地域を取得します。
        /// </summary>
        public LocaleCode Locale
        {
            get { return _locale; }
        }

        /// <summary>
        /// 要求先の地域の URL を取得します。
        /// </summary>
        public NicoUrl Url
        {
            get { return NicoUrl.GetInstance(_locale); }
        }

        /// <summary>
        /// 応答ヘッダーの Set-Cookie に有効な会員セッション Cookie (user_session) が含まれているかどうかを調べます。
        /// </summary>
        /// <param name="headers">応答ヘッダー。</param>
        public static bool IsLoggedIn(WebHeaderCollection headers)
        {
            string cookies = headers["Set-Cookie"];
            return cookies != null && Regex.IsMatch(cookies, @"(^|[,;]\s*)user_session=user_session_\w+");
        }
    }
}
