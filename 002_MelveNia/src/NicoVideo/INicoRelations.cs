using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// <see cref="NicoVideoInfo.Relations" /> 内のオススメ動画情報を参照するためのインターフェイス
    /// </summary>
    [Guid("663A392F-D3BB-4089-B6ED-C5074961E1B1")]
    public interface INicoRelations
    {
        /// <summary>指定のインデックスに対応するオススメ動画情報を取得します。</summary>
        /// <param name="index">インデックス</param>
        /// <returns><see cref="NicoRelation" /></returns>
        [DispId(0)]
        NicoRelation this[int index] { get; }

        /// <summary>オススメ動画情報の個数を取得します。</summary>
        [DispId(1)]
        int Count { get; }

        /// <summary>指定の動画 ID がオススメ動画情報に含まれているかどうかを取得します。</summary>
        /// <param name="videoId">動画 ID</param>
        /// <returns>成功時 true, 失敗時 false</returns>
        [DispId(2)]
        [Description("指定の動画 ID がオススメ動画情報に含まれているかどうかを取得します。")]
        bool ContainsKey(string videoId);

        /// <summary>
        /// 動画 ID に対応するオススメ動画情報を取得します。
        /// 要素が見つからない場合は null が返されます。
        /// </summary>
        /// <param name="videoId">動画 ID</param>
        /// <returns>成功時 <see cref="NicoRelation" />, 失敗時 null</returns>
        [DispId(3)]
        [Description("動画 ID に対応するオススメ動画情報を取得します。")]
        NicoRelation FindValue(string videoId);

        /// <summary>オブジェクトを反復処理する列挙体を取得します。</summary>
        /// <returns>コレクションを反復処理する列挙体</returns>
        [DispId(-4)]
        [Description("オブジェクトを反復処理する列挙体を取得します。")]
        IEnumerator GetEnumerator();
    }
}
