using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// 全動画情報の取得の結果を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IAllVideoInfoContents))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("VideoId = {VideoId}")]
    public class AllVideoInfoContents : IAllVideoInfoContents
    {
        /// <summary>Step フィールドを表します。</summary>
        protected NicoRequestFlags _step;
        /// <summary>ErrorCode フィールドを表します。</summary>
        protected string _errorCode;
        /// <summary>ErrorDescription フィールドを表します。</summary>
        protected string _errorDescription;
        /// <summary>LoggedIn フィールドを表します。</summary>
        protected bool _loggedIn;
        /// <summary>UserId フィールドを表します。</summary>
        protected string _userId;
        /// <summary>Nickname フィールドを表します。</summary>
        protected string _nickname;
        /// <summary>AccessTime フィールドを表します。</summary>
        protected DateTime _accessTime;
        /// <summary>Deleted フィールドを表します。</summary>
        protected NicoDeletedStatus _deleted;
        /// <summary>VideoId フィールドを表します。</summary>
        protected string _videoId;
        /// <summary>ThreadId フィールドを表します。</summary>
        protected string _threadId;
        /// <summary>OptionalId フィールドを表します。</summary>
        protected string _optionalId;
        /// <summary>NicoScriptId フィールドを表します。</summary>
        protected string _nicoScriptId;
        /// <summary>NicowariId フィールドを表します。</summary>
        protected string _nicowariId;
        /// <summary>CommunityId フィールドを表します。</summary>
        protected string _communityId;
        /// <summary>CommunityGlobalId フィールドを表します。</summary>
        protected string _communityGlobalId;
        /// <summary>ChannelId フィールドを表します。</summary>
        protected string _channelId;
        /// <summary>ChannelName フィールドを表します。</summary>
        protected string _channelName;
        /// <summary>ChannelTopURL フィールドを表します。</summary>
        protected string _channelTopURL;
        /// <summary>ChannelVideoURL フィールドを表します。</summary>
        protected string _channelVideoURL;
        /// <summary>DicArticleURL フィールドを表します。</summary>
        protected string _dicArticleURL;
        /// <summary>Title フィールドを表します。</summary>
        protected string _title;
        /// <summary>Description フィールドを表します。</summary>
        protected string _description;
        /// <summary>Type フィールドを表します。</summary>
        protected string _type;
        /// <summary>Length フィールドを表します。</summary>
        protected int _length;
        /// <summary>FirstRetrieve フィールドを表します。</summary>
        protected DateTime _firstRetrieve;
        /// <summary>LastResBody フィールドを表します。</summary>
        protected string _lastResBody;
        /// <summary>Category フィールドを表します。</summary>
        protected string _category;
        /// <summary>HoihoiTitle フィールドを表します。</summary>
        protected string _hoihoiTitle;
        /// <summary>HoihoiButton フィールドを表します。</summary>
        protected string _hoihoiButton;
        /// <summary>HoihoiUrl フィールドを表します。</summary>
        protected string _hoihoiUrl;
        /// <summary>IsPremium フィールドを表します。</summary>
        protected bool _isPremium;
        /// <summary>IsEconomy フィールドを表します。</summary>
        protected bool _isEconomy;
        /// <summary>IsMymemory フィールドを表します。</summary>
        protected bool _isMymemory;
        /// <summary>IsMonetized フィールドを表します。</summary>
        protected bool _isMonetized;
        /// <summary>IsMessenger フィールドを表します。</summary>
        protected bool _isMessenger;
        /// <summary>IsR18 フィールドを表します。</summary>
        protected bool _isR18;
        /// <summary>IsCommunityVideo フィールドを表します。</summary>
        protected bool _isCommunityVideo;
        /// <summary>IsCommunityThread フィールドを表します。</summary>
        protected bool _isCommunityThread;
        /// <summary>IsCommunityMember フィールドを表します。</summary>
        protected bool _isCommunityMember;
        /// <summary>ThreadPublic フィールドを表します。</summary>
        protected bool _threadPublic;
        /// <summary>IsChannel フィールドを表します。</summary>
        protected bool _isChannel;
        /// <summary>IsNicowari フィールドを表します。</summary>
        protected bool _isNicowari;
        /// <summary>IsRelatedVideo フィールドを表します。</summary>
        protected bool _isRelatedVideo;
        /// <summary>Embeddable フィールドを表します。</summary>
        protected bool _embeddable;
        /// <summary>WatchUrl フィールドを表します。</summary>
        protected string _watchUrl;
        /// <summary>ThumbnailUrl フィールドを表します。</summary>
        protected string _thumbnailUrl;
        /// <summary>FileUrl フィールドを表します。</summary>
        protected string _fileUrl;
        /// <summary>ReportUrl フィールドを表します。</summary>
        protected string _reportUrl;
        /// <summary>MessageServer フィールドを表します。</summary>
        protected string _messageServer;
        /// <summary>ViewCount フィールドを表します。</summary>
        protected int _viewCount;
        /// <summary>CommentCount フィールドを表します。</summary>
        protected int _commentCount;
        /// <summary>MylistCount フィールドを表します。</summary>
        protected int _mylistCount;
        /// <summary>Advertisement フィールドを表します。</summary>
        protected NicoAdvertisement _advertisement;
        /// <summary>Sponsors フィールドを表します。</summary>
        protected NicoSponsors _sponsors;
        /// <summary>Tags フィールドを表します。</summary>
        protected NicoTags _tags;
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
        /// AllVideoInfoContents クラスの新しいインスタンスを初期化します。
        /// </summary>
        public AllVideoInfoContents()
        {
            // Every string field starts as "" rather than null, so callers, COM clients included,
            // can read any property before it is filled without a null check.
            _errorCode = "";
            _errorDescription = "";
            // Until set, UserId and Nickname read "" and LoggedIn reads false.
            _userId = "";
            _nickname = "";
            // VideoId starts as "", so the debugger display of an unfilled instance shows "VideoId
            // = " with nothing after it.
            _videoId = "";
            _threadId = "";
            _optionalId = "";
            _nicoScriptId = "";
            _nicowariId = "";
            _communityId = "";
            _communityGlobalId = "";
            // Channel and community strings stay "" until set, while IsChannel, IsCommunityVideo
            // and the other flags read false.
            _channelId = "";
            _channelName = "";
            _channelTopURL = "";
            _channelVideoURL = "";
            _dicArticleURL = "";
            // Value-type fields keep their defaults: Length, ViewCount, CommentCount and
            // MylistCount read 0, AccessTime and FirstRetrieve read DateTime.MinValue, and Step
            // and Deleted read their enum value 0.
            _title = "";
            _description = "";
            _type = "";
            _lastResBody = "";
            _category = "";
            _hoihoiTitle = "";
            _hoihoiButton = "";
            _hoihoiUrl = "";
            // URL fields hold plain strings, not Uri objects, so an unset URL is "" and no parsing
            // happens here.
            _watchUrl = "";
            _thumbnailUrl = "";
            _fileUrl = "";
            _reportUrl = "";
            _messageServer = "";
            // These three objects start empty so callers can use them without a null check.
            // _advertisement is not created, so Advertisement reads null until set.
            _sponsors = new NicoSponsors();
            _tags = new NicoTags();
            _replace = new NicoReplaces();
            // These five start as "" like the other strings.
            _ngRv = "";
            _hms = "";
            _hmsp = "";
            _hmst = "";
            _hmstk = "";
        }

        #region IAllVideoInfoContents Members
        /// <summary>完了した処理を取得します。</summary>
        public NicoRequestFlags Step { get { return _step; } }
        /// <summary>エラーコードを取得します。</summary>
        public string ErrorCode { get { return _errorCode; } }
        /// <summary>エラーの説明を取得します。</summary>
        public string ErrorDescription { get { return _errorDescription; } }
        /// <summary>ログインしているかどうかを取得します。</summary>
        public bool LoggedIn { get { return _loggedIn; } }
        /// <summary>ユーザー ID を取得します。</summary>
        public string UserId { get { return _userId; } }
        /// <summary>ニックネームを取得します。</summary>
        public string Nickname { get { return _nickname; } }
        /// <summary>アクセスした時刻を取得します。</summary>
        public DateTime AccessTime { get { return _accessTime; } }
        /// <summary>動画の削除状態を取得します。</summary>
        public NicoDeletedStatus Deleted { get { return _deleted; } }
        /// <summary>動画 ID を取得します。</summary>
        public string VideoId { get { return _videoId; } }
        /// <summary>スレッド ID を取得します。</summary>
        public string ThreadId { get { return _threadId; } }
        /// <summary>オプショナルスレッド ID を取得します。</summary>
        public string OptionalId { get { return _optionalId; } }
        /// <summary>ニコスクリプトのスレッド ID を取得します。</summary>
        public string NicoScriptId { get { return _nicoScriptId; } }
        /// <summary>ニコ割 ID を取得します。</summary>
        public string NicowariId { get { return _nicowariId; } }
        /// <summary>コミュニティ ID を取得します。</summary>
        public string CommunityId { get { return _communityId; } }
        /// <summary>コミュニティのグローバル ID を取得します。</summary>
        public string CommunityGlobalId { get { return _communityGlobalId; } }
        /// <summary>チャンネル ID を取得します。</summary>
        public string ChannelId { get { return _channelId; } }
        /// <summary>チャンネル名を取得します。</summary>
        public string ChannelName { get { return _channelName; } }
        /// <summary>チャンネルページのアドレスを取得します。</summary>
        public string ChannelTopURL { get { return _channelTopURL; } }
        /// <summary>チャンネル動画ページのアドレスを取得します。</summary>
        public string ChannelVideoURL { get { return _channelVideoURL; } }
        /// <summary>大百科記事のアドレスを取得します。</summary>
        public string DicArticleURL { get { return _dicArticleURL; } }
        /// <summary>タイトルを取得します。</summary>
        public string Title { get { return _title; } }
        /// <summary>説明文を取得します。</summary>
        public string Description { get { return _description; } }
        /// <summary>動画の形式を取得します。</summary>
        public string Type { get { return _type; } }
        /// <summary>再生時間を取得します。</summary>
        public int Length { get { return _length; } }
        /// <summary>投稿日時を取得します。</summary>
        public DateTime FirstRetrieve { get { return _firstRetrieve; } }
        /// <summary>最新のコメントを取得します。</summary>
        public string LastResBody { get { return _lastResBody; } }
        /// <summary>カテゴリを取得します。</summary>
        public string Category { get { return _category; } }
        /// <summary>ほいほいのタイトルを取得します。</summary>
        public string HoihoiTitle { get { return _hoihoiTitle; } }
        /// <summary>ほいほいのボタンを取得します。</summary>
        public string HoihoiButton { get { return _hoihoiButton; } }
        /// <summary>ほいほいのアドレスを取得します。</summary>
        public string HoihoiUrl { get { return _hoihoiUrl; } }
        /// <summary>プレミアム会員かどうかを取得します。</summary>
        public bool IsPremium { get { return _isPremium; } }
        /// <summary>エコノミーモードかどうかを取得します。</summary>
        public bool IsEconomy { get { return _isEconomy; } }
        /// <summary>マイメモリーかどうかを取得します。</summary>
        public bool IsMymemory { get { return _isMymemory; } }
        /// <summary>商品付きかどうかを取得します。</summary>
        public bool IsMonetized { get { return _isMonetized; } }
        /// <summary>メッセンジャー動画かどうかを取得します。</summary>
        public bool IsMessenger { get { return _isMessenger; } }
        /// <summary>年齢制限があるかどうかを取得します。</summary>
        public bool IsR18 { get { return _isR18; } }
        /// <summary>コミュニティ動画かどうかを取得します。</summary>
        public bool IsCommunityVideo { get { return _isCommunityVideo; } }
        /// <summary>コミュニティスレッドかどうかを取得します。</summary>
        public bool IsCommunityThread { get { return _isCommunityThread; } }
        /// <summary>コミュニティのメンバーかどうかを取得します。</summary>
        public bool IsCommunityMember { get { return _isCommunityMember; } }
        /// <summary>スレッドが公開されているかどうかを取得します。</summary>
        public bool ThreadPublic { get { return _threadPublic; } }
        /// <summary>チャンネル動画かどうかを取得します。</summary>
        public bool IsChannel { get { return _isChannel; } }
        /// <summary>ニコ割に対応するかどうかを取得します。</summary>
        public bool IsNicowari { get { return _isNicowari; } }
        /// <summary>関連動画を表示するかどうかを取得します。</summary>
        public bool IsRelatedVideo { get { return _isRelatedVideo; } }
        /// <summary>外部に埋め込めるかどうかを取得します。</summary>
        public bool Embeddable { get { return _embeddable; } }
        /// <summary>視聴ページのアドレスを取得します。</summary>
        public string WatchUrl { get { return _watchUrl; } }
        /// <summary>サムネイル画像のアドレスを取得します。</summary>
        public string ThumbnailUrl { get { return _thumbnailUrl; } }
        /// <summary>動画ファイルのアドレスを取得します。</summary>
        public string FileUrl { get { return _fileUrl; } }
        /// <summary>通報ページのアドレスを取得します。</summary>
        public string ReportUrl { get { return _reportUrl; } }
        /// <summary>メッセージサーバーのアドレスを取得します。</summary>
        public string MessageServer { get { return _messageServer; } }
        /// <summary>再生数を取得します。</summary>
        public int ViewCount { get { return _viewCount; } }
        /// <summary>コメント数を取得します。</summary>
        public int CommentCount { get { return _commentCount; } }
        /// <summary>マイリスト数を取得します。</summary>
        public int MylistCount { get { return _mylistCount; } }
        /// <summary>広告情報を取得します。</summary>
        public NicoAdvertisement Advertisement { get { return _advertisement; } }
        /// <summary>スポンサー情報を取得します。</summary>
        public NicoSponsors Sponsors { get { return _sponsors; } }
        /// <summary>タグ情報を取得します。</summary>
        public NicoTags Tags { get { return _tags; } }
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
