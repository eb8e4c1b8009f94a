using System;
using System.Runtime.InteropServices;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// <see cref="NicoRelation"/> へのアクセスを行うインターフェイス
    /// </summary>
    [Guid("0A256016-7DBE-4267-8A3B-F72C65D45F78")]
    public interface INicoRelation
    {
        /// <summary>
        /// 動画 ID
        /// 直リンク動画は「.nico」も合わせて取得
        /// </summary>
        [DispId(1)]
        string VideoId { get; }
        /// <summary>
        /// 関連動画の URL 
        /// </summary>
        [DispId(2)]
        string Url { get; }
        /// <summary>
        /// サムネイルURL 
        /// </summary>
        [DispId(3)]
        string Thumbnail { get; }
        /// <summary>
        /// 動画タイトル
        /// </summary>
        [DispId(4)]
        string Title { get; }
        /// <summary>
        /// 動画投稿日時
        /// </summary>
        [DispId(5)]
        DateTime FirstRetrieve { get; }
        /// <summary>
        /// 動画の長さ
        /// </summary>
        [DispId(6)]
        TimeSpan Length { get; }
        /// <summary>
        /// 再生数
        /// </summary>
        [DispId(7)]
        int View { get; }
        /// <summary>
        /// コメント数
        /// </summary>
        [DispId(8)]
        int Comment { get; }
        /// <summary>
        /// マイリスト数
        /// </summary>
        [DispId(9)]
        int Mylist { get; }
    }
}
