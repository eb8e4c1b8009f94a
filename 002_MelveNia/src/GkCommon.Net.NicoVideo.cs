/*
 * Declares the COM-facing contracts and value types for the NicoVideo request layer. Each
 * interface carries a fixed Guid, which is its COM interface identity, and numbers every member
 * with a DispId so that late-bound clients reach members by number. The four response interfaces
 * share the same 22 members under the same DispIds and differ only in the type of Contents. The
 * event-args interfaces each expose a Response, a Contents and a LoggedIn value. The enums name
 * request kinds, sort orders and thread kinds, and the delegates type the completion and progress
 * events, whose sender is a NicoHttpRequest.
 */
#region ReferencedAssemblies
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics.CodeAnalysis;
using System.IO.Compression;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Versioning;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Schema;
#endregion
using MelveNia.Net;

namespace MelveNia
{
	namespace NicoVideo
	{
		/// <summary>
		/// The Guid is the interface identity that COM clients bind to. Changing it, or renumbering
		/// a DispId below, breaks any client that was built against or has cached the old values.
		/// </summary>
		[Guid("8E5367F2-8948-4626-8670-6BC8BC7AB364")]
		public interface IThumbnailInfoResponse
		{
			[DispId(1)]
			int TaskId { get; }

			[DispId(2)]
			bool Cancelled { get; }

			[DispId(3)]
			bool IsCompleted { get; }

			/// <summary>
			/// Error and Cancelled are separate members, so a caller has to read both to tell a
			/// failed request from a cancelled one.
			/// </summary>
			[DispId(4)]
			ExceptionInfo Error { get; }

			[DispId(5)]
			ThumbnailInfoContents Contents { get; }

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
			/// LoggedIn takes the last DispId, 22, in all four response interfaces. New members
			/// should take numbers above it so that existing dispatch numbers stay valid.
			/// </summary>
			[DispId(22)]
			bool LoggedIn { get; }
		}

		/// <summary>
		/// Response and Contents are typed as concrete classes rather than interfaces, so COM
		/// clients see whatever those classes themselves expose.
		/// </summary>
		[Guid("B177ECD9-0451-4c90-9410-4BA4DCA83CE5")]
		public interface IVideoInfoCompletedEventArgs
		{
			[DispId(1)]
			VideoInfoResponse Response { get; }

			[DispId(2)]
			VideoInfoContents Contents { get; }

			[DispId(3)]
			bool LoggedIn { get; }
		}

		/// <summary>
		/// These members are all read-only, and the odd-looking names must keep their exact
		/// spelling because COM clients reach a member by its name as well as by its DispId.
		/// </summary>
		[Guid("B8D05694-9B79-4e7d-8417-61AE18BC18BB")]
		public interface IVideoInfoContents
		{
			[DispId(1)]
			string RawData { get; }

			[DispId(2)]
			DateTime AccessTime { get; }

			[DispId(3)]
			string ErrorCode { get; }

			[DispId(4)]
			NicoDeletedStatus Deleted { get; }

			[DispId(5)]
			bool LoggedIn { get; }

			[DispId(6)]
			string UserId { get; }

			[DispId(7)]
			string Nickname { get; }

			[DispId(8)]
			string VideoId { get; }

			[DispId(9)]
			string ThreadId { get; }

			[DispId(10)]
			string OptionalId { get; }

			[DispId(11)]
			string NicoScriptId { get; }

			[DispId(12)]
			int Length { get; }

			[DispId(13)]
			bool IsEconomy { get; }

			[DispId(14)]
			bool IsPremium { get; }

			[DispId(15)]
			bool IsCommunityVideo { get; }

			[DispId(16)]
			string FileUrl { get; }

			[DispId(17)]
			string ReportUrl { get; }

			[DispId(18)]
			string MessageServer { get; }

			[DispId(19)]
			NicoReplaces Replace { get; }

			[DispId(20)]
			string NgRv { get; }

			[DispId(21)]
			string hms { get; }

			[DispId(22)]
			string hmsp { get; }

			[DispId(23)]
			string hmst { get; }

			[DispId(24)]
			string hmstk { get; }
		}

		/// <summary>
		/// Members 1–4 and 6–22 match IThumbnailInfoResponse; only Contents (DispId 5) changes
		/// type, here to VideoInfoContents.
		/// </summary>
		[Guid("6D214BBE-03DE-47cb-9DB8-DB853C297390")]
		public interface IVideoInfoResponse
		{
			[DispId(1)]
			int TaskId { get; }

			[DispId(2)]
			bool Cancelled { get; }

			[DispId(3)]
			bool IsCompleted { get; }

			[DispId(4)]
			ExceptionInfo Error { get; }

