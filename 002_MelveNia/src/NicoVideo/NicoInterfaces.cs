using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using MelveNia.Net;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// タグ情報のコレクション (COM 互換) です。
    /// </summary>
    [Guid("B9B2E212-4868-4843-B888-4BF5DE041F53")]
    public interface INicoTags
    {
        /// <summary>
        /// 指定された言語のタグ一覧を取得します。
        /// </summary>
        [DispId(0)]
        NicoTagList this[LocaleCode locale] { get; }

        /// <summary>
        /// 日本語で投稿されたタグ一覧を取得します。
        /// </summary>
        [DispId(1)]
        NicoTagList Japan { get; }

        /// <summary>
        /// 繁体字中国語で投稿されたタグ一覧を取得します。
        /// </summary>
        [DispId(2)]
        NicoTagList Taiwan { get; }

        /// <summary>
        /// スペイン語で投稿されたタグ一覧を取得します。
        /// </summary>
        [DispId(3)]
        NicoTagList Spanien { get; }

        /// <summary>
        /// ドイツ語で投稿されたタグ一覧を取得します。
        /// </summary>
        [DispId(4)]
        NicoTagList Deutschland { get; }

        /// <summary>
        /// コレクション内のタグ数を取得します。
        /// </summary>
        [DispId(5)]
        int Count { get; }

        /// <summary>
        /// オブジェクトを反復処理する列挙体を取得します。
        /// </summary>
        [Description("オブジェクトを反復処理する列挙体を取得します。")]
        [DispId(-4)]
        IEnumerator GetEnumerator();
    }

    /// <summary>
    /// 検索タグ情報のコレクション (COM 互換) です。
    /// </summary>
    [Guid("D63DF5C1-D2EA-4c24-9A30-C35506582B59")]
    public interface INicoSearchTags
    {
        /// <summary>
        /// 指定した位置にあるエレメントを取得します。
        /// </summary>
        [DispId(0)]
        NicoSearchTag this[int index] { get; }

        /// <summary>
        /// コレクション内の検索タグ数を取得します。
        /// </summary>
        [DispId(1)]
        int Count { get; }

        /// <summary>
        /// 指定の動画 ID がタグ情報に含まれているかどうかを取得します。
        /// </summary>
        [Description("指定の動画 ID がタグ情報に含まれているかどうかを取得します。")]
        [DispId(2)]
        bool ContainsKey(string videoId);

        /// <summary>
        /// 動画 ID に対応するタグ情報を取得します。
        /// </summary>
        [Description("動画 ID に対応するタグ情報を取得します。")]
        [DispId(3)]
        NicoSearchTag FindValue(string videoId);

        /// <summary>
        /// オブジェクトを反復処理する列挙体を取得します。
        /// </summary>
        [Description("オブジェクトを反復処理する列挙体を取得します。")]
        [DispId(-4)]
        IEnumerator GetEnumerator();
    }

    /// <summary>
    /// スポンサー情報 (COM 互換) を定義します。
    /// </summary>
    [Guid("01F3A0D8-6DAF-424e-B68D-9760D5CAB2B5")]
    public interface INicoSponsor
    {
        /// <summary>
        /// スポンサー名を取得します。
        /// </summary>
        [DispId(1)]
        string Name { get; }

        /// <summary>
        /// ポイント数を取得します。
        /// </summary>
        [DispId(2)]
        int Point { get; }

        /// <summary>
        /// 宣伝文句を取得します。
        /// </summary>
        [DispId(3)]
        string Catchphrase { get; }

        /// <summary>
        /// スポンサー了承回数を取得します。
        /// </summary>
        [DispId(4)]
        int Count { get; }

        /// <summary>
        /// スポンサー了承日時を取得します。
        /// </summary>
        [DispId(5)]
        DateTime Timestamp { get; }
    }

    /// <summary>
    /// タグ情報 (COM 互換) を定義します。
    /// </summary>
    [Guid("43BCD66F-B51D-4af7-ACFE-4F0F5E00DEDE")]
    public interface INicoTag
    {
        /// <summary>
        /// タグ名を取得します。
        /// </summary>
        [DispId(1)]
        string Name { get; }

        /// <summary>
        /// タグのロックを取得します。
        /// </summary>
        [DispId(2)]
        bool Locked { get; }
    }

    /// <summary>
    /// サムネイル情報 (COM 互換) を定義します。
    /// </summary>
    [Guid("F0DE949C-A006-4983-B066-D37B2D3C1865")]
    public interface INicoThumbnail
    {
        /// <summary>
        /// DispIds 1 to 12 here match IThumbnailHtmlContents member for member, so script callers
        /// can read either object the same way by dispatch ID. Keep the two numberings in step when
        /// changing either one.
        /// </summary>
        [DispId(1)]
        string RawData { get; }

        /// <summary>
        /// The ID is carried as a string, so comparisons against it are string comparisons.
        /// </summary>
        [DispId(2)]
        string VideoId { get; }

        /// <summary>
        /// DispId 3 on this interface is also Title on IThumbnailHtmlContents.
        /// </summary>
        [DispId(3)]
        string Title { get; }

        [DispId(4)]
        string Description { get; }

        /// <summary>
        /// Length is an int. No unit is fixed by this interface.
        /// </summary>
        [DispId(5)]
        int Length { get; }

        /// <summary>
        /// FirstRetrieve is a DateTime, so a COM client receives it as an automation DATE value.
        /// </summary>
        [DispId(6)]
        DateTime FirstRetrieve { get; }

        [DispId(7)]
        string LastResBody { get; }

        /// <summary>
        /// Addresses are exposed as strings, not Uri, so COM clients can read them directly.
        /// </summary>
        [DispId(8)]
        string WatchUrl { get; }

        [DispId(9)]
        string ThumbnailUrl { get; }

        /// <summary>
        /// The counts at 10 to 12 are int, so each is limited to the 32-bit signed range.
        /// </summary>
        [DispId(10)]
        int ViewCount { get; }

        [DispId(11)]
        int CommentCount { get; }

        [DispId(12)]
        int MylistCount { get; }

        /// <summary>
        /// サムネイル画像を取得します。
        /// </summary>
        [DispId(13)]
        object Image { get; }

        /// <summary>
        /// 広告情報を取得します。
        /// </summary>
        [DispId(14)]
        NicoAdvertisement Advertisement { get; }
    }
}

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// ニコニコウェブページ解析結果を取得する機能を定義します (COM 互換)。
    /// </summary>
    [Guid("8CFAE440-60B7-45fa-AE3E-024BD6B58EBA")]
    public interface IThumbnailHtmlResponse
    {
        /// <summary>
        /// タスク ID を取得します。
        /// </summary>
        [DispId(1)]
        int TaskId { get; }

        /// <summary>
        /// キャンセルされたかどうかを取得します。
        /// </summary>
        [DispId(2)]
        bool Cancelled { get; }

        /// <summary>
        /// 完了したかどうかを取得します。
        /// </summary>
        [DispId(3)]
        bool IsCompleted { get; }

        /// <summary>
        /// 例外情報を取得します。
        /// </summary>
        [DispId(4)]
        ExceptionInfo Error { get; }

        /// <summary>
        /// 解析結果コレクションを取得します。
        /// </summary>
        [DispId(5)]
        ThumbnailHtmlContents Contents { get; }

        /// <summary>
        /// DispIds 6 to 21 follow the same layout in ITagSearchResponse and IPostCommentResponse.
        /// Late-bound callers bind by these numbers, so renumbering one of them breaks scripts
        /// written against the others.
        /// </summary>
        [DispId(6)]
        string CharacterSet { get; }

        /// <summary>
        /// ContentDisposition is a library type, not a string, and COM clients need it registered
        /// to use it.
        /// </summary>
        [DispId(7)]
        ContentDisposition ContentDisposition { get; }

        [DispId(8)]
        string ContentEncoding { get; }

        /// <summary>
        /// ContentLength is an int here, so a client must not assume a wider range.
        /// </summary>
        [DispId(9)]
        int ContentLength { get; }

        [DispId(10)]
        string ContentType { get; }

        /// <summary>
        /// Cookies and Headers return MelveNia.Net collection types rather than framework types,
        /// so the COM surface depends on those being COM-visible.
        /// </summary>
        [DispId(11)]
        WebCookieCollection Cookies { get; }

        [DispId(12)]
        WebHeaders Headers { get; }

        /// <summary>
        /// IsFromCache and IsMutuallyAuthenticated at 13 and 14 are booleans copied into the same
        /// slots on every response interface in this file.
        /// </summary>
        [DispId(13)]
        bool IsFromCache { get; }

        [DispId(14)]
        bool IsMutuallyAuthenticated { get; }

        /// <summary>
        /// LastModified is a DateTime and reaches COM clients as a DATE.
        /// </summary>
        [DispId(15)]
        DateTime LastModified { get; }

        [DispId(16)]
        string Method { get; }

        [DispId(17)]
        string ProtocolVersion { get; }

        /// <summary>
        /// ResponseUri is a string, not a Uri, so scripts can use it without another wrapper.
        /// </summary>
        [DispId(18)]
        string ResponseUri { get; }

        [DispId(19)]
        string Server { get; }

        /// <summary>
        /// StatusCode is an int, so script callers compare it numerically against HTTP status codes
        /// such as 200.
        /// </summary>
        [DispId(20)]
        int StatusCode { get; }

        [DispId(21)]
        string StatusDescription { get; }

        /// <summary>
        /// ログインしているかどうかを取得します。
        /// </summary>
        [DispId(22)]
        bool LoggedIn { get; }
    }

    /// <summary>
    /// ニコニコウェブページ解析結果を取得する機能を定義します (COM 互換)。
    /// </summary>
    [Guid("A4531F3B-4931-42fe-8722-D727A0F5AB30")]
    public interface IThumbnailHtmlCompletedEventArgs
    {
        /// <summary>
        /// 応答を取得します。
        /// </summary>
        [DispId(1)]
        ThumbnailHtmlResponse Response { get; }

        /// <summary>
        /// 解析結果コレクションを取得します。
        /// </summary>
        [DispId(2)]
        ThumbnailHtmlContents Contents { get; }
		
        /// <summary>
        /// ログインしているかどうかを取得します。
        /// </summary>
        [DispId(3)]
        bool LoggedIn { get; }
    }
	
    /// <summary>
    /// ニコニコウェブページ解析結果を取得する機能を定義します (COM 互換)。
    /// </summary>
    [Guid("629746F0-E7C1-4f48-9888-FF126624F58F")]
    public interface IThumbnailHtmlContents
    {
        /// <summary>
        /// These DispIds must stay equal to the ones in INicoThumbnail, because that interface
        /// exposes the same twelve members in the same order.
        /// </summary>
        [DispId(1)]
        string RawData { get; }
		
        [DispId(2)]
        string VideoId { get; }
		
        [DispId(3)]
        string Title { get; }
		
        [DispId(4)]
        string Description { get; }
		
        [DispId(5)]
        int Length { get; }
		
        [DispId(6)]
        DateTime FirstRetrieve { get; }
		
        [DispId(7)]
        string LastResBody { get; }
		
        [DispId(8)]
        string WatchUrl { get; }
		
        [DispId(9)]
        string ThumbnailUrl { get; }
		
        [DispId(10)]
        int ViewCount { get; }
		
        [DispId(11)]
        int CommentCount { get; }
		
        [DispId(12)]
        int MylistCount { get; }
    }

    /// <summary>
    /// サムネイル情報取得完了イベントを定義します (COM 互換)。
    /// </summary>
    [Guid("FA73DDFB-063A-4cc9-BF42-13619C7EC471")]
    public interface IThumbnailInfoCompletedEventArgs
    {
        /// <summary>
        /// 応答を取得します。
        /// </summary>
        [DispId(1)]
        ThumbnailInfoResponse Response { get; }

        /// <summary>
        /// 解析結果を取得します。
        /// </summary>
        [DispId(2)]
        ThumbnailInfoContents Contents { get; }

        /// <summary>
        /// ログインしているかどうかを取得します。
        /// </summary>
        [DispId(3)]
        bool LoggedIn { get; }
    }

    /// <summary>
    /// サムネイル情報の解析結果を定義します (COM 互換)。
    /// </summary>
    [Guid("152A4883-234C-4ae5-9CA2-62B400B09020")]
    public interface IThumbnailInfoContents
    {
        /// <summary>
        /// This numbering differs from INicoThumbnail. ErrorCode, ErrorDescription and Deleted come
        /// before VideoId, so VideoId is 5 here and 2 there. A caller that reuses IDs across the
        /// two interfaces reads the wrong member.
        /// </summary>
        [DispId(1)]
        string RawData { get; }

        /// <summary>
        /// ErrorCode and ErrorDescription are strings at 2 and 3, ahead of the content fields.
        /// </summary>
        [DispId(2)]
        string ErrorCode { get; }

        [DispId(3)]
        string ErrorDescription { get; }

        /// <summary>
        /// Deleted uses the same NicoDeletedStatus type as INicoVideoInfo.Deleted, which is at
        /// DispId 2 there.
        /// </summary>
        [DispId(4)]
        NicoDeletedStatus Deleted { get; }

        [DispId(5)]
        string VideoId { get; }

        /// <summary>
        /// ThreadId is a string, matching the type of INicoVideoInfo.ThreadId.
        /// </summary>
        [DispId(6)]
        string ThreadId { get; }

        [DispId(7)]
        string Title { get; }

        [DispId(8)]
        string Description { get; }

        /// <summary>
        /// Type is a string at 9, while the same name is at 17 on INicoVideoInfo.
        /// </summary>
        [DispId(9)]
        string Type { get; }

        [DispId(10)]
        int Length { get; }

        [DispId(11)]
        DateTime FirstRetrieve { get; }

        [DispId(12)]
        string LastResBody { get; }

        [DispId(13)]
        string WatchUrl { get; }

        [DispId(14)]
        string ThumbnailUrl { get; }

        [DispId(15)]
        int ViewCount { get; }

        [DispId(16)]
        int CommentCount { get; }

        [DispId(17)]
        int MylistCount { get; }

        /// <summary>
        /// Tags returns the concrete NicoTags class, which is consistent with INicoTags, the COM
        /// collection defined above.
        /// </summary>
        [DispId(18)]
        NicoTags Tags { get; }

        /// <summary>
        /// Embeddable is at 19 here and at 34 on INicoVideoInfo.
        /// </summary>
        [DispId(19)]
        bool Embeddable { get; }
    }
}

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// タグ検索結果を取得する機能を定義します (COM 互換)。
    /// </summary>
    [Guid("CA0DEBC8-3E7A-4d68-BF97-37EF934F0CA7")]
    public interface ITagSearchResponse
    {
        /// <summary>
        /// タスク ID を取得します。
        /// </summary>
        [DispId(1)]
        int TaskId { get; }

        /// <summary>
        /// キャンセルされたかどうかを取得します。
        /// </summary>
        [DispId(2)]
        bool Cancelled { get; }

        /// <summary>
        /// 完了したかどうかを取得します。
        /// </summary>
        [DispId(3)]
        bool IsCompleted { get; }

        /// <summary>
        /// 例外情報を取得します。
        /// </summary>
        [DispId(4)]
        ExceptionInfo Error { get; }

        /// <summary>
        /// タグ検索結果コレクションを取得します。
        /// </summary>
        [DispId(5)]
        TagSearchContents Contents { get; }

        /// <summary>
        /// DispIds 6 to 21 keep the same layout as in IThumbnailHtmlResponse and
        /// IPostCommentResponse. LoggedIn is then appended at 22.
        /// </summary>
        [DispId(6)]
        string CharacterSet { get; }

        [DispId(7)]
        ContentDisposition ContentDisposition { get; }

        [DispId(8)]
        string ContentEncoding { get; }

        [DispId(9)]
        int ContentLength { get; }

        [DispId(10)]
        string ContentType { get; }

        [DispId(11)]
        WebCookieCollection Cookies { get; }

        [DispId(12)]
        WebHeaders Headers { get; }

        [DispId(13)]
        bool IsFromCache { get; }

        [DispId(14)]
        bool IsMutuallyAuthenticated { get; }

        [DispId(15)]
        DateTime LastModified { get; }

        [DispId(16)]
        string Method { get; }

        [DispId(17)]
        string ProtocolVersion { get; }

        [DispId(18)]
        string ResponseUri { get; }

        [DispId(19)]
        string Server { get; }

        [DispId(20)]
        int StatusCode { get; }

        [DispId(21)]
        string StatusDescription { get; }
		
        /// <summary>
        /// ログインしているかどうかを取得します。
        /// </summary>
        [DispId(22)]
        bool LoggedIn { get; }
    }
	
    /// <summary>
    /// タグ検索の進捗イベントを定義します (COM 互換)。
    /// </summary>
    [Guid("2658F597-7A5E-4c77-84B1-DD776F246486")]
    public interface ITagSearchProgressEventArgs
    {
        /// <summary>
        /// 応答を取得します。
        /// </summary>
        [DispId(1)]
        TagSearchResponse Response { get; }
		
        /// <summary>
        /// タグ検索結果コレクションを取得します。
        /// </summary>
        [DispId(2)]
        TagSearchContents Contents { get; }
		
        /// <summary>
        /// ログインしているかどうかを取得します。
        /// </summary>
        [DispId(3)]
        bool LoggedIn { get; }
    }
	
    /// <summary>
    /// タグ検索の完了イベントを定義します (COM 互換)。
    /// </summary>
    [Guid("E7FE195B-2276-4fa7-BA96-D6602B47B70D")]
    public interface ITagSearchCompletedEventArgs
    {
        /// <summary>
        /// 応答を取得します。
        /// </summary>
        [DispId(1)]
        TagSearchResponse Response { get; }
		
        /// <summary>
        /// タグ検索結果コレクションを取得します。
        /// </summary>
        [DispId(2)]
        TagSearchContents Contents { get; }
		
        /// <summary>
        /// ログインしているかどうかを取得します。
        /// </summary>
        [DispId(3)]
        bool LoggedIn { get; }
    }
	
    /// <summary>
    /// タグ検索結果を定義します (COM 互換)。
    /// </summary>
    [Guid("F45F22AB-3CC2-4641-A9F9-B1BE260F96C1")]
    public interface ITagSearchContents
    {
        /// <summary>
        /// The DispIds on this interface are what late-bound clients bind to. Adding a member needs
        /// a new, unused number, and an existing number must never be reassigned.
        /// </summary>
        [DispId(1)]
        string Keyword { get; }
		
        /// <summary>
        /// Start, Pages, CurrentPage and CurrentIndex are ints. This interface defines no base,
        /// zero or one, for any of them.
        /// </summary>
        [DispId(2)]
        int Start { get; }
		
        [DispId(3)]
        int Pages { get; }
		
        [DispId(4)]
        int CurrentPage { get; }
		
        [DispId(5)]
        int CurrentIndex { get; }
		
        /// <summary>
        /// Tags returns NicoSearchTags. Its INicoSearchTags contract allows both lookup by position
        /// and lookup by video ID.
        /// </summary>
        [DispId(6)]
        NicoSearchTags Tags { get; }
    }
}

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// 動画情報タスク結果を取得する機能を定義します (COM 互換)。
    /// </summary>
    [Guid("7B935057-10B6-4569-A97A-5090074E7E03")]
    public interface INicoVideoInfo
    {
        /// <summary>
        /// Gets the time of the end access.
        /// </summary>
        [DispId(1)]
        DateTime AccessTime { get; }

        /// <summary>
        /// Gets the status of the delete.
        /// </summary>
        [DispId(2)]
        NicoDeletedStatus Deleted { get; }
		
        /// <summary>
        /// VideoId and ThreadId are 3 and 4 here but 2 and 6 on IThumbnailInfoContents, so IDs
        /// cannot be shared between the two interfaces.
        /// </summary>
        [DispId(3)]
        string VideoId { get; }
		
        /// <summary>
        /// ThreadId is kept separate from VideoId and from OptionalId at 5.
        /// </summary>
        [DispId(4)]
        string ThreadId { get; }
		
        /// <summary>
        /// Gets the optional thread ID of the video.
        /// </summary>
        [DispId(5)]
        string OptionalId { get; }

        /// <summary>
        /// Gets the nico script ID of the video.
        /// </summary>
        [DispId(6)]
        string NicoScriptId { get; }
		
        /// <summary>
        /// Gets the nicowari ID of the video.
        /// </summary>
        [DispId(7)]
        string NicowariId { get; }

        /// <summary>
        /// Gets the community id of the community.
        /// </summary>
        [DispId(8)]
        string CommunityId { get; }
		
        /// <summary>
        /// Gets the global community id of the community.
        /// </summary>
        [DispId(9)]
        string CommunityGlobalId { get; }
		
        /// <summary>
        /// Gets the source channel ID of the video.
        /// </summary>
        [DispId(10)]
        string ChannelId { get; }
		
        /// <summary>
        /// Gets the source channel name of the video.
        /// </summary>
        [DispId(11)]
        string ChannelName { get; }

        /// <summary>
        /// Gets the anchor of the channel page.
        /// </summary>
        [DispId(12)]
        string ChannelTopURL { get; }

        /// <summary>
        /// Gets the anchor of the channel video page.
        /// </summary>
        [DispId(13)]
        string ChannelVideoURL { get; }

        /// <summary>
        /// Gets the anchor of the dictionary article page.
        /// </summary>
        [DispId(14)]
        string DicArticleURL { get; }
		
        /// <summary>
        /// Title, Description and Type sit at 15 to 17 here, after the channel and community
        /// members. Inserting a member earlier in this interface would shift nothing automatically,
        /// because each ID is explicit. Give a new member its own number instead of renumbering.
        /// </summary>
        [DispId(15)]
        string Title { get; }
		
        /// <summary>
        /// Description is a plain string. No markup handling is defined by this interface.
        /// </summary>
        [DispId(16)]
        string Description { get; }
		
        /// <summary>
        /// Type is a string, so values are compared as text.
        /// </summary>
        [DispId(17)]
        string Type { get; }
		
        /// <summary>
        /// Gets the play duration of the video.
        /// </summary>
        [DispId(18)]
        int Seconds { get; }

        /// <summary>
        /// Gets the FirstRetrieve which indicates the first 
        /// time the thumbnail was retrieved. 
        /// </summary>
        [DispId(19)]
        DateTime FirstRetrieve { get; }

        /// <summary>
        /// Gets the last response body of the task result.
        /// </summary>
        [DispId(20)]
        string LastResBody { get; }
		
        /// <summary>
        /// Gets the category of the video.
        /// </summary>
        [DispId(21)]
        string Category { get; }
		
        /// <summary>
        /// Gets the value which indicates whether the video is 
        /// to support economy mode.
        /// </summary>
        [DispId(22)]
        bool IsEconomy { get; }

        /// <summary>
        /// Gets the value which indicates whether the video is contained in my-memory.
        /// </summary>
        [DispId(23)]
        bool IsMymemory { get; }

        /// <summary>
        /// Gets a value indicating whether to the video is with 
        /// the commodity.
        /// </summary>
        [DispId(24)]
        bool IsMonetized { get; }
		
        /// <summary>
        /// Gets the value which indicates whether the video is a messenger video.
        /// </summary>
        [DispId(25)]
        bool IsMessenger { get; }
		
        /// <summary>
        /// Gets the value which indicates whether this video is restricted for people under 18 years old.
        /// </summary>
        [DispId(26)]
        bool IsR18 { get; }

        /// <summary>
        /// Gets the value which indicates whether this video is community video.
        /// </summary>
        [DispId(27)]
        bool IsCommunityVideo { get; }

        /// <summary>
        /// Gets the value which indicates whether this thread is a community thread.
        /// </summary>
        [DispId(28)]
        bool IsCommunityThread { get; }
		
        /// <summary>
        /// Gets the value which indicates whether the user is a community member.
        /// </summary>
        [DispId(29)]
        bool IsCommunityMember { get; }

        /// <summary>
        /// Gets the value which indicates whether this thread is public access.
        /// </summary>
        [DispId(30)]
        bool ThreadPublic { get; }
		
        /// <summary>
        /// Gets the value which indicates whether this video is public on a channel.
        /// </summary>
        [DispId(31)]
        bool IsChannel { get; }
		
        /// <summary>
        /// Gets the value which indicates whether the video is 
        /// to support nicowari.
        /// </summary>
        [DispId(32)]
        bool IsNicowari { get; }
		
        /// <summary>
        /// Gets a value indicating whether to the video is a relative video.
        /// </summary>
        [DispId(33)]
        bool IsRelatedVideo { get; }

        /// <summary>
        /// Gets a value indicating whether the video can be embedded.
        /// </summary>
        [DispId(34)]
        bool Embeddable { get; }
		
        /// <summary>
        /// Gets the address of the watch page of the video.
        /// </summary>
        [DispId(35)]
        string WatchUrl { get; }
		
        /// <summary>
        /// Gets the thumbnail address of the video.
        /// </summary>
        [DispId(36)]
        string ThumbnailUrl { get; }

        /// <summary>
        /// Gets the location of the media file of the video.
        /// </summary>
        [DispId(37)]
        string FileUrl { get; }

        /// <summary>
        /// Gets the address of the report page of the video.
        /// </summary>
        [DispId(38)]
        string ReportUrl { get; }
		
        /// <summary>
        /// Gets the address of the message server of the video.
        /// </summary>
        [DispId(39)]
        string MessageServer { get; }

        /// <summary>
        /// Gets the view count of the video.
        /// </summary>
        [DispId(40)]
        int ViewCount { get; }

        /// <summary>
        /// Gets the comment count of the video.
        /// </summary>
        [DispId(41)]
        int CommentCount { get; }

        /// <summary>
        /// Gets the mylist count of the video.
        /// </summary>
        [DispId(42)]
        int MylistCount { get; }

        /// <summary>
        /// Gets the advertisement of the video.
        /// </summary>
        [DispId(43)]
        NicoAdvertisement Advertisement { get; }

        /// <summary>
        /// Gets the sponsors of the video.
        /// </summary>
        [DispId(44)]
        NicoSponsors Sponsors { get; }

        /// <summary>
        /// Gets the tags of the video.
        /// </summary>
        [DispId(45)]
        NicoTags Tags { get; }
		
        /// <summary>
        /// Gets the replacement words of the video.
        /// </summary>
        [DispId(46)]
        NicoReplaces Replace { get; }
    }

    /// <summary>
    /// スポンサー情報のコレクションを定義します (COM 互換)。
    /// </summary>
    [Guid("3985946C-8D19-4b9d-B2B7-01252EC90D1B")]
    public interface INicoSponsors
    {
        /// <summary>
        /// 指定した位置にあるスポンサー情報を取得します。
        /// </summary>
        [DispId(0)]
        NicoSponsor this[int index] { get; }

        /// <summary>
        /// コレクション内のスポンサー数を取得します。
        /// </summary>
        [DispId(1)]
        int Count { get; }
		
        /// <summary>
        /// オブジェクトを反復処理する列挙体を取得します。
        /// </summary>
        [Description("オブジェクトを反復処理する列挙体を取得します。")]
        [DispId(-4)]
        IEnumerator GetEnumerator();
    }
}

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// コメント投稿の応答データを定義します (COM 互換)。
    /// </summary>
    [Guid("4DC084EF-4CCA-42c7-93D1-5F6542ACD389")]
    public interface IPostCommentResponse
    {
        /// <summary>
        /// タスク ID を取得します。
        /// </summary>
        [DispId(1)]
        int TaskId { get; }

        /// <summary>
        /// キャンセルされたかどうかを取得します。
        /// </summary>
        [DispId(2)]
        bool Cancelled { get; }

        /// <summary>
        /// 完了したかどうかを取得します。
        /// </summary>
        [DispId(3)]
        bool IsCompleted { get; }

        /// <summary>
        /// 例外情報を取得します。
        /// </summary>
        [DispId(4)]
        ExceptionInfo Error { get; }

        /// <summary>
        /// 投稿内容を取得します。
        /// </summary>
        [DispId(5)]
        PostCommentContents Contents { get; }

        /// <summary>
        /// This response has no LoggedIn member, unlike the thumbnail page and tag search
        /// responses, so its DispIds stop at 21. Number 22 is free here, but reusing it for
        /// anything other than LoggedIn would make this interface disagree with the other
        /// responses.
        /// </summary>
        [DispId(6)]
        string CharacterSet { get; }

        /// <summary>
        /// ContentDisposition uses the same library type as on the other responses.
        /// </summary>
        [DispId(7)]
        ContentDisposition ContentDisposition { get; }

        [DispId(8)]
        string ContentEncoding { get; }

        /// <summary>
        /// ContentLength is an int, as on the other response interfaces.
        /// </summary>
        [DispId(9)]
        int ContentLength { get; }

        [DispId(10)]
        string ContentType { get; }

        /// <summary>
        /// Cookies returns WebCookieCollection, the same collection type the other responses use.
        /// </summary>
        [DispId(11)]
        WebCookieCollection Cookies { get; }

        [DispId(12)]
        WebHeaders Headers { get; }

        [DispId(13)]
        bool IsFromCache { get; }

        [DispId(14)]
        bool IsMutuallyAuthenticated { get; }

        [DispId(15)]
        DateTime LastModified { get; }

        [DispId(16)]
        string Method { get; }

        [DispId(17)]
        string ProtocolVersion { get; }

        [DispId(18)]
        string ResponseUri { get; }

        [DispId(19)]
        string Server { get; }

        /// <summary>
        /// StatusCode is the HTTP status as an int. Because this response has no LoggedIn, the
        /// status and the Error property are what a caller has to check.
        /// </summary>
        [DispId(20)]
        int StatusCode { get; }

        /// <summary>
        /// StatusDescription is the last member, and its DispId 21 is the highest number on this
        /// interface.
        /// </summary>
        [DispId(21)]
        string StatusDescription { get; }
    }

    /// <summary>
    /// コメント投稿の応答データ完了イベントを定義します (COM 互換)。
    /// </summary>
    [Guid("835D32E7-D4D1-4ee2-BF33-2ED70C0DE450")]
    public interface IPostCommentCompletedEventArgs
    {
        /// <summary>
        /// 応答を取得します。
        /// </summary>
        [DispId(1)]
        PostCommentResponse Response { get; }
		
        /// <summary>
        /// 投稿内容を取得します。
        /// </summary>
        [DispId(2)]
        PostCommentContents Contents { get; }
    }

    /// <summary>
    /// コメント投稿の投稿内容を定義します (COM 互換)。
    /// </summary>
    [Guid("CE04E37B-EEAF-455a-B81D-267464DFA16D")]
    public interface IPostCommentContents
    {
        /// <summary>
        /// 動画 ID を取得します。
        /// </summary>
        [DispId(1)]
        string VideoId { get; }

        /// <summary>
        /// コミュニティ動画かどうかの値を取得します。
        /// </summary>
        [DispId(2)]
        bool IsCommunity { get; }
		
        /// <summary>
        /// スレッド ID を取得します。
        /// </summary>
        [DispId(3)]
        string ThreadId { get; }

        /// <summary>
        /// スレッドキーを取得します。
        /// </summary>
        [DispId(4)]
        string ThreadKey { get; }

        /// <summary>
        /// 過去のコメント数を取得します。
        /// </summary>
        [DispId(5)]
        int Comments { get; }

        /// <summary>
        /// メッセージサーバーを取得します。
        /// </summary>
        [DispId(6)]
        string MessageServer { get; }

        /// <summary>
        /// ブロック番号を取得します。
        /// </summary>
        [DispId(7)]
        string BlockNo { get; }

        /// <summary>
        /// チケットを取得します。
        /// </summary>
        [DispId(8)]
        string Ticket { get; }

        /// <summary>
        /// ポストキーを取得します。
        /// </summary>
        [DispId(9)]
        string PostKey { get; }

        /// <summary>
        /// 位置情報を取得します。
        /// </summary>
        [DispId(10)]
        int Position { get; }

        /// <summary>
        /// 匿名設定を取得します。
        /// </summary>
        [DispId(11)]
        bool Anonymous { get; }
		
        /// <summary>
        /// コマンドを取得します。
        /// </summary>
        [DispId(12)]
        string Command { get; }

        /// <summary>
        /// コメント本文を取得します。
        /// </summary>
        [DispId(13)]
        string Comment { get; }
		
        /// <summary>
        /// 投稿状況を取得または設定します。
        /// </summary>
        [DispId(14)]
        int Status { get; set; }
    }
}
