/*
 * Event data for a finished watch-page download. It pairs a WatchInfoResponse with the parsed
 * WatchInfoContents and is exposed to COM through IWatchInfoCompletedEventArgs.
 */
using System.Runtime.InteropServices;
using MelveNia.Net;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// 非同期で動画情報ページを取得したデータを格納します。
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IWatchInfoCompletedEventArgs))]
    [ComVisible(true)]
    public class WatchInfoCompletedEventArgs : AsyncHttpEventArgs<WatchInfoResponse, WatchInfoContents>,
        IWatchInfoCompletedEventArgs
    {
        /// <summary>WatchInfoCompletedEventArgs クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="response">この応答。</param>
        /// <param name="contents">結果のパラメータを格納する WatchInfoContents オブジェクト。</param>
        public WatchInfoCompletedEventArgs(WatchInfoResponse response, WatchInfoContents contents)
            : base(response, contents)
        {
        }

        /// <summary>
        /// ログインしているかどうかを示す値を取得します。
        /// </summary>
        public virtual bool LoggedIn
        {
            // NicoSessionInfo.IsLoggedIn decides the login state from the response headers, read
            // through the Response property rather than from the parsed contents.
            get { return NicoSessionInfo.IsLoggedIn(Response.Headers); }
        }
    }
}
