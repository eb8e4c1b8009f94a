using System;
using System.Runtime.InteropServices;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// <see cref="NicoFileInfo"/> へのアクセスを行うインターフェイス
    /// </summary>
    [Guid("771A286F-E7FF-4579-BC79-E9705038332C")]
    public interface INicoFileInfo
    {
        /// <summary>
        /// ローカル パスを取得します
        /// </summary>
        [DispId(1)]
        string LocalPath { get; }

        /// <summary>
        /// アクセス日時を取得します
        /// </summary>
        [DispId(2)]
        DateTime AccessTime { get; }

        /// <summary>
        /// 動画が削除されているかどうかのステータス
        /// </summary>
        [DispId(3)]
        NicoDeletedStatus Deleted { get; }

        /// <summary>
        /// 「動画ID」を取得します
        /// </summary>
        [DispId(4)]
        string VideoId { get; }

        /// <summary>
        /// 「スレッドID」を取得します
        /// </summary>
        [DispId(5)]
        string ThreadId { get; }

        /// <summary>
        /// 「オプション情報ID」を取得します
        /// </summary>
        [DispId(6)]
        string OptionalId { get; }

        /// <summary>
        /// 「ニコスクリプトID」 を取得します
        /// </summary>
        [DispId(7)]
        string NicoScriptId { get; }

        /// <summary>
        /// 「ニコわりID」 を取得します
        /// </summary>
        [DispId(8)]
        string NicowariId { get; }

        /// <summary>
        /// 「コミュニティーID」を取得します
        /// </summary>
        [DispId(9)]
        string CommunityId { get; }

        /// <summary>
        /// 「グローバルコミュニティーID」 を取得します
        /// </summary>
        [DispId(10)]
        string CommunityGlobalId { get; }

        /// <summary>
        /// 「チャンネルID」 を取得します
        /// </summary>
        [DispId(11)]
        string ChannelId { get; }

        /// <summary>
        /// 「提供先チャンネル」 を取得します
        /// </summary>
        [DispId(12)]
        string ChannelName { get; }

        /// <summary>
        /// 「チャンネルトップページ」 を取得します
        /// </summary>
        [DispId(13)]
        string ChannelTopURL { get; }

        /// <summary>
        /// 「チャンネルの動画ページ」 を取得します
        /// </summary>
        [DispId(14)]
        string ChannelVideoURL { get; }

        /// <summary>
        /// 「大百科記事URL」 を取得します
        /// </summary>
        [DispId(15)]
        string DicArticleURL { get; }

        /// <summary>
        /// 「タイトル」を取得します
        /// </summary>
        [DispId(16)]
        string Title { get; }

        /// <summary>
        /// 「概要文」を取得します
        /// </summary>
        [DispId(17)]
        string Description { get; }

        /// <summary>
        /// 「動画形式」を取得します
        /// </summary>
        [DispId(18)]
        string Type { get; }

        /// <summary>
        /// 「動画時間(秒)」を取得します
        /// </summary>
        [DispId(19)]
        int Seconds { get; }

        /// <summary>
        /// 「動画投稿日時」を取得します
        /// </summary>
        [DispId(20)]
        DateTime FirstRetrieve { get; }

        /// <summary>
        /// 「最終取得レス」を取得します
        /// </summary>
        [DispId(21)]
        string LastResBody { get; }

        /// <summary>
        /// 「カテゴリ」を取得します
        /// </summary>
        [DispId(22)]
        string Category { get; }

        /// <summary>
        /// 「エコノミーだったか?」を取得します
        /// </summary>
        [DispId(23)]
        bool IsEconomy { get; }

        /// <summary>
        /// 「マイメモリーだったか?」を取得します
        /// </summary>
        [DispId(24)]
        bool IsMymemory { get; }

        /// <summary>
        /// 「制限付き動画だったか?」を取得します
        /// </summary>
        [DispId(25)]
        bool IsMonetized { get; }

        /// <summary>
        /// 「メッセンジャー配信だったか?」を取得します
        /// </summary>
        [DispId(26)]
        bool IsMessenger { get; }

        /// <summary>
        /// 「R-18動画だったか?」を取得します
        /// </summary>
        [DispId(27)]
        bool IsR18 { get; }

        /// <summary>
        /// 「コミュニティ動画だったか?」を取得します
        /// </summary>
        [DispId(28)]
        bool IsCommunityVideo { get; }

        /// <summary>
        /// 「コミュニティを使った機能だったか?」を取得します
        /// </summary>
        [DispId(29)]
        bool IsCommunityThread { get; }

        /// <summary>
        /// 「コミュニティに投稿した動画だったか?」を取得します
        /// </summary>
        [DispId(30)]
        bool IsCommunityMember { get; }

        /// <summary>
        /// 「公開動画だったか?」を取得します
        /// </summary>
        [DispId(31)]
        bool ThreadPublic { get; }

        /// <summary>
        /// 「チャンネル動画だったか?」を取得します
        /// </summary>
        [DispId(32)]
        bool IsChannel { get; }

        /// <summary>
        /// 「ニコわり動画だったか?」を取得します
        /// </summary>
        [DispId(33)]
        bool IsNicowari { get; }

        /// <summary>
        /// 「ユーザーの動画だったか?」を取得します
        /// </summary>
        [DispId(34)]
        bool IsRelatedVideo { get; }

        /// <summary>
        /// 「埋め込み動画だったか?」を取得します
        /// </summary>
        [DispId(35)]
        bool Embeddable { get; }

        /// <summary>
        /// 動画の「watchURL」を取得します
        /// </summary>
        [DispId(36)]
        string WatchUrl { get; }

        /// <summary>
        /// 動画の「サムネイルURL」を取得します
        /// </summary>
        [DispId(37)]
        string ThumbnailUrl { get; }

        /// <summary>
        /// 動画の「動画ファイルURL」を取得します
        /// </summary>
        [DispId(38)]
        string FileUrl { get; }

        /// <summary>
        /// 動画の「権利者ページURL」を取得します
        /// </summary>
        [DispId(39)]
        string ReportUrl { get; }

        /// <summary>
        /// コメントサーバーのアドレスを取得します
        /// </summary>
        [DispId(40)]
        string MessageServer { get; }

        /// <summary>
        /// 「再生数」を取得します
        /// </summary>
        [DispId(41)]
        int ViewCount { get; }

        /// <summary>
        /// 「コメント数」を取得します
        /// </summary>
        [DispId(42)]
        int CommentCount { get; }

        /// <summary>
        /// 「マイリスト数」を取得します
        /// </summary>
        [DispId(43)]
        int MylistCount { get; }

        /// <summary>
        /// 「広告リスト.JSON」 を取得します
        /// </summary>
        [DispId(44)]
        NicoAdvertisement Advertisement { get; }

        /// <summary>
        /// 「スポンサー動画情報」 を取得します
        /// </summary>
        [DispId(45)]
        NicoSponsors Sponsors { get; }

        /// <summary>
        /// 「タグ.JSON」を取得します
        /// </summary>
        [DispId(46)]
        NicoTags Tags { get; }

        /// <summary>
        /// 「置換リスト」を取得します
        /// </summary>
        [DispId(47)]
        NicoReplaces Replace { get; }
    }
}