			[DispId(5)]
			VideoInfoContents Contents { get; }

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

			[DispId(22)]
			bool LoggedIn { get; }
		}

		/// <summary>
		/// This has the same three-member shape, with the same DispIds, as
		/// IVideoSearchProgressEventArgs below, so one client routine can read either one by
		/// dispatch number.
		/// </summary>
		[Guid("EDABE9C9-540C-42c8-9E11-58F0B7DDED90")]
		public interface IVideoSearchCompletedEventArgs
		{
			[DispId(1)]
			VideoSearchResponse Response { get; }

			[DispId(2)]
			VideoSearchContents Contents { get; }

			[DispId(3)]
			bool LoggedIn { get; }
		}

		/// <summary>
		/// Start, Pages, CurrentPage and CurrentIndex are plain integers in this contract, with no
		/// range stated. Any range they obey is set by the implementing class.
		/// </summary>
		[Guid("0CFE5C3A-483A-4597-A2C4-F9CB76F7996C")]
		public interface IVideoSearchContents
		{
			[DispId(1)]
			string Keyword { get; }

			[DispId(2)]
			NicoVideoSearchTarget Target { get; }

			[DispId(3)]
			NicoVideoSearchSort Sort { get; }

			[DispId(4)]
			NicoVideoSearchOrder Order { get; }

			[DispId(5)]
			int Start { get; }

			[DispId(6)]
			int Pages { get; }

			[DispId(7)]
			int CurrentPage { get; }

			[DispId(8)]
			int CurrentIndex { get; }

			[DispId(9)]
			NicoThumbnails Thumbnails { get; }
		}

		[Guid("656C6DFF-9D06-47dc-87EE-FCE776E71418")]
		public interface IVideoSearchProgressEventArgs
		{
			[DispId(1)]
			VideoSearchResponse Response { get; }

			[DispId(2)]
			VideoSearchContents Contents { get; }

			[DispId(3)]
			bool LoggedIn { get; }
		}

		/// <summary>
		/// This is the same 22-member response layout again, with Contents typed as
		/// VideoSearchContents.
		/// </summary>
		[Guid("8675C60B-30DE-48ab-A95E-BA12FAEF332E")]
		public interface IVideoSearchResponse
		{
			[DispId(1)]
			int TaskId { get; }

			[DispId(2)]
			bool Cancelled { get; }

			[DispId(3)]
			bool IsCompleted { get; }

			[DispId(4)]
			ExceptionInfo Error { get; }

			[DispId(5)]
			VideoSearchContents Contents { get; }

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

			[DispId(22)]
			bool LoggedIn { get; }
		}

		/// <summary>
		/// Response, Contents and LoggedIn keep DispIds 1–3 here, as in every other event-args
		/// interface in this file.
		/// </summary>
		[Guid("9D2FF75F-E0D6-4882-9346-C8F28C149046")]
		public interface IWatchInfoCompletedEventArgs
		{
			[DispId(1)]
			WatchInfoResponse Response { get; }

			[DispId(2)]
			WatchInfoContents Contents { get; }

			[DispId(3)]
			bool LoggedIn { get; }
		}

		/// <summary>
		/// This is the largest contents contract, with 40 read-only members. DispIds run from 1 to
		/// 40 with no gaps, so the next free number is 41.
		/// </summary>
		[Guid("6A5B29F6-102F-417a-9961-A95B793C3AC3")]
		public interface IWatchInfoContents
		{
			[DispId(1)]
			DateTime AccessTime { get; }

			[DispId(2)]
			NicoDeletedStatus Deleted { get; }

			[DispId(3)]
			LocaleCode LocaleCode { get; }

			[DispId(4)]
			string VideoId { get; }

			[DispId(5)]
			string ThreadId { get; }

			[DispId(6)]
			string NicowariId { get; }

			[DispId(7)]
			string CommunityId { get; }

			[DispId(8)]
			string CommunityGlobalId { get; }

			[DispId(9)]
			string ChannelId { get; }

			[DispId(10)]
			string ChannelName { get; }

			[DispId(11)]
			string ChannelTopURL { get; }

			[DispId(12)]
			string ChannelVideoURL { get; }

			[DispId(13)]
			string DicArticleURL { get; }

			[DispId(14)]
			string Title { get; }

			[DispId(15)]
			string Description { get; }

			[DispId(16)]
			string Type { get; }

			[DispId(17)]
			int Length { get; }

			[DispId(18)]
			DateTime FirstRetrieve { get; }

			[DispId(19)]
			string Category { get; }

			[DispId(20)]
			string HoihoiTitle { get; }

			[DispId(21)]
			string HoihoiButton { get; }

			[DispId(22)]
			string HoihoiUrl { get; }

