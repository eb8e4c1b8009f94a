using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// <see cref="NicoVideoInfo.Mylists" /> 内のマイリストを参照するためのインターフェイス
    /// </summary>
    [Guid("BE06D613-8B7B-4d16-B771-2480960AFEF4")]
    public interface INicoMylists
    {
        /// <summary>指定のインデックスに対応するマイリスト情報を取得します。</summary>
        /// <param name="index">インデックス</param>
        /// <returns><see cref="NicoMylist" /></returns>
        [DispId(0)]
        NicoMylist this[int index] { get; }

        /// <summary>マイリストの個数を取得します。</summary>
        [DispId(1)]
        int Count { get; }

        /// <summary>指定のマイリスト ID がマイリスト情報に含まれているかどうかを取得します。</summary>
        /// <param name="mylistId">マイリスト ID</param>
        /// <returns>成功時 true, 失敗時 false</returns>
        [DispId(2)]
        [Description("指定のマイリスト ID がマイリスト情報に含まれているかどうかを取得します。")]
        bool ContainsKey(string mylistId);

        /// <summary>
        /// マイリスト ID に対応するマイリスト情報を取得します。
        /// 要素が見つからない場合は null が返されます。
        /// </summary>
        /// <param name="mylistId">マイリスト ID</param>
        /// <returns>成功時 <see cref="NicoMylist" />, 失敗時 null</returns>
        [DispId(3)]
        [Description("マイリスト ID に対応するマイリスト情報を取得します。")]
        NicoMylist FindValue(string mylistId);

        /// <summary>オブジェクトを反復処理する列挙体を取得します。</summary>
        /// <returns>コレクションを反復処理する列挙体</returns>
        [DispId(-4)]
        [Description("オブジェクトを反復処理する列挙体を取得します。")]
        IEnumerator GetEnumerator();
    }
}
