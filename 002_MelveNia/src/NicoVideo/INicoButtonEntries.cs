using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// <see cref="NicoRange.Buttons" />内のボタン情報へのアクセスを行うインターフェイス
    /// </summary>
    [Guid("77E5D9EF-7EC1-4d11-9309-1AB229789A9A")]
    public interface INicoButtonEntries
    {
        /// <summary>
        /// 指定の一意なボタン No に対応するボタン情報を取得します。
        /// </summary>
        /// <param name="no">ボタン No</param>
        /// <returns><see cref="NicoButtonEntry"/></returns>
        /// <exception cref="ArgumentException">一致するボタン情報なし</exception>
        [DispId(0)]
        NicoButtonEntry this[int no] { get; }
        /// <summary>
        /// このオブジェクト内に含まれるボタン情報のうち、最も小さいボタン No を取得します。
        /// </summary>
        [DispId(1)]
        int MinNo { get; }
        /// <summary>
        /// このオブジェクト内に含まれるボタン情報のうち、最も大きいボタン No を取得します。
        /// </summary>
        [DispId(2)]
        int MaxNo { get; }
        /// <summary>
        /// 先頭のボタン情報を取得します。
        /// </summary>
        [DispId(3)]
        NicoButtonEntry FirstComment { get; }
        /// <summary>
        /// 最後のボタン情報を取得します。
        /// </summary>
        [DispId(4)]
        NicoButtonEntry LastComment { get; }

        /// <summary>
        /// ボタン情報を追加します。
        /// </summary>
        /// <param name="no">ボタンNo (一意でなければなりません)</param>
        /// <param name="value">ボタン情報を格納した <see cref="NicoButtonEntry" /></param>
        /// <returns>このオブジェクトに含まれるボタン情報数</returns>
        /// <exception cref="ArgumentException">重複したボタン No</exception>
        [DispId(5)]
        [Description("ボタン情報を追加します。")]
        int Add(int no, NicoButtonEntry value);

        /// <summary>
        /// 指定のインデックスに対応するボタン情報を取得します。
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <returns><see cref="NicoButtonEntry" /></returns>
        [DispId(6)]
        [Description("指定のインデックスに対応するボタン情報を取得します。")]
        NicoButtonEntry GetValueOfIndex(int index);

        /// <summary>
        /// ボタン情報を削除します。
        /// </summary>
        /// <param name="no">ボタン No</param>
        /// <returns>成功時 true, 失敗時 false</returns>
        [DispId(7)]
        [Description("ボタン情報を削除します。")]
        bool Remove(int no);

        /// <summary>
        /// オブジェクトを反復処理する列挙体を取得します。
        /// </summary>
        /// <returns>コレクションを反復処理する列挙体</returns>
        [DispId(-4)]
        [Description("オブジェクトを反復処理する列挙体を取得します。")]
        IEnumerator GetEnumerator();
    }

    /// <summary>
    /// <see cref="NicoButtonEntries" /> 内にあるボタン情報へのアクセスを行うインターフェイス
    /// </summary>
    [Guid("BF454BD8-E9D9-42ab-9BE4-24594CF4AE2F")]
    public interface INicoButtonEntry
    {
        /// <summary>ボタン No</summary>
        [DispId(1)]
        int No { get; }

        /// <summary>ボタン ID</summary>
        [DispId(2)]
        string ThreadId { get; }

        /// <summary>ボタンコメントの個数</summary>
        [DispId(3)]
        int Count { get; }

        /// <summary>
        /// オブジェクトの内容を XML の文字列に変換します。
        /// </summary>
        /// <returns>
        /// オブジェクトの内容を格納した文字列
        /// </returns>
        [DispId(4)]
        [Description("オブジェクトの内容を XML の文字列に変換します。")]
        string GetXmlString();
    }
}