			[DispId(23)]
			bool IsOwnerThread { get; }

			[DispId(24)]
			bool IsMymemory { get; }

			[DispId(25)]
			bool IsMonetized { get; }

			[DispId(26)]
			bool IsMessenger { get; }

			[DispId(27)]
			bool IsR18 { get; }

			[DispId(28)]
			bool IsCommunityVideo { get; }

			[DispId(29)]
			bool IsCommunityThread { get; }

			[DispId(30)]
			bool IsCommunityMember { get; }

			[DispId(31)]
			bool ThreadPublic { get; }

			[DispId(32)]
			bool IsChannel { get; }

			[DispId(33)]
			bool IsNicowari { get; }

			[DispId(34)]
			bool IsRelatedVideo { get; }

			[DispId(35)]
			string ThumbnailUrl { get; }

			[DispId(36)]
			int ViewCount { get; }

			[DispId(37)]
			int MylistCount { get; }

			[DispId(38)]
			NicoTags Tags { get; }

			[DispId(39)]
			string CsrfToken { get; }

			[DispId(40)]
			NicoMylists Mylists { get; }
		}

		/// <summary>
		/// This is the same 22-member response layout, with Contents typed as WatchInfoContents.
		/// </summary>
		[Guid("648514C9-6162-42f7-8371-E486B85F0331")]
		public interface IWatchInfoResponse
		{
			[DispId(1)]
			int TaskId { get; }

			[DispId(2)]
			bool Cancelled { get; }

			[DispId(3)]
			bool IsCompleted { get; }

			[DispId(4)]
			ExceptionInfo Error { get; }

			[DispId(5)]
			WatchInfoContents Contents { get; }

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

			[DispId(22)]
			bool LoggedIn { get; }
		}

		/// <summary>
		/// Default and Japan share the value 0, so either name parses to 0, while turning 0 back
		/// into a name yields only one of the two.
		/// </summary>
		public enum LocaleCode : uint
		{

			Default = 0u,
			Japan = 0u,
			Taiwan = 1u,
			Spanien = 2u,
			Germany = 3u
		}

		/// <summary>
		/// ComVisible(false) leaves these delegate types out of the COM export, so only .NET code
		/// can subscribe with them.
		/// </summary>
		[ComVisible(false)]
		public delegate void LoginCompletedEventHandler(NicoHttpRequest sender, LoginCompletedEventArgs e);

		[ComVisible(false)]
		public delegate void LoginStateCompletedEventHandler(NicoHttpRequest sender, LoginStateCompletedEventArgs e);

		public enum NicoButtonSort
		{
			NoAsc = 0,
			NoDesc = 1,
			CountAsc = 2,
			CountDesc = 3
		}

		/// <summary>
		/// This is a flags enum, so values combine bitwise. For example, User | Premium is 3, and
		/// User | Premium | Fork is 7.
		/// </summary>
		[Flags()]
		public enum NicoCommandUsers : uint
		{
			None = 0u,
			User = 1u,
			Premium = 2u,
			Fork = 4u
		}

		public enum NicoCommentSort
		{
			NoAsc = 0,
			NoDesc = 1,
			PositonAsc = 2,
			PositonDesc = 3,
			DateAsc = 4,
			DateDesc = 5
		}

		/// <summary>
		/// The values are explicit and not contiguous (7, 8, 0x0B, 0x64). Any integer cast to this
		/// type depends on these exact numbers, and renumbering them changes which name an integer
		/// maps to.
		/// </summary>
		public enum NicoDeletedStatus
		{
			Living = 0,
			User = 1,
			Administrator = 2,
			Copyright = 3,
			Unknown = 7,
			Hide = 8,
			AcountStop = 0x0B,
			None = 0x64
		}

		public enum NicoRelationOrder
		{
			Asc = 0,
			Desc = 1
		}

		public enum NicoRelationSort
		{
			Relation = 0,
			Views = 1,
			Comments = 2,
			Mylists = 3,
			FirstRetrieve = 4
		}

		/// <summary>
		/// Each request kind owns one bit, so several kinds fit in one value. For example, Login |
		/// WatchInfo is 0x11.
		/// </summary>
		[Flags()]
		public enum NicoRequestFlags : uint
		{
			None = 0u,
			/// <summary>
			/// The three download bits sit between GetRelation (0x100) and DownloadVideo (0x1000).
			/// They are declared first but are not the lowest bits.
			/// </summary>
			DownloadText = 0x200u,
			DownloadStream = 0x400u,
			DownloadFile = 0x800u,
			Login = 1u,
			LoginState = 2u,
			ThumbnailInfo = 4u,
			ThumbnailHtml = 8u,
			WatchInfo = 0x10u,
			VideoInfo = 0x20u,
			GetComment = 0x40u,
			PostComment = 0x80u,
			GetRelation = 0x100u,
			DownloadVideo = 0x1000u,
			AllVideoInfo = 0x2000u,
			VideoSearch = 0x4000u,
			TagSearch = 0x8000u,
			GetAdvertisement = 0x10000u,
			GetSponsor = 0x20000u
		}

