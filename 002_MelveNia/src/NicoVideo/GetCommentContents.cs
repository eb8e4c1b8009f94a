using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// メッセージサーバから取得したコメントと、その取得条件を表します。
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IGetCommentContents))]
    [DebuggerDisplay("VideoId = {VideoId}, ThreadId = {ThreadId}")]
    public class GetCommentContents : IGetCommentContents
    {
        /// <summary>
        /// 文字列はすべて空文字列で初期化します。
        /// </summary>
        public GetCommentContents()
        {
            // Every string starts as "" rather than null, so callers can compare against ""
            // without a null check. The request code treats "" as meaning "not set".
            _errorCode = "";
            _videoId = "";
            _threadId = "";
            _optionalId = "";
            _nicoScriptId = "";
            _title = "";
            _messageServer = "";
            _optionalKey = "";
            _threadWaybackKey = "";
        }

        /// <summary>
        /// The fields are protected so that a derived contents class can fill them in; the public
        /// members here only read them.
        /// </summary>
        protected DateTime _accessTime;
        protected string _errorCode;
        protected NicoDeletedStatus _deleted;
        protected string _videoId;
        protected string _threadId;
        protected string _optionalId;
        protected string _nicoScriptId;
        protected string _title;
        protected bool _isPremium;
        protected string _messageServer;
        protected bool _isCommunity;
        protected string _optionalKey;
        protected string _threadWaybackKey;
        protected int _viewCount;
        protected int _mylistCount;
        /// <summary>
        /// This stays null until a request records a thread. It is set back to null when the server
        /// returns a non-zero resultcode.
        /// </summary>
        protected NicoThread _thread;
        protected int _when;
        protected int _resFrom;
        /// <summary>
        /// The request treats this as a bit mask. Each NicoThreadType flag that is set selects one
        /// thread to fetch.
        /// </summary>
        protected NicoThreadType _threadType;

        #region IGetCommentContents Members

        /// <summary>コメントを取得した日時を取得します。</summary>
        public DateTime AccessTime { get { return _accessTime; } }
        /// <summary>メッセージサーバが返したエラーコード (resultcode) を取得します。</summary>
        public string ErrorCode { get { return _errorCode; } }
        public NicoDeletedStatus Deleted { get { return _deleted; } }
        public string VideoId { get { return _videoId; } }
        public string ThreadId { get { return _threadId; } }
        public string OptionalId { get { return _optionalId; } }
        public string NicoScriptId { get { return _nicoScriptId; } }
        public string Title { get { return _title; } }
        public bool IsPremium { get { return _isPremium; } }
        public string MessageServer { get { return _messageServer; } }
        public bool IsCommunity { get { return _isCommunity; } }
        public string OptionalKey { get { return _optionalKey; } }
        public string ThreadWaybackKey { get { return _threadWaybackKey; } }
        public int ViewCount { get { return _viewCount; } }
        public int MylistCount { get { return _mylistCount; } }
        /// <summary>取得したスレッドのコメントを取得します。</summary>
        public NicoThread Thread { get { return _thread; } }
        public int When { get { return _when; } }
        /// <summary>取得を始めるコメント番号 (負の値は最新から数えた件数) を取得します。</summary>
        public int ResFrom { get { return _resFrom; } }
        /// <summary>取得するスレッドの種類を取得します。</summary>
        public NicoThreadType ThreadType { get { return _threadType; } }

        #endregion
    }
}
