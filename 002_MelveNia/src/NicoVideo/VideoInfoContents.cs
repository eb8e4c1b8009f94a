using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// 動画情報の取得の結果を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IVideoInfoContents))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("VideoId = {VideoId}")]
    public class VideoInfoContents : IVideoInfoContents
    {
        /// <summary>RawData フィールドを表します。</summary>
        protected string _rawData;
        /// <summary>AccessTime フィールドを表します。</summary>
        protected DateTime _accessTime;
        /// <summary>ErrorCode フィールドを表します。</summary>
        protected string _errorCode;
        /// <summary>Deleted フィールドを表します。</summary>
        protected NicoDeletedStatus _deleted;
        /// <summary>LoggedIn フィールドを表します。</summary>
        protected bool _loggedIn;
        /// <summary>UserId フィールドを表します。</summary>
        protected string _userId;
        /// <summary>Nickname フィールドを表します。</summary>
        protected string _nickname;
        /// <summary>VideoId フィールドを表します。</summary>
        protected string _videoId;
        /// <summary>ThreadId フィールドを表します。</summary>
        protected string _threadId;
        /// <summary>OptionalId フィールドを表します。</summary>
        protected string _optionalId;
        /// <summary>NicoScriptId フィールドを表します。</summary>
        protected string _nicoScriptId;
        /// <summary>Length フィールドを表します。</summary>
        protected int _length;
        /// <summary>IsEconomy フィールドを表します。</summary>
        protected bool _isEconomy;
        /// <summary>IsPremium フィールドを表します。</summary>
        protected bool _isPremium;
        /// <summary>IsCommunityVideo フィールドを表します。</summary>
        protected bool _isCommunityVideo;
        /// <summary>FileUrl フィールドを表します。</summary>
        protected string _fileUrl;
        /// <summary>ReportUrl フィールドを表します。</summary>
        protected string _reportUrl;
        /// <summary>MessageServer フィールドを表します。</summary>
        protected string _messageServer;
        /// <summary>Replace フィールドを表します。</summary>
        protected NicoReplaces _replace;
        /// <summary>NgRv フィールドを表します。</summary>
        protected string _ngRv;
        /// <summary>hms フィールドを表します。</summary>
        protected string _hms;
        /// <summary>hmsp フィールドを表します。</summary>
        protected string _hmsp;
        /// <summary>hmst フィールドを表します。</summary>
        protected string _hmst;
        /// <summary>hmstk フィールドを表します。</summary>
        protected string _hmstk;

        /// <summary>
        /// VideoInfoContents クラスの新しいインスタンスを初期化します。
        /// </summary>
        public VideoInfoContents()
        {
            // Every string field starts as "" so that readers and COM callers never get null
            // before parsing. AccessTime starts at DateTime.MinValue, Length at 0, and LoggedIn
            // and the other flags at false. Deleted holds enum value 0.
            _rawData = "";
            _errorCode = "";
            _userId = "";
            _nickname = "";
            _videoId = "";
            _threadId = "";
            _optionalId = "";
            _nicoScriptId = "";
            _fileUrl = "";
            _reportUrl = "";
            _messageServer = "";
            // Replace is created empty so it can be enumerated even when the response carried no
            // replacement entries.
            _replace = new NicoReplaces();
            _ngRv = "";
            // The hms, hmsp, hmst and hmstk fields follow the same rule and start as "", not null.
            _hms = "";
            _hmsp = "";
            _hmst = "";
            _hmstk = "";
        }

        #region IVideoInfoContents Members
        /// <summary>取得した生のデータを取得します。</summary>
        public string RawData { get { return _rawData; } }
        /// <summary>アクセスした時刻を取得します。</summary>
        public DateTime AccessTime { get { return _accessTime; } }
        /// <summary>エラーコードを取得します。</summary>
        public string ErrorCode { get { return _errorCode; } }
        /// <summary>動画の削除状態を取得します。</summary>
        public NicoDeletedStatus Deleted { get { return _deleted; } }
        /// <summary>ログインしているかどうかを取得します。</summary>
        public bool LoggedIn { get { return _loggedIn; } }
        /// <summary>ユーザー ID を取得します。</summary>
        public string UserId { get { return _userId; } }
        /// <summary>ニックネームを取得します。</summary>
        public string Nickname { get { return _nickname; } }
        /// <summary>動画 ID を取得します。</summary>
        public string VideoId { get { return _videoId; } }
        /// <summary>スレッド ID を取得します。</summary>
        public string ThreadId { get { return _threadId; } }
        /// <summary>オプショナルスレッド ID を取得します。</summary>
        public string OptionalId { get { return _optionalId; } }
        /// <summary>ニコスクリプトのスレッド ID を取得します。</summary>
        public string NicoScriptId { get { return _nicoScriptId; } }
        /// <summary>再生時間を取得します。</summary>
        public int Length { get { return _length; } }
        /// <summary>エコノミーモードかどうかを取得します。</summary>
        public bool IsEconomy { get { return _isEconomy; } }
        /// <summary>プレミアム会員かどうかを取得します。</summary>
        public bool IsPremium { get { return _isPremium; } }
        /// <summary>コミュニティ動画かどうかを取得します。</summary>
        public bool IsCommunityVideo { get { return _isCommunityVideo; } }
        /// <summary>動画ファイルのアドレスを取得します。</summary>
        public string FileUrl { get { return _fileUrl; } }
        /// <summary>通報ページのアドレスを取得します。</summary>
        public string ReportUrl { get { return _reportUrl; } }
        /// <summary>メッセージサーバーのアドレスを取得します。</summary>
        public string MessageServer { get { return _messageServer; } }
        /// <summary>置換語の一覧を取得します。</summary>
        public NicoReplaces Replace { get { return _replace; } }
        /// <summary>NgRv の値を取得します。</summary>
        public string NgRv { get { return _ngRv; } }
        /// <summary>hms の値を取得します。</summary>
        public string hms { get { return _hms; } }
        /// <summary>hmsp の値を取得します。</summary>
        public string hmsp { get { return _hmsp; } }
        /// <summary>hmst の値を取得します。</summary>
        public string hmst { get { return _hmst; } }
        /// <summary>hmstk の値を取得します。</summary>
        public string hmstk { get { return _hmstk; } }
        #endregion
    }
}
