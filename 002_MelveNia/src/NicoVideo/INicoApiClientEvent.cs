using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using MelveNia.Net;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// <see cref="NicoAPIClient" />で使用するイベント情報へのアクセスを行うインターフェイス
    /// </summary>
    [Guid("F3223919-4028-47af-AB1F-1AF3AEDD7F8E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface INicoApiClientEvent
    {
        #region 基本イベント

        /// <summary>
        /// タスク実行中の例外を通知します。
        /// </summary>
        /// <param name="sender"><paramref name="e"/>の送信先</param>
        /// <param name="e"><see cref="AsyncWebExceptionEventArgs"/></param>
        [DispId(1610743808)]
        [Description("タスク実行中の例外を通知します。")]
        void TaskException(AsyncWebRequest sender, AsyncWebExceptionEventArgs e);
        /// <summary>
        /// リクエストの実行情報を通知します。
        /// </summary>
        /// <param name="sender"><paramref name="e"/>の送信先</param>
        /// <param name="e"><see cref="RequestTraceEventArgs" /></param>
        [DispId(1610743809)]
        [Description("リクエストの実行情報を通知します。")]
        void RequestTrace(AsyncWebRequest sender, RequestTraceEventArgs e);

        #endregion

        #region 基本操作

        /// <summary>
        /// DownloadText / DownloadTextAsync の完了または中止を通知します。
        /// </summary>
        /// <param name="sender"><paramref name="e"/>の送信先</param>
        /// <param name="e"><see cref="HttpDownloadTextCompletedEventArgs" /></param>
        [DispId(1610743810)]
        [Description("DownloadText / DownloadTextAsync の完了または中止を通知します。")]
        void DownloadTextCompleted(AsyncHttpRequest sender, HttpDownloadTextCompletedEventArgs e);

        /// <summary>
        /// DownloadFile / DownloadFileAsync の開始を通知します。
        /// </summary>
        /// <param name="sender"><paramref name="e"/>の送信先</param>
        /// <param name="e"><see cref="HttpDownloadFileBeginEventArgs" /></param>
        [DispId(1610743811)]
        [Description("DownloadFile / DownloadFileAsync の開始を通知します。")]
        void DownloadFileBegin(AsyncHttpRequest sender, HttpDownloadFileBeginEventArgs e);

        /// <summary>
        /// DownloadFile / DownloadFileAsync の進捗状況を通知します。
        /// </summary>
        /// <param name="sender"><paramref name="e"/>の送信先</param>
        /// <param name="e"><see cref="HttpDownloadFileProgressEventArgs" /></param>
        [DispId(1610743812)]
        [Description("DownloadFile / DownloadFileAsync の進捗状況を通知します。")]
        void DownloadFileProgress(AsyncHttpRequest sender, HttpDownloadFileProgressEventArgs e);

        /// <summary>
        /// DownloadFile / DownloadFileAsync の完了または中止を通知します。
        /// </summary>
        /// <param name="sender"><paramref name="e"/>の送信先</param>
        /// <param name="e"><see cref="HttpDownloadFileCompletedEventArgs" /></param>
        [DispId(1610743813)]
        [Description("DownloadFile / DownloadFileAsync の完了または中止を通知します。")]
        void DownloadFileCompleted(AsyncHttpRequest sender, HttpDownloadFileCompletedEventArgs e);

        #endregion

        #region 詳細操作

        /// <summary>
        /// LoginState / LoginStateAsync の完了または中止を通知します。
        /// </summary>
        /// <param name="sender"><paramref name="e"/>の送信先</param>
        /// <param name="e"><see cref="LoginStateCompletedEventArgs" /></param>
        [DispId(1610743814)]
        [Description("LoginState / LoginStateAsync の完了または中止を通知します。")]
        void LoginStateCompleted(NicoHttpRequest sender, LoginStateCompletedEventArgs e);

        /// <summary>
        /// Login / LoginAsync の完了または中止を通知します。
        /// </summary>
        /// <param name="sender"><paramref name="e"/>の送信先</param>
        /// <param name="e"><see cref="LoginCompletedEventArgs" /></param>
        [DispId(1610743815)]
        [Description("Login / LoginAsync の完了または中止を通知します。")]
        void LoginCompleted(NicoHttpRequest sender, LoginCompletedEventArgs e);

        /// <summary>
        /// ThumbnailInfo / ThumbnailInfoAsync の完了または中止を通知します。
        /// </summary>
        /// <param name="sender"><paramref name="e"/>の送信先</param>
        /// <param name="e"><see cref="ThumbnailInfoCompletedEventArgs" /></param>
        [DispId(1610743816)]
        [Description("ThumbnailInfo / ThumbnailInfoAsync の完了または中止を通知します。")]
        void ThumbnailInfoCompleted(NicoHttpRequest sender, ThumbnailInfoCompletedEventArgs e);

        /// <summary>
        /// ThumbnailHtml / ThumbnailHtmlAsync の完了または中止を通知します。
        /// </summary>
        /// <param name="sender"><paramref name="e"/>の送信先</param>
        /// <param name="e"><see cref="ThumbnailHtmlCompletedEventArgs" /></param>
        [DispId(1610743817)]
        [Description("ThumbnailHtml / ThumbnailHtmlAsync の完了または中止を通知します。")]
        void ThumbnailHtmlCompleted(NicoHttpRequest sender, ThumbnailHtmlCompletedEventArgs e);

        /// <summary>
        /// WatchInfo / WatchInfoAsync の完了または中止を通知します。
        /// </summary>
        /// <param name="sender"><paramref name="e"/>の送信先</param>
        /// <param name="e"><see cref="WatchInfoCompletedEventArgs" /></param>
        [DispId(1610743818)]
        [Description("")]
        void WatchInfoCompleted(NicoHttpRequest sender, WatchInfoCompletedEventArgs e);

        /// <summary>
        /// VideoInfo / VideoInfoAsync の完了または中止を通知します。
        /// </summary>
        /// <param name="sender"><paramref name="e"/>の送信先</param>
        /// <param name="e"><see cref="VideoInfoCompletedEventArgs" /></param>
        [DispId(1610743819)]
        [Description("VideoInfo / VideoInfoAsync の完了または中止を通知します。")]
        void VideoInfoCompleted(NicoHttpRequest sender, VideoInfoCompletedEventArgs e);

        /// <summary>
        /// GetComment / GetCommentAsync の進捗状況を通知します。
        /// </summary>
        /// <param name="sender"><paramref name="e"/>の送信先</param>
        /// <param name="e"><see cref="GetCommentProgressEventArgs" /></param>
        [DispId(1610743820)]
        [Description("GetComment / GetCommentAsync の進捗状況を通知します。")]
        void GetCommentProgress(NicoHttpRequest sender, GetCommentProgressEventArgs e);

        /// <summary>
        /// GetComment / GetCommentAsync の完了または中止を通知します。
        /// </summary>
        /// <param name="sender"><paramref name="e"/>の送信先</param>
        /// <param name="e"><see cref="GetCommentCompletedEventArgs" /></param>
        [DispId(1610743821)]
        [Description("GetComment / GetCommentAsync の完了または中止を通知します。")]
        void GetCommentCompleted(NicoHttpRequest sender, GetCommentCompletedEventArgs e);

        /// <summary>
        /// PostComment / PostCommentAsync の完了または中止を通知します。
        /// </summary>
        /// <param name="sender"><paramref name="e"/>の送信先</param>
        /// <param name="e"><see cref="PostCommentCompletedEventArgs" /></param>
        [DispId(1610743822)]
        [Description("PostComment / PostCommentAsync の完了または中止を通知します。")]
        void PostCommentCompleted(NicoHttpRequest sender, PostCommentCompletedEventArgs e);

        /// <summary>
        /// GetRelation / GetRelationAsync の完了または中止を通知します。
        /// </summary>
        /// <param name="sender"><paramref name="e"/>の送信先</param>
        /// <param name="e"><see cref="GetRelationCompletedEventArgs" /></param>
        [DispId(1610743823)]
        [Description("GetRelation / GetRelationAsync の完了または中止を通知します。")]
        void GetRelationCompleted(NicoHttpRequest sender, GetRelationCompletedEventArgs e);

        /// <summary>
        /// GetSponsor / GetSponsorAsync の完了または中止を通知します。
        /// </summary>
        /// <param name="sender"><paramref name="e"/>の送信先</param>
        /// <param name="e"><see cref="GetSponsorCompletedEventArgs" /></param>
        [DispId(1610743824)]
        [Description("GetSponsor / GetSponsorAsync の完了または中止を通知します。")]
        void GetSponsorCompletedDelegate(NicoHttpRequest sender, GetSponsorCompletedEventArgs e);

        /// <summary>
        /// DownloadVideo / DownloadVideoAsync の開始時に発生します。
        /// </summary>
        /// <param name="sender"><paramref name="e"/>の送信先</param>
        /// <param name="e"><see cref="DownloadVideoBeginEventArgs" /></param>
        [DispId(1610743825)]
        [Description("DownloadVideo / DownloadVideoAsync の開始時に発生します。")]
        void DownloadVideoBegin(NicoHttpRequest sender, DownloadVideoBeginEventArgs e);

        /// <summary>
        /// DownloadVideo / DownloadVideoAsync の実行中に一定間隔で発生します。
        /// </summary>
        /// <param name="sender"><paramref name="e"/>の送信先</param>
        /// <param name="e"><see cref="DownloadVideoProgressEventArgs" /></param>
        [DispId(1610743826)]
        [Description("DownloadVideo / DownloadVideoAsync の実行中に一定間隔で発生します。")]
        void DownloadVideoProgress(NicoHttpRequest sender, DownloadVideoProgressEventArgs e);

        /// <summary>
        /// DownloadVideo / DownloadVideoAsync の完了または中止を通知します。
        /// </summary>
        /// <param name="sender"><paramref name="e"/>の送信先</param>
        /// <param name="e"><see cref="DownloadVideoCompletedEventArgs" /></param>
        [DispId(1610743827)]
        [Description("DownloadVideo / DownloadVideoAsync の完了または中止を通知します。")]
        void DownloadVideoCompleted(NicoHttpRequest sender, DownloadVideoCompletedEventArgs e);

        /// <summary>
        /// AllVideoInfo / AllVideoInfoAsync の完了または中止を通知します。
        /// </summary>
        /// <param name="sender"><paramref name="e"/>の送信先</param>
        /// <param name="e"><see cref="AllVideoInfoCompletedEventArgs" /></param>
        [DispId(1610743828)]
        [Description("AllVideoInfo / AllVideoInfoAsync の完了または中止を通知します。")]
        void AllVideoInfoCompleted(NicoHttpRequest sender, AllVideoInfoCompletedEventArgs e);

        /// <summary>
        /// VideoSearch / VideoSearchAsync の実行中に一定間隔で発生します。
        /// </summary>
        /// <param name="sender"><paramref name="e"/>の送信先</param>
        /// <param name="e"><see cref="VideoSearchProgressEventArgs" /></param>
        [DispId(1610743829)]
        [Description("VideoSearch / VideoSearchAsync の実行中に一定間隔で発生します。")]
        void VideoSearchProgress(NicoHttpRequest sender, VideoSearchProgressEventArgs e);

        /// <summary>
        /// VideoSearch / VideoSearchAsync の完了または中止を通知します。
        /// </summary>
        /// <param name="sender"><paramref name="e"/>の送信先</param>
        /// <param name="e"><see cref="VideoSearchCompletedEventArgs" /></param>
        [DispId(1610743830)]
        [Description("VideoSearch / VideoSearchAsync の完了または中止を通知します。")]
        void VideoSearchCompleted(NicoHttpRequest sender, VideoSearchCompletedEventArgs e);

        /// <summary>
        /// TagSearch / TagSearchAsync の実行中に一定間隔で発生します。
        /// </summary>
        /// <param name="sender"><paramref name="e"/>の送信先</param>
        /// <param name="e"><see cref="TagSearchProgressEventArgs" /></param>
        [DispId(1610743831)]
        [Description("TagSearch / TagSearchAsync の実行中に一定間隔で発生します。")]
        void TagSearchProgressDelegate(NicoHttpRequest sender, TagSearchProgressEventArgs e);

        /// <summary>
        /// TagSearch / TagSearchAsync の完了または中止を通知します。
        /// </summary>
        /// <param name="sender"><paramref name="e"/>の送信先</param>
        /// <param name="e"><see cref="TagSearchCompletedEventArgs" /></param>
        [DispId(1610743832)]
        [Description("TagSearch / TagSearchAsync の完了または中止を通知します。")]
        void TagSearchCompleted(NicoHttpRequest sender, TagSearchCompletedEventArgs e);

        #endregion
    }
}
