/*
 * Downloads a video watch page in the background and turns it into WatchInfoContents. A caller
 * first sets the video ID with SetParam, which creates the contents object that GetResponse and
 * BeginGetResponse require. RequestWorker then builds the page URL from the session URLs, fetches
 * the page and parses its text into that object. On completion, OnAsyncCompleted closes the
 * response under the SyncTask lock, raises the base completion with WatchInfoCompletedEventArgs,
 * then calls the WatchInfoCompleted handlers and clears them. The request, its responses and the
 * event args all share one contents instance.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using MelveNia.Net;
using MelveNia.Text;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// ニコニコ動画「動画情報」ページを非同期で取得する機能を提供します。
    /// </summary>
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IAsyncHttpRequest))]
    public class WatchInfoRequest : NicoHttpRequest
    {
        /// <summary>動画情報ページで取得できるパラメータを非同期にダウンロードするためのクラスです。</summary>
        [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
        protected internal class InternalContents : WatchInfoContents
        {
            /// <summary>
            /// NicoVideo.WatchInfoRequest.InternalContents クラスのインスタンスを初期化します。
            /// </summary>
            /// <param name="videoId">動画ID</param>
            public InternalContents(string videoId)
            {
                // Only the video ID is set here; the base constructor has already made every other
                // string empty, and a null ID becomes "".
                _videoId = videoId ?? "";
            }

            /// <summary>
            /// 指定した HTML ソースからページのパラメータを解析し、インスタンスの各プロパティを更新します。
            /// </summary>
            /// <param name="html">解析する動画情報ページの HTML ソース。</param>
            /// <param name="localeCode">解析する動画情報ページの地域コード。</param>
            public void SetWatchPage(string html, LocaleCode localeCode)
            {
                // Makes the protected parser callable from the request, which runs it on the
                // downloaded page.
                base.SetWatchPage(html, localeCode);
            }
        }

        /// <summary>内部使用。新しいインスタンスを初期化します。</summary>
        /// <param name="initializer">NicoVideo.WatchInfoRequest.InternalContents クラスのインスタンス。</param>
        /// <param name="userInfo">ユーザー情報。</param>
        public WatchInfoRequest(AsyncWebRequest.AsyncRequestInfo initializer, NicoSessionInfo userInfo)
            : base(initializer, userInfo)
        {
        }

        /// <summary>内部使用。新しいインスタンスを初期化します。</summary>
        /// <param name="parent">複製元。</param>
        /// <param name="raiseCompleted"></param>
        public WatchInfoRequest(NicoHttpRequest parent, bool raiseCompleted)
            : base(parent, raiseCompleted)
        {
        }

        public override void Dispose()
        {
            // Skips the work when Disposing is already set. The lock stops the contents from being
            // cleared while a completion holding the same lock is using them.
            if (!this.Disposing)
            {
                lock (this.SyncTask)
                {
                    _contents = null;
                    base.Dispose();
                }
            }
        }


        protected InternalContents _contents;

        /// <summary>
        /// Backing delegate for WatchInfoCompleted; it is reset to null after each completion, so
        /// every subscription fires at most once.
        /// </summary>
        private WatchInfoCompletedEventHandler cm;
        /// <summary>
        /// WatchInfoRequest オブジェクトによる非同期処理が完了するたびに発生します。
        /// </summary>
        public event WatchInfoCompletedEventHandler WatchInfoCompleted
        {
            // The accessors are synchronized on the instance, so concurrent subscribe and
            // unsubscribe calls do not lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { cm += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { cm -= value; }
        }

        #region IAsyncNicoRequest members

        public override int TypeId
        {
            get { return 8; }
        }

        #endregion
        #region Method

        /// <summary>パラメータをセットします。</summary>
        /// <param name="videoId">取得する動画の videoId。</param>
        internal void SetParam(string videoId)
        {
            // Must run before GetResponse or BeginGetResponse, which throw
            // InvalidOperationException while no contents exist. Calling it again replaces the
            // earlier contents with a fresh empty object.
            _contents = new InternalContents(videoId);
        }
        #endregion
        #region override method

        /// <summary>指定されたレスポンスに基づいて WatchInfoResponse を生成します。</summary>
        /// <returns></returns>
        protected override AsyncWebResponse CreateResponse()
        {
            // The response shares the request's contents object.
            return new WatchInfoResponse(this, this.Response, _contents);
        }
        /// <summary>この要求のレスポンスを返します。</summary>
        /// <returns></returns>
        internal override AsyncWebResponse GetResponse()
        {
            if (_contents == null)
                throw new InvalidOperationException();
            return base.GetResponse();
        }
        internal override void BeginGetResponse()
        {
            if (_contents == null)
                throw new InvalidOperationException();
            base.BeginGetResponse();
        }
        /// <summary>保留中の HTTP 要求を終了します。</summary>
        /// <returns></returns>
        internal WatchInfoResponse EndGetResponse()
        {
            // A cancelled request throws InvalidOperationException; otherwise each call builds a
            // new WatchInfoResponse over the same contents.
            if (this.Cancelled)
                throw new InvalidOperationException();
            return new WatchInfoResponse(this, this.Response, _contents);
        }
        /// <summary>非同期処理が実際に行う操作をバックグラウンドで実現するメソッド。</summary>
        protected override void RequestWorker()
        {
            try
            {
                // Stops before any network access when the request has been cancelled; that
                // exception is wrapped like every other failure below.
                this.RaiseExceptionIfCancelled();
                {
                    // watch/pageにアクセス
                    string uri = string.Format(_userInfo.Url.WatchInfo, _contents.VideoId);
                    // The page address comes from the WatchInfo format string with the video ID as
                    // {0}, and WatchInfoReferer is passed along with it.
                    this.HttpGetResponse(uri, _userInfo.Url.WatchInfoReferer);
                    // Parses the fetched text using the session's locale, which tags are stored
                    // under.
                    _contents.SetWatchPage(
                        this.GetResponseText().ToString(),
                        _userInfo.Locale);
                }
            }
            catch (Exception exc)
            {
                // Any failure, cancellation included, surfaces as a WatchInfoException built
                // around the original exception.
                throw new WatchInfoException(exc);
            }

            // A page that parsed without a thread ID is treated as a failure, since neither the
            // JSON "v" key nor the script "v" variable was found.
            if (_contents.ThreadId == "")
                throw new WatchInfoException();
        }
        /// <summary>非同期処理が完了したときに呼び出されます。</summary>
        /// <param name="request">非同期処理を行った AsyncWebRequest オブジェクト。</param>
        /// <param name="response">完了した要求の結果。</param>
        /// <param name="args">追加情報を含む引数。</param>
        protected override void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
        {
            // Completions that belong to other requests go to the base unchanged.
            if (request == this)
            {
                lock (this.SyncTask)
                {
                    // The response is closed before the event args are built.
                    this.CloseResponse();

                    args = new WatchInfoCompletedEventArgs(new WatchInfoResponse(this, Response, _contents), _contents);
                    base.OnAsyncCompleted(this, Response, args);
                    // This request's own handlers run after the base completion. cm is then
                    // cleared, so a later completion does not call them again.
                    CompletedInvoke(Invoker, cm, this, args as WatchInfoCompletedEventArgs);
                    cm = null;
                }
            }
            else
            {
                base.OnAsyncCompleted(request, response, args);
            }
        }
        #endregion


        protected static void CompletedInvoke(ISynchronizeInvoke invoker, WatchInfoCompletedEventHandler callback,
            NicoHttpRequest sender, WatchInfoCompletedEventArgs args)
        {
            AsyncWebRequest.InvokeDelegate method = null;
            if (callback != null)
            {
                // With an invoker that needs marshalling, the handler runs through Invoke on the
                // invoker's thread; otherwise it runs on the current thread.
                if (invoker != null && invoker.InvokeRequired)
                {
                    invoker.Invoke(method ?? (method = delegate
                    {
                        callback(sender, args);
                    }), null);
                }
                else
                {
                    callback(sender, args);
                }
            }
        }
    }
}
