using System;
using System.Runtime.InteropServices;

namespace MelveNia.Text
{
    /// <summary>ソート方法を定義します。</summary>
    [ComVisible(true)]
    public enum NaturalSortOrder
    {
        /// <summary>
        /// None is the first value, so it is the enum's default (0) when no order is set.
        /// </summary>
        None,
        /// <summary>
        /// Options is a flags enum: numeral kinds use the low bits (0x1F) and ignore settings start
        /// at 0x10000, so the two groups never overlap.
        /// </summary>
        Ascending,
        /// <summary>
        /// Default is 0xF001F, which leaves IgnoreKana unset, so hiragana and katakana compare as
        /// different by default.
        /// </summary>
        Descending
    }

    /// <summary>比較方法を定義します。</summary>
    [ComVisible(true)]
    [Flags]
    public enum NaturalComparerOptions
    {
        /// <summary>数値として認識するか</summary>
        Number = 0x0001,
        /// <summary>ローマ数字(Ⅰ、Ⅴ等)として認識するか</summary>
        RomanNumber = 0x0002,
        /// <summary>ローマ数字(Ⅰ、ⅰ等)として認識するか</summary>
        JpRomanNumber = 0x0004,
        /// <summary>丸数字(①②③等)として認識するか</summary>
        CircleNumber = 0x0008,
        /// <summary>漢数字として認識するか</summary>
        KanjiNumber = 0x0010,
        /// <summary>全て数値として認識するか</summary>
        NumberAll = Number | RomanNumber | JpRomanNumber | CircleNumber | KanjiNumber,
        /// <summary>空白を無視するか</summary>
        IgnoreSpace = 0x10000,
        /// <summary>数値として認識する文字列を無視するか</summary>
        IgnoreNumber = 0x20000,
        /// <summary>全角半角を無視するか</summary>
        IgnoreWide = 0x40000,
        /// <summary>大文字小文字を無視するか</summary>
        IgnoreCase = 0x80000,
        /// <summary>ひらがなカタカナを無視するか</summary>
        IgnoreKana = 0x100000,
        /// <summary>全てを無視するか</summary>
        IgnoreAll = IgnoreSpace | IgnoreNumber | IgnoreWide | IgnoreCase | IgnoreKana,
        /// <summary>既定の設定</summary>
        Default = NumberAll | IgnoreSpace | IgnoreNumber | IgnoreWide | IgnoreCase
    }
}