		/// <summary>
		/// These are sequential ordinals, not bits. Their order also differs from NicoRequestFlags:
		/// Login is 4 here but 1 there, and DownloadText is 1 here but 0x200 there. Moving between
		/// the two enums therefore needs an explicit per-member mapping rather than a shift.
		/// </summary>
		public enum NicoRequestType : uint
		{
			Unknown = 0u,
			DownloadText = 1u,
			DownloadStream = 2u,
			DownloadFile = 3u,
			Login = 4u,
			LoginState = 5u,
			ThumbnailInfo = 6u,
			ThumbnailHtml = 7u,
			WatchInfo = 8u,
			VideoInfo = 9u,
			GetComment = 0x0Au,
			PostComment = 0x0Bu,
			GetRelation = 0x0Cu,
			DownloadVideo = 0x0Du,
			AllVideoInfo = 0x0Eu,
			VideoSearch = 0x0Fu,
			TagSearch = 0x10u,
			GetAdvertisement = 0x11u,
			GetSponsor = 0x12u,
			/// <summary>
			/// GetProbability appears only in this enum; NicoRequestFlags has no bit with that
			/// name.
			/// </summary>
			GetProbability = 0x13u
		}

		/// <summary>
		/// Normal is another name for Comment (2). Default is 7, which is Fork | Comment | Optional
		/// and leaves out NicoScript. All is 0x0F, which adds NicoScript (8).
		/// </summary>
		[Flags()]
		public enum NicoThreadType : uint
		{
			None = 0u,
			Fork = 1u,
			Comment = 2u,
			Normal = Comment,
			Optional = 4u,
			NicoScript = 8u,
			Default = 7u,
			All = 0x0F
		}

		public enum NicoVideoSearchOrder
		{
			Asc = 0,
			Desc = 1
		}

		/// <summary>
		/// The numbering runs from 0 to 5 without gaps, so a casted integer outside that range has
		/// no name.
		/// </summary>
		public enum NicoVideoSearchSort
		{
			FirstRetrieve = 0,
			View = 1,
			LastComment = 2,
			Comments = 3,
			Mylist = 4,
			PlayTime = 5
		}

		public enum NicoVideoSearchTarget
		{
			Keyword = 0,
			Tag = 1
		}

		/// <summary>
		/// Like the other delegates here, this one is hidden from COM, so COM clients cannot
		/// subscribe to events of this type.
		/// </summary>
		[ComVisible(false)]
		public delegate void PostCommentCompletedEventHandler(NicoHttpRequest sender, PostCommentCompletedEventArgs e);

		[ComVisible(false)]
		public delegate void TagSearchCompletedEventHandler(NicoHttpRequest sender, TagSearchCompletedEventArgs e);

		[ComVisible(false)]
		public delegate void TagSearchProgressEventHandler(NicoHttpRequest sender, TagSearchProgressEventArgs e);

		/// <summary>
		/// Auto is 0, the default value of the enum, so an unset field of this type reads as Auto.
		/// </summary>
		public enum ThreadMargeOptions
		{
			Auto = 0,
			SameThread = 1,
			Differthread = 2
		}

		/// <summary>
		/// All of these handlers take NicoHttpRequest as the sender rather than object, so a
		/// handler can use request members without a cast.
		/// </summary>
		[ComVisible(false)]
		public delegate void ThumbnailHtmlCompletedEventHandler(NicoHttpRequest sender, ThumbnailHtmlCompletedEventArgs e);

		[ComVisible(false)]
		public delegate void ThumbnailInfoCompletedEventHandler(NicoHttpRequest sender, ThumbnailInfoCompletedEventArgs e);

		[ComVisible(false)]
		public delegate void VideoInfoCompletedEventHandler(NicoHttpRequest sender, VideoInfoCompletedEventArgs e);

		[ComVisible(false)]
		public delegate void VideoSearchCompletedEventHandler(NicoHttpRequest sender, VideoSearchCompletedEventArgs e);

		[ComVisible(false)]
		public delegate void VideoSearchProgressEventHandler(NicoHttpRequest sender, VideoSearchProgressEventArgs e);

		[ComVisible(false)]
		public delegate void WatchInfoCompletedEventHandler(NicoHttpRequest sender, WatchInfoCompletedEventArgs e);
	}
}
