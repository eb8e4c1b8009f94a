/*
 * Compares strings in natural order. Each string is split into chunks, and every numeric run
 * becomes a decimal digit string with no leading zeros, whether it was written with digits, Roman
 * numeral letters, circled numbers or kanji. The chunks of both strings are then compared pair by
 * pair. Two numbers compare by value, a number sorts before text, and two text chunks use the
 * current culture with the chosen ignore options. A difference only in how equal numbers are
 * written settles the order just when nothing else differs. SortOrder is applied last.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

namespace MelveNia.Text
{
    /// <summary>ソート方法を定義します。</summary>
    [ComVisible(true)]
    public enum NaturalSortOrder
    {
        /// <summary>
        /// With None, Compare returns 0 for every pair, nulls included.
        /// </summary>
        None,
        Ascending,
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

    /// <summary>
    /// 文字列を自然順で比較します。数値として認識した部分はその値で、それ以外は現在のカルチャで比較します。
    /// RomanNumber は大文字 (Ⅰ、Ⅴ等 U+2160-216F)、JpRomanNumber は小文字 (ⅰ、ⅴ等 U+2170-217F) のローマ数字です。
    /// IgnoreNumber は数値の表記 (数字の種類や先頭の 0) の違いを無視し、値だけで比べます。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(INaturalComparer))]
    public class NaturalComparer : INaturalComparer, IComparer, IComparer<string>
    {
        /// <summary>
        /// Each character's index equals its digit value, so IndexOf gives the value directly; 〇 is
        /// 0.
        /// </summary>
        private const string KanjiDigits = "〇一二三四五六七八九";
        /// <summary>
        /// Indexes line up with KanjiUnitValues: 十 is 10, 百 is 100 and 千 is 1000.
        /// </summary>
        private const string KanjiUnits = "十百千";
        /// <summary>
        /// Indexes line up with KanjiLargeUnitValues: 万 is 10^4, 億 is 10^8 and 兆 is 10^12.
        /// </summary>
        private const string KanjiLargeUnits = "万億兆";
        private static readonly decimal[] KanjiUnitValues = { 10, 100, 1000 };
        private static readonly decimal[] KanjiLargeUnitValues = { 10000, 100000000, 1000000000000 };
        /// <summary>Ⅰ～Ⅻ、Ⅼ、Ⅽ、Ⅾ、Ⅿ の値 (小文字も同じ並び)。</summary>
        private static readonly int[] RomanValues = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 50, 100, 500, 1000 };

        private NaturalSortOrder _sortOrder;
        private NaturalComparerOptions _options;
        /// <summary>
        /// Characters dropped wherever they occur between chunks. The array is kept by reference,
        /// so later changes to it by the caller affect comparisons. It must not be null, because
        /// Split passes it to Array.IndexOf.
        /// </summary>
        private char[] _ignoreCharacter;

        /// <summary>昇順、既定のオプションで初期化します。</summary>
        public NaturalComparer()
            : this(NaturalSortOrder.Ascending, NaturalComparerOptions.Default)
        {
        }

        /// <summary>ソート方法とオプションを指定して初期化します。</summary>
        public NaturalComparer(NaturalSortOrder sortOrder, NaturalComparerOptions options)
            : this(sortOrder, options, new char[0])
        {
        }

        /// <summary>ソート方法とオプション、比較で無視する文字を指定して初期化します。</summary>
        public NaturalComparer(NaturalSortOrder sortOrder, NaturalComparerOptions options, char[] ignoreCharacter)
        {
            _sortOrder = sortOrder;
            _options = options;
            _ignoreCharacter = ignoreCharacter;
        }

        /// <summary>ソート方法を取得、設定します。None では全て等しいとします。</summary>
        public NaturalSortOrder SortOrder
        {
            get { return _sortOrder; }
            set { _sortOrder = value; }
        }

        /// <summary>オプションを取得、設定します。</summary>
        public NaturalComparerOptions Options
        {
            get { return _options; }
            set { _options = value; }
        }

        /// <summary>文字列の大小関係を比較します。null は最小です。</summary>
        public int Compare(string s1, string s2)
        {
            // None short-circuits before any null handling or splitting.
            if (_sortOrder == NaturalSortOrder.None)
                return 0;
            int result = CompareAscending(s1, s2);
            return _sortOrder == NaturalSortOrder.Descending ? -result : result;
        }

        /// <summary>
        /// The casts throw InvalidCastException for non-string arguments; null arguments pass
        /// through to the null rule.
        /// </summary>
        int IComparer.Compare(object x, object y)
        {
            return Compare((string)x, (string)y);
        }

        /// <summary>
        /// True if any bit of option is set, so a composite such as NumberAll tests for any of its
        /// members.
        /// </summary>
        private bool Has(NaturalComparerOptions option)
        {
            return (_options & option) != 0;
        }

        private int CompareAscending(string s1, string s2)
        {
            // Null sorts before any string and equals null: (null, "a") gives 0 - 1 = -1, and
            // (null, null) gives 0.
            if (s1 == null || s2 == null)
                return (s1 == null ? 0 : 1) - (s2 == null ? 0 : 1);

            // Only the case, width and kana flags map to CompareOptions, and these apply only to
            // text chunks; IgnoreSpace acts in Split and IgnoreNumber acts on the tie.
            CompareOptions textOptions = CompareOptions.None;
            if (Has(NaturalComparerOptions.IgnoreCase))
                textOptions |= CompareOptions.IgnoreCase;
            if (Has(NaturalComparerOptions.IgnoreWide))
                textOptions |= CompareOptions.IgnoreWidth;
            if (Has(NaturalComparerOptions.IgnoreKana))
                textOptions |= CompareOptions.IgnoreKanaType;

            List<Chunk> a = Split(s1), b = Split(s2);
            // 値の等しい数値の表記の違い。他に違いがない場合だけ使います。
            int tie = 0;
            for (int i = 0; i < a.Count && i < b.Count; i++)
            {
                Chunk x = a[i], y = b[i];
                int result;
                if (x.Value != null && y.Value != null)
                {
                    // Because Value has no leading zeros, a longer digit string is the larger
                    // number, and equal lengths compare correctly by ordinal. For example, "12"
                    // against "9" compares lengths 2 and 1 and sorts 12 after 9.
                    result = x.Value.Length != y.Value.Length ? x.Value.Length.CompareTo(y.Value.Length) : string.CompareOrdinal(x.Value, y.Value);
                    // Only the first notation difference is kept. The kind is compared by its flag
                    // value (Number < RomanNumber < JpRomanNumber < CircleNumber < KanjiNumber),
                    // then by the raw text. For example, "a07" against "a7" has equal values 7,
                    // and the tie from CompareOrdinal("07", "7") is negative because '0' < '7'.
                    if (result == 0 && tie == 0 && !Has(NaturalComparerOptions.IgnoreNumber))
                        tie = x.Kind != y.Kind ? x.Kind.CompareTo(y.Kind) : string.CompareOrdinal(x.Text, y.Text);
                }
                else if (x.Value != null || y.Value != null)
                {
                    // 数値は文字より前に並べます。
                    result = x.Value != null ? -1 : 1;
                }
                else
                {
                    // The order follows CultureInfo.CurrentCulture, so it can differ between
                    // threads or cultures.
                    result = CultureInfo.CurrentCulture.CompareInfo.Compare(x.Text, y.Text, textOptions);
                }
                if (result != 0)
                    return result;
            }
            // When every shared chunk is equal, the string with fewer chunks comes first ("a1"
            // before "a1b"); only equal counts fall back to tie.
            return a.Count != b.Count ? a.Count.CompareTo(b.Count) : tie;
        }

        /// <summary>文字列を、数値の部分とそれ以外の部分に分けます。無視する文字は除きます。</summary>
        private List<Chunk> Split(string s)
        {
            // text collects the non-numeric characters until a number starts. Skipped characters
            // do not end the run, so with IgnoreSpace "a b" becomes one text chunk "ab".
            List<Chunk> chunks = new List<Chunk>();
            StringBuilder text = new StringBuilder();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                // Skipping happens only between numbers, not inside ReadNumber. With IgnoreSpace,
                // "1 2" therefore yields two number chunks, 1 and 2, not 12.
                if (Array.IndexOf(_ignoreCharacter, c) >= 0 || (Has(NaturalComparerOptions.IgnoreSpace) && char.IsWhiteSpace(c)))
                {
                    i++;
                    continue;
                }
                int start = i;
                NaturalComparerOptions kind;
                // On a match, ReadNumber moves i past the number; on null it leaves i unchanged,
                // so the branch below must advance it.
                string value = ReadNumber(s, ref i, out kind);
                if (value == null)
                {
                    text.Append(c);
                    i++;
                    continue;
                }
                if (text.Length > 0)
                    chunks.Add(new Chunk(text.ToString(), null, 0));
                text.Length = 0;
                // Text keeps the raw notation, for example "007" or "Ⅻ", which the tie step
                // compares when values are equal.
                chunks.Add(new Chunk(s.Substring(start, i - start), value, kind));
            }
            if (text.Length > 0)
                chunks.Add(new Chunk(text.ToString(), null, 0));
            return chunks;
        }

        /// <summary>
        /// s[i] から始まる数値を読み、その値を先頭に 0 のない 10 進の数字列で返します。数値でなければ null です。
        /// </summary>
        private string ReadNumber(string s, ref int i, out NaturalComparerOptions kind)
        {
            char c = s[i];
            kind = 0;
            // The checks run in this order, and the first enabled recognizer that matches the
            // current character wins.
            if (Has(NaturalComparerOptions.Number) && char.IsDigit(c))
            {
                kind = NaturalComparerOptions.Number;
                StringBuilder digits = new StringBuilder();
                // char.IsDigit accepts any Unicode decimal digit, and GetNumericValue maps it to
                // 0-9, so full-width "１２" gives the same value "12" as "12".
                for (; i < s.Length && char.IsDigit(s[i]); i++)
                {
                    // Leading zeros are skipped. A run of zeros only, such as "000", leaves digits
                    // empty and returns "0".
                    if (digits.Length > 0 || char.GetNumericValue(s[i]) != 0)
                        digits.Append((char)('0' + (int)char.GetNumericValue(s[i])));
                }
                return digits.Length > 0 ? digits.ToString() : "0";
            }
            if (Has(NaturalComparerOptions.RomanNumber) && c >= '\u2160' && c <= '\u216F')
            {
                kind = NaturalComparerOptions.RomanNumber;
                return ReadRoman(s, ref i, '\u2160');
            }
            if (Has(NaturalComparerOptions.JpRomanNumber) && c >= '\u2170' && c <= '\u217F')
            {
                kind = NaturalComparerOptions.JpRomanNumber;
                return ReadRoman(s, ref i, '\u2170');
            }
            if (Has(NaturalComparerOptions.CircleNumber) && CircleValue(c) >= 0)
            {
                kind = NaturalComparerOptions.CircleNumber;
                i++;
                return CircleValue(c).ToString(CultureInfo.InvariantCulture);
            }
            // Only a digit or 十百千 can start a kanji number, so a lone 万 stays in the text.
            if (Has(NaturalComparerOptions.KanjiNumber) && (KanjiDigits.IndexOf(c) >= 0 || KanjiUnits.IndexOf(c) >= 0))
            {
                kind = NaturalComparerOptions.KanjiNumber;
                return ReadKanji(s, ref i).ToString(CultureInfo.InvariantCulture);
            }
            return null;
        }

        /// <summary>続くローマ数字を読みます。小さい値が大きい値の前にあれば引きます (ⅠⅩ = 9)。</summary>
        private static string ReadRoman(string s, ref int i, char first)
        {
            List<int> values = new List<int>();
            // Reads up to the 16 characters of the block that starts at first; the index into
            // RomanValues is the offset from first.
            for (; i < s.Length && s[i] >= first && s[i] <= first + 15; i++)
                values.Add(RomanValues[s[i] - first]);
            int total = 0;
            for (int j = 0; j < values.Count; j++)
                total += (j + 1 < values.Count && values[j] < values[j + 1]) ? -values[j] : values[j];
            return total.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>丸数字 (⓪、①～⑳、㉑～㉟、㊱～㊿) の値を返します。丸数字でなければ -1 です。</summary>
        private static int CircleValue(char c)
        {
            // ReadNumber calls this twice, once to test the character and once for its value.
            if (c >= '\u2460' && c <= '\u2473')
                return c - '\u2460' + 1;
            if (c >= '\u3251' && c <= '\u325F')
                return c - '\u3251' + 21;
            if (c >= '\u32B1' && c <= '\u32BF')
                return c - '\u32B1' + 36;
            return c == '\u24EA' ? 0 : -1;
        }

        /// <summary>続く漢数字を読みます。位取り (二千十五) と並べ書き (二〇一五) のどちらも読みます。</summary>
        private static decimal ReadKanji(string s, ref int i)
        {
            // current is -1 while no digit is pending, so 十 alone counts as 1 × 10, but 〇十 counts
            // as 0 × 10.
            decimal total = 0, section = 0, current = -1;
            for (; i < s.Length; i++)
            {
                int digit = KanjiDigits.IndexOf(s[i]);
                int unit = KanjiUnits.IndexOf(s[i]);
                int large = KanjiLargeUnits.IndexOf(s[i]);
                if (digit >= 0)
                {
                    // Consecutive digits build a positional number: 二〇一五 gives 2, 20, 201 and then
                    // 2015.
                    current = Math.Max(current, 0) * 10 + digit;
                }
                else if (unit >= 0)
                {
                    // For 二千十五: 二 sets current to 2, 千 adds 2000, 十 adds 1 × 10, 五 leaves current
                    // at 5, and the return gives 2010 + 5 = 2015.
                    section += (current < 0 ? 1 : current) * KanjiUnitValues[unit];
                    current = -1;
                }
                else if (large >= 0)
                {
                    // The whole group before the large unit is multiplied by it, and an empty
                    // group counts as 1. For 三万二千: 万 adds 3 × 10000, 千 adds 2000, and the result
                    // is 32000.
                    decimal part = section + Math.Max(current, 0);
                    total += (part == 0 ? 1 : part) * KanjiLargeUnitValues[large];
                    section = 0;
                    current = -1;
                }
                else
                {
                    // Stops at the first character that is not part of a kanji number and leaves i
                    // there for Split to continue.
                    break;
                }
            }
            return total + section + Math.Max(current, 0);
        }

        /// <summary>比較の単位。Value は数値の値で、文字の部分では null です。</summary>
        private struct Chunk
        {
            public readonly string Text;
            public readonly string Value;
            /// <summary>
            /// The recognizer flag that produced the chunk, or 0 for a text chunk.
            /// </summary>
            public readonly NaturalComparerOptions Kind;

            public Chunk(string text, string value, NaturalComparerOptions kind)
            {
                Text = text;
                Value = value;
                Kind = kind;
            }
        }
    }
}
