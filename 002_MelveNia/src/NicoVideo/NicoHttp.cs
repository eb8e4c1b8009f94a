/*
 * Declares the COM dispatch interfaces and managed event delegates for the video site's requests:
 * gathering all information about a video, downloading a video, and the begin, progress and
 * completion notifications of those operations. Each interface has a fixed Guid and DispIds, and
 * late-bound callers depend on those numbers staying unchanged. The video download contents link
 * back to the gathered information through VideoInfo. Each event-argument interface exposes both
 * the response and its contents to a handler. The delegates are hidden from COM and type their
 * sender as NicoHttpRequest rather than object.
 */
using System;
using System.IO;
using System.Threading;
using System.Web;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using MelveNia.Net;
using MelveNia.Operation;
using MelveNia.Data;
using MelveNia.Text;

namespace MelveNia.NicoVideo {
	#region インターフェイス定義
	/// <summary>
	/// DispIds 1 to 21 repeat the names and types of the HTTP download response interfaces, with
	/// Contents typed as AllVideoInfoContents. LoggedIn is appended as DispId 22, so the shared
	/// numbers stay aligned with the generic responses.
	/// </summary>
	[Guid("26435862-6F29-4aca-A9F7-5C870F0BAA14")]
	public interface IAllVideoInfoResponse {
		[DispId(1)]		int TaskId { get; }
		[DispId(2)]		bool Cancelled { get; }
		[DispId(3)]		bool IsCompleted { get; }
		[DispId(4)]		ExceptionInfo Error { get; }
		[DispId(5)]		AllVideoInfoContents Contents { get; }
		[DispId(6)]		string CharacterSet { get; }
		[DispId(7)]		ContentDisposition ContentDisposition { get; }
		[DispId(8)]		string ContentEncoding { get; }
		[DispId(9)]		int ContentLength { get; }
		[DispId(10)]	string ContentType { get; }
		[DispId(11)]	WebCookieCollection Cookies { get; }
		[DispId(12)]	WebHeaders Headers { get; }
		[DispId(13)]	bool IsFromCache { get; }
		[DispId(14)]	bool IsMutuallyAuthenticated { get; }
		[DispId(15)]	DateTime LastModified { get; }
		[DispId(16)]	string Method { get; }
		[DispId(17)]	string ProtocolVersion { get; }
		[DispId(18)]	string ResponseUri { get; }
		[DispId(19)]	string Server { get; }
		[DispId(20)]	int StatusCode { get; }
		[DispId(21)]	string StatusDescription { get; }
		[DispId(22)]	bool LoggedIn { get; }
	}
	[Guid("CE12C65D-6A70-4b83-AED4-D84989ACF020")]
	public interface IAllVideoInfoContents {
		[DispId(1)]		NicoRequestFlags Step { get; }
		[DispId(2)]		string ErrorCode { get; }
		[DispId(3)]		string ErrorDescription { get; }
		/// <summary>
		/// LoggedIn also appears on IAllVideoInfoResponse and IAllVideoInfoCompletedEventArgs.
		/// These are separate properties with DispIds 4, 22 and 3, so a script must use the number
		/// that belongs to the object it holds.
		/// </summary>
		[DispId(4)]		bool LoggedIn { get; }
		[DispId(5)]		string UserId { get; }
		[DispId(6)]		string Nickname { get; }
		[DispId(7)]		DateTime AccessTime { get; }
		[DispId(8)]		NicoDeletedStatus Deleted { get; }
		[DispId(9)]		string VideoId { get; }
		[DispId(10)]	string ThreadId { get; }
		[DispId(11)]	string OptionalId { get; }
		[DispId(12)]	string NicoScriptId { get; }
		[DispId(13)]	string NicowariId { get; }
		[DispId(14)]	string CommunityId { get; }
		[DispId(15)]	string CommunityGlobalId { get; }
		[DispId(16)]	string ChannelId { get; }
		[DispId(17)]	string ChannelName { get; }
		[DispId(18)]	string ChannelTopURL { get; }
		[DispId(19)]	string ChannelVideoURL { get; }
		[DispId(20)]	string DicArticleURL { get; }
		[DispId(21)]	string Title { get; }
		[DispId(22)]	string Description { get; }
		[DispId(23)]	string Type { get; }
		[DispId(24)]	int Length { get; }
		[DispId(25)]	DateTime FirstRetrieve { get; }
		[DispId(26)]	string LastResBody { get; }
		[DispId(27)]	string Category { get; }
		[DispId(28)]	string HoihoiTitle { get; }
		[DispId(29)]	string HoihoiButton { get; }
		[DispId(30)]	string HoihoiUrl { get; }
		[DispId(31)]	bool IsPremium { get; }
		[DispId(32)]	bool IsEconomy { get; }
		[DispId(33)]	bool IsMymemory { get; }
		[DispId(34)]	bool IsMonetized { get; }
		[DispId(35)]	bool IsMessenger { get; }
		[DispId(36)]	bool IsR18 { get; }
		[DispId(37)]	bool IsCommunityVideo { get; }
		[DispId(38)]	bool IsCommunityThread { get; }
		[DispId(39)]	bool IsCommunityMember { get; }
		[DispId(40)]	bool ThreadPublic { get; }
		[DispId(41)]	bool IsChannel { get; }
		[DispId(42)]	bool IsNicowari { get; }
		[DispId(43)]	bool IsRelatedVideo { get; }
		[DispId(44)]	bool Embeddable { get; }
		[DispId(45)]	string WatchUrl { get; }
		[DispId(46)]	string ThumbnailUrl { get; }
		[DispId(47)]	string FileUrl { get; }
		[DispId(48)]	string ReportUrl { get; }
		[DispId(49)]	string MessageServer { get; }
		[DispId(50)]	int ViewCount { get; }
		[DispId(51)]	int CommentCount { get; }
		[DispId(52)]	int MylistCount { get; }
		[DispId(53)]	NicoAdvertisement Advertisement { get; }
		[DispId(54)]	NicoSponsors Sponsors { get; }
		[DispId(55)]	NicoTags Tags { get; }
		[DispId(56)]	NicoReplaces Replace { get; }
		[DispId(57)]	string NgRv { get; }
		/// <summary>
		/// The names hms, hmsp, hmst and hmstk are exported as written. Renaming any of them
		/// changes the name a late-bound caller looks up, even though DispIds 58 to 61 stay the
		/// same.
		/// </summary>
		[DispId(58)]	string hms { get; }
		[DispId(59)]	string hmsp { get; }
		[DispId(60)]	string hmst { get; }
		[DispId(61)]	string hmstk { get; }
	}
	[Guid("EEC5CC21-6832-4825-A9C2-2ED4EFBB04EC")]
	public interface IAllVideoInfoCompletedEventArgs {
		[DispId(1)]		AllVideoInfoResponse Response { get; }
		[DispId(2)]		AllVideoInfoContents Contents { get; }
		[DispId(3)]		bool LoggedIn { get; }
	}
	
