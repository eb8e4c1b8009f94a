using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// <see cref="NicoRange.Comments" />内のコメント情報へのアクセスを行うインターフェイス
    /// </summary>
    [Guid("C1FC7E7B-B295-4ee5-89C0-C6630EED94ED")]
    public interface INicoCommentEntries
    {
        /// <summary>
        /// 指定の一意なコメント No に対応するコメント情報を取得します。
        /// </summary>
        /// <param name="no">コメント No</param>
        /// <returns><see cref="NicoCommentEntry"/></returns>
        /// <exception cref="ArgumentException">一致するコメント情報なし</exception>
        [DispId(0)]
        NicoCommentEntry this[int no] { get; }

        /// <summary>
        /// このオブジェクト内に含まれるコメント情報のうち、最も小さいコメント No を取得します。
        /// </summary>
        [DispId(1)]
        int MinNo { get; }

        /// <summary>
        /// このオブジェクト内に含まれるコメント情報のうち、最も大きいコメント No を取得します。
        /// </summary>
        [DispId(2)]
        int MaxNo { get; }

        /// <summary>
        /// 先頭のコメント情報を取得します。
        /// </summary>
        [DispId(3)]
        NicoCommentEntry FirstComment { get; }

        /// <summary>
        /// 最後のコメント情報を取得します。
        /// </summary>
        [DispId(4)]
        NicoCommentEntry LastComment { get; }

        /// <summary>
        /// コメント情報を追加します。
        /// </summary>
        /// <param name="no">コメントNo (一意でなければなりません)</param>
        /// <param name="value">コメント情報を格納した <see cref="NicoCommentEntry" /></param>
        /// <returns>このオブジェクトに含まれるコメント情報数</returns>
        /// <exception cref="ArgumentException">重複したコメント No</exception>
        [DispId(5)]
        [Description("コメント情報を追加します。")]
        int Add(int no, NicoCommentEntry value);

        /// <summary>
        /// 指定のインデックスに対応するコメント情報を取得します。
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <returns><see cref="NicoCommentEntry" /></returns>
        [DispId(6)]
        [Description("指定のインデックスに対応するコメント情報を取得します。")]
        NicoCommentEntry GetValueOfIndex(int index);

        /// <summary>
        /// コメント情報を削除します。
        /// </summary>
        /// <param name="no">コメント No</param>
        /// <returns>成功時 true, 失敗時 false</returns>
        [DispId(7)]
        [Description("コメント情報を削除します。")]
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
    /// <see cref="NicoCommentEntries" /> 内にあるコメント情報へのアクセスを行うインターフェイス
    /// </summary>
    [Guid("A9C05DA1-8312-4577-815B-31DC0A1378D3")]
    public interface INicoCommentEntry
    {
        /// <summary>コメント No</summary>
        [DispId(1)]
        int No { get; }

        /// <summary>ボタン ID</summary>
        [DispId(2)]
        string ThreadId { get; }

        /// <summary>ボタンコメントかどうか</summary>
        [DispId(3)]
        bool IsFork { get; }

        /// <summary>ユーザー ID</summary>
        [DispId(4)]
        string UserId { get; }

        /// <summary>プレミアム会員かどうか</summary>
        [DispId(5)]
        bool IsPremium { get; }

        /// <summary>匿名コメントかどうか</summary>
        [DispId(6)]
        bool Anonymous { get; }

        /// <summary>ユーザーまたは管理者によって削除が行われているかどうか</summary>
        [DispId(7)]
        int Deleted { get; }

        /// <summary>コメント表示位置</summary>
        [DispId(8)]
        int Position { get; }

        /// <summary>コマンド</summary>
        [DispId(9)]
        string Command { get; }

        /// <summary>コメント内容</summary>
        [DispId(10)]
        string Comment { get; }

        /// <summary>投稿日時</summary>
        [DispId(11)]
        DateTime Date { get; }

        /// <summary>
        /// オブジェクトの内容を XML の文字列に変換します。
        /// </summary>
        /// <returns>
        /// オブジェクトの内容を格納した文字列
        /// </returns>
        [DispId(12)]
        [Description("オブジェクトの内容をXMLの文字列に変換します。")]
        string GetXmlString();
    }
}
