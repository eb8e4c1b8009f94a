using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using MelveNia.Net;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// コメント投稿の結果を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IPostCommentContents))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("VideoId = {VideoId}")]
    public class PostCommentContents : IPostCommentContents
    {
        /// <summary>VideoId フィールドを表します。</summary>
        protected string _videoId;
        /// <summary>IsCommunity フィールドを表します。</summary>
        protected bool _isCommunity;
        /// <summary>ThreadId フィールドを表します。</summary>
        protected string _threadId;
        /// <summary>ThreadKey フィールドを表します。</summary>
        protected string _threadKey;
        /// <summary>Comments フィールドを表します。</summary>
        protected int _comments;
        /// <summary>MessageServer フィールドを表します。</summary>
        protected string _messageServer;
        /// <summary>BlockNo フィールドを表します。</summary>
        protected string _blockNo;
        /// <summary>Ticket フィールドを表します。</summary>
        protected string _ticket;
        /// <summary>PostKey フィールドを表します。</summary>
        protected string _postKey;
        /// <summary>Position フィールドを表します。</summary>
        protected int _position;
        /// <summary>Anonymous フィールドを表します。</summary>
        protected bool _anonymous;
        /// <summary>Command フィールドを表します。</summary>
        protected string _command;
        /// <summary>Comment フィールドを表します。</summary>
        protected string _comment;
        /// <summary>Status フィールドを表します。</summary>
        protected int _status;

        /// <summary>
        /// PostCommentContents クラスの新しいインスタンスを初期化します。
        /// </summary>
        public PostCommentContents()
        {
            // The string fields start as "" rather than null, so callers can read them before the
            // response is parsed. The int and bool fields keep their defaults of 0 and false.
            _videoId = "";
            _threadId = "";
            _threadKey = "";
            _messageServer = "";
            _blockNo = "";
            _ticket = "";
            _postKey = "";
            _command = "";
            _comment = "";
        }

        #region IPostCommentContents Members
        /// <summary>動画 ID を取得します。</summary>
        public string VideoId { get { return _videoId; } }
        /// <summary>コミュニティ動画かどうかを取得します。</summary>
        public bool IsCommunity { get { return _isCommunity; } }
        /// <summary>スレッド ID を取得します。</summary>
        public string ThreadId { get { return _threadId; } }
        /// <summary>スレッドキーを取得します。</summary>
        public string ThreadKey { get { return _threadKey; } }
        /// <summary>過去のコメント数を取得します。</summary>
        public int Comments { get { return _comments; } }
        /// <summary>メッセージサーバーのアドレスを取得します。</summary>
        public string MessageServer { get { return _messageServer; } }
        /// <summary>ブロック番号を取得します。</summary>
        public string BlockNo { get { return _blockNo; } }
        /// <summary>チケットを取得します。</summary>
        public string Ticket { get { return _ticket; } }
        /// <summary>ポストキーを取得します。</summary>
        public string PostKey { get { return _postKey; } }
        /// <summary>コメントの位置を取得します。</summary>
        public int Position { get { return _position; } }
        /// <summary>匿名で投稿するかどうかを取得します。</summary>
        public bool Anonymous { get { return _anonymous; } }
        /// <summary>コマンドを取得します。</summary>
        public string Command { get { return _command; } }
        /// <summary>コメント本文を取得します。</summary>
        public string Comment { get { return _comment; } }
        /// <summary>投稿状況を取得または設定します。</summary>
        public int Status
        {
            get { return _status; }
            // Status is the only member with a setter. Every other value is exposed read-only and
            // is filled through the protected fields.
            set { _status = value; }
        }
        #endregion
    }

    /// <summary>
    /// コメント投稿の HTTP 接続の結果を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IPostCommentResponse))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    public class PostCommentResponse : NicoHttpResponse<PostCommentContents>, IPostCommentResponse
    {
        /// <summary>PostCommentResponse クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="request">この応答を生成した要求。</param>
        /// <param name="response">応答である WebResponse。</param>
        /// <param name="contents">応答を解析した PostCommentContents。</param>
        public PostCommentResponse(AsyncWebRequest request, WebResponse response, PostCommentContents contents)
            : base(request, response, contents)
        {
        }

        #region IPostCommentResponse Members
        /// <summary>
        /// These members are implemented explicitly so they appear on the COM default interface.
        /// Error is wrapped in a new ExceptionInfo on every read, and the result is null when there
        /// is no error.
        /// </summary>
        ExceptionInfo IPostCommentResponse.Error
        {
            get { return (Error != null) ? new ExceptionInfo(Error) : null; }
        }
        PostCommentContents IPostCommentResponse.Contents
        {
            get { return Contents; }
        }
        int IPostCommentResponse.ContentLength
        {
            // WebResponse.ContentLength is a long, so a length above int.MaxValue is truncated by
            // this cast. An unknown length of -1 stays -1.
            get { return (int)RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ContentLength; }
        }
        WebCookieCollection IPostCommentResponse.Cookies
        {
            // The type argument is HttpWebResponse because Cookies, ProtocolVersion and StatusCode
            // exist only on that class, not on WebResponse. A new wrapper is built on every read.
            get { return new WebCookieCollection(RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).Cookies); }
        }
        WebHeaders IPostCommentResponse.Headers
        {
            get { return new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(InnerResponse).Headers); }
        }
        string IPostCommentResponse.ProtocolVersion
        {
            // Version.ToString gives the dotted form, for example "1.1" for HTTP/1.1.
            get { return RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).ProtocolVersion.ToString(); }
        }
        string IPostCommentResponse.ResponseUri
        {
            // This is the URI of the response actually received, which can differ from the
            // requested one after a redirect.
            get { return RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ResponseUri.AbsoluteUri; }
        }
        int IPostCommentResponse.StatusCode
        {
            // The HttpStatusCode value is converted to its number, for example NotFound becomes
            // 404.
            get { return (int)RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).StatusCode; }
        }
        #endregion
    }

    /// <summary>
    /// コメント投稿の完了を通知するイベントのデータです。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IPostCommentCompletedEventArgs))]
    public class PostCommentCompletedEventArgs : AsyncHttpEventArgs<PostCommentResponse, PostCommentContents>, IPostCommentCompletedEventArgs
    {
        /// <summary>PostCommentCompletedEventArgs クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="response">この応答。</param>
        /// <param name="contents">結果を格納する PostCommentContents。</param>
        public PostCommentCompletedEventArgs(PostCommentResponse response, PostCommentContents contents)
            : base(response, contents)
        {
        }
    }
}