	[Guid("9236F353-883E-4b9d-A59E-42C571C8F377")]
	public interface IDownloadVideoContents {
		[DispId(1)]		NicoRequestFlags Step { get; }
		[DispId(2)]		string VideoId { get; }
		[DispId(3)]		AllVideoInfoContents VideoInfo { get; }
		[DispId(4)]		NicoThreadType ThreadType { get; }
		[DispId(5)]		string ThreadKey { get; }
		[DispId(6)]		string WaybackKey { get; }
		[DispId(7)]		string Ticket { get; }
		[DispId(8)]		NicoThread Thread { get; }
		/// <summary>
		/// Resume is a bool here, whereas IHttpDownloadFileContents.Resume is an int, so code
		/// handling both kinds of contents cannot treat the two the same way.
		/// </summary>
		[DispId(9)]		bool Resume { get; }
		/// <summary>
		/// The exported name is PathFormet. Renaming it changes what late-bound callers look up,
		/// while its DispId stays 10.
		/// </summary>
		[DispId(10)]	string PathFormet { get; }
		[DispId(11)]	string Directory { get; }
		[DispId(12)]	string FileName { get; }
		[DispId(13)]	string FileExt { get; }
		[DispId(14)]	string TempPath { get; set; }
		[DispId(15)]	string FullPath { get; set; }
		[DispId(16)]	bool UseCache { get; set; }
		[DispId(17)]	string CachePath { get; }
		[DispId(18)]	int CacheSize { get; }
		/// <summary>
		/// Size, DownloadedSize, CacheSize and Milliseconds are ints, each limited to the Int32
		/// range.
		/// </summary>
		[DispId(19)]	int Size { get; }
		[DispId(20)]	int DownloadedSize { get; }
		[DispId(21)]	int Milliseconds { get; }
		/// <summary>
		/// ContentType here is a FormatType value, unlike the string ContentType of the response
		/// interfaces.
		/// </summary>
		[DispId(22)]	FormatType ContentType { get; }
	}
	[Guid("6EEE75C4-5BC9-47aa-899E-3136C5E9E92F")]
	public interface IDownloadVideoProgressEventArgs {
		[DispId(1)]		DownloadVideoResponse Response { get; }
		[DispId(2)]		DownloadVideoContents Contents { get; }
	}
	[Guid("ECCDEDEF-5759-4d89-AA6A-65EE153FD948")]
	public interface IDownloadVideoBeginEventArgs {
		[DispId(1)]		DownloadVideoResponse Response { get; }
		[DispId(2)]		DownloadVideoContents Contents { get; }
	}
	[Guid("CA1A3001-AAB5-4ca4-B45A-DA31D536E355")]
	public interface IDownloadVideoCompletedEventArgs {
		[DispId(1)]		DownloadVideoResponse Response { get; }
		[DispId(2)]		DownloadVideoContents Contents { get; }
	}
	#endregion
	#region デリゲート宣言
	/// <summary>非同期情報取得操作が正常に完了すると発生します。</summary>
	[ComVisible(false)] 
	public delegate void AllVideoInfoCompletedEventHandler(NicoHttpRequest sender, AllVideoInfoCompletedEventArgs e);
	/// <summary>動画ダウンロードの開始</summary>
	[ComVisible(false)]
	public delegate void DownloadVideoBeginEventHandler(NicoHttpRequest sender, DownloadVideoBeginEventArgs e);
	/// <summary>動画ダウンロード進捗状況が変更された</summary>
	[ComVisible(false)]
	public delegate void DownloadVideoProgressEventHandler(NicoHttpRequest sender, DownloadVideoProgressEventArgs e);
	/// <summary>動画ダウンロード操作が正常に完了すると発生します。</summary>
	[ComVisible(false)] 
	public delegate void DownloadVideoCompletedEventHandler(NicoHttpRequest sender, DownloadVideoCompletedEventArgs e);
	/// <summary>広告情報取得操作が完了すると発生します。</summary>
	[ComVisible(false)]
	public delegate void GetAdvertisementCompletedEventHandler(NicoHttpRequest sender, GetAdvertisementCompletedEventArgs e);
	/// <summary>コメント取得の開始</summary>
	[ComVisible(false)]
	public delegate void GetCommentBeginEventHandler(NicoHttpRequest sender, GetCommentBeginEventArgs e);
	/// <summary>コメント取得操作が完了すると発生します。</summary>
	[ComVisible(false)]
	public delegate void GetCommentCompletedEventHandler(NicoHttpRequest sender, GetCommentCompletedEventArgs e);
	/// <summary>コメント取得進捗状況が変更された</summary>
	[ComVisible(false)]
	public delegate void GetCommentProgressEventHandler(NicoHttpRequest sender, GetCommentProgressEventArgs e);
	/// <summary>関連動画取得操作が完了すると発生します。</summary>
	[ComVisible(false)]
	public delegate void GetRelationCompletedEventHandler(NicoHttpRequest sender, GetRelationCompletedEventArgs e);
	/// <summary>スポンサー情報取得操作が完了すると発生します。</summary>
	[ComVisible(false)]
	public delegate void GetSponsorCompletedEventHandler(NicoHttpRequest sender, GetSponsorCompletedEventArgs e);
	#endregion
}
