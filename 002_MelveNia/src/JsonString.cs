using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

namespace MelveNia
{
    /// <summary>
    /// JSON 形式の文字列を解析する機能を提供します。
    /// </summary>
    [ComVisible(false)]
    public static class JsonString
    {
        /// <summary>
        /// JSON 形式の文字列を解析し、Dictionary&lt;string, object&gt;、List&lt;object&gt;、int (収まらない場合は long、小数は double)、bool、string または null を返します。
        /// 先頭の値の前にある代入式 (例: "var Video = ") は読み飛ばします。
        /// </summary>
        /// <param name="json">解析する文字列。</param>
        /// <returns>解析した値。</returns>
        /// <exception cref="FormatException">JSON として解析できません。</exception>
        public static object Parse(string json)
        {
            // Starting at the first '{' or '[' skips a leading assignment. Input holding only a
            // scalar is read from index 0. A null json throws NullReferenceException.
            int index = json.IndexOfAny(new char[] { '{', '[' });
            if (index < 0)
                index = 0;
            // Text after the first complete value is ignored, for example a trailing ';'.
            return ReadValue(json, ref index);
        }

        private static void SkipWhitespace(string s, ref int i)
        {
            while (i < s.Length && char.IsWhiteSpace(s[i]))
                i++;
        }

        private static object ReadValue(string s, ref int i)
        {
            SkipWhitespace(s, ref i);
            if (i >= s.Length)
                throw new FormatException();
            char c = s[i];
            if (c == '{')
            {
                var obj = new Dictionary<string, object>();
                i++;
                SkipWhitespace(s, ref i);
                if (i < s.Length && s[i] == '}')
                {
                    i++;
                    return obj;
                }
                while (true)
                {
                    SkipWhitespace(s, ref i);
                    // Keys go through ReadString, so they must be quoted with either ' or ". A
                    // trailing comma before '}' is therefore a FormatException.
                    string key = ReadString(s, ref i);
                    SkipWhitespace(s, ref i);
                    Expect(s, ref i, ':');
                    // A duplicate key overwrites the earlier value, so the last one wins.
                    obj[key] = ReadValue(s, ref i);
                    SkipWhitespace(s, ref i);
                    if (Expect(s, ref i, ',', '}') == '}')
                        return obj;
                }
            }
            if (c == '[')
            {
                var list = new List<object>();
                i++;
                SkipWhitespace(s, ref i);
                if (i < s.Length && s[i] == ']')
                {
                    i++;
                    return list;
                }
                while (true)
                {
                    // After a trailing comma, ']' is read as an empty number, and double.Parse
                    // throws FormatException.
                    list.Add(ReadValue(s, ref i));
                    SkipWhitespace(s, ref i);
                    if (Expect(s, ref i, ',', ']') == ']')
                        return list;
                }
            }
            if (c == '"' || c == '\'')
                return ReadString(s, ref i);
            // Only the prefix is compared, so "trueX" yields true and leaves "X" for the next
            // Expect to reject.
            if (string.CompareOrdinal(s, i, "true", 0, 4) == 0)
            {
                i += 4;
                return true;
            }
            if (string.CompareOrdinal(s, i, "false", 0, 5) == 0)
            {
                i += 5;
                return false;
            }
            if (string.CompareOrdinal(s, i, "null", 0, 4) == 0)
            {
                i += 4;
                return null;
            }
            int start = i;
            // Characters are collected loosely and validated by the parsers below. "12" gives an
            // int, "3000000000" a long, and "1.5" or "1e3" a double. An empty run throws
            // FormatException.
            while (i < s.Length && "+-0123456789.eE".IndexOf(s[i]) >= 0)
                i++;
            string number = s.Substring(start, i - start);
            int intValue;
            long longValue;
            if (int.TryParse(number, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out intValue))
                return intValue;
            if (long.TryParse(number, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out longValue))
                return longValue;
            return double.Parse(number, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private static char Expect(string s, ref int i, params char[] chars)
        {
            if (i >= s.Length || Array.IndexOf(chars, s[i]) < 0)
                throw new FormatException();
            // Consumes the matched character, so the caller is placed just past it.
            return s[i++];
        }

        private static string ReadString(string s, ref int i)
        {
            // The closing quote must match the opening one. The other quote character inside is
            // kept literally.
            char quote = Expect(s, ref i, '"', '\'');
            var builder = new StringBuilder();
            // If no closing quote is found, the loop reaches the end and the final Expect throws
            // FormatException.
            while (i < s.Length && s[i] != quote)
            {
                char c = s[i++];
                if (c == '\\' && i < s.Length)
                {
                    c = s[i++];
                    // Unlisted escapes such as \" \\ \/ keep the escaped character itself.
                    switch (c)
                    {
                        case 'b': c = '\b'; break;
                        case 'f': c = '\f'; break;
                        case 'n': c = '\n'; break;
                        case 'r': c = '\r'; break;
                        case 't': c = '\t'; break;
                        case 'u':
                            c = (char)int.Parse(s.Substring(i, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                            i += 4;
                            break;
                    }
                }
                builder.Append(c);
            }
            Expect(s, ref i, quote);
            return builder.ToString();
        }
    }
}
