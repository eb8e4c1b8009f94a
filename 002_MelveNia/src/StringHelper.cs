using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Diagnostics;

namespace MelveNia
{
    /// <summary>
    /// 文字列を操作するメソッドを定義します。
    /// </summary>
    [ComVisible(false)]
    public static class StringHelper
    {
        /// <summary>
        /// Captures plain text before the first encoded word, then its charset, B or Q in either
        /// case, and the payload; the trailing text is parsed again by the caller's loop.
        /// </summary>
        private const string RFC2183Pattern = @"^(?<preascii>.*?)(?:=\?(?<charset>[^?\s]+)\?(?<encoding>[BbQq])\?(?<encodedtext>[^?\s]+)\?=)(?<postascii>.*?)$";
        /// <summary>
        /// The optional charset'locale' prefix is captured first. The value is then either a
        /// double-quoted run (group d matches the quote and \k&lt;d&gt; the last closing quote,
        /// because .* is greedy), a non-space run ending just before a semicolon, or any non-space
        /// run. Whatever follows goes into postascii, which RFC2231Decode ignores.
        /// </summary>
        private const string RFC2231Pattern = @"^\s*((?<charset>\S+)'(?<locale>\w*)')?(?<encodedtext>(?<d>\"")(.*\k<d>)|\S+(?=;)|\S+)(?<postascii>.*?)$";

        /// <summary>
        /// 指定した文字列の始端から終端へ前方順に走査し、これらの文字列の対応する要素が等しいかどうか調べ、
        /// 初めて等しくない文字を見つけると、そのときの文字までのインデックスを返します。
        /// </summary>
        /// <param name="strA">比較対象の文字列を設定します。</param>
        /// <param name="strB">比較対象の文字列を設定します。</param>
        /// <returns>比較した結果を返します。</returns>
        public static int EquivalentLastIndexOf(string strA, string strB)
        {
            // Passing the shorter length keeps the loop inside both strings, so only the common
            // part is compared. Example: "abcd" and "abXd" match at 0 and 1 and stop at 2, giving
            // 1.
            return EquivalentLastIndexOf(strA, strB, 0, Math.Min(strA.Length, strB.Length), false);
        }

        /// <summary>
        /// 指定した文字列strAの始端から文字位置をstartから前方順に走査し、これらの対応する文字列strAとstrBの文字
        /// が等しいかどうか調べ、
        /// 初めて等しくない文字を見つけると、そのときの対応する文字列strAの文字までのインデックスを返します。
        /// </summary>
        /// <param name="strA">比較対象の文字列を設定します。</param>
        /// <param name="strB">比較対象の文字列を設定します。</param>
        /// <param name="start">比較の始まりの文字位置を設定します。</param>
        /// <returns>比較した結果を返します。</returns>
        public static int EquivalentLastIndexOf(string strA, string strB, int start)
        {
            // When start is at or past the shorter length, the computed length is zero or
            // negative, the loop never runs, and the result is -1.
            return EquivalentLastIndexOf(strA, strB, start, Math.Min(strA.Length, strB.Length) - start, false);
        }

        /// <summary>
        /// 指定した文字列strAの始端から、対応する文字列strBの文字位置をstartから前方順にlengthの長さ分だけ走査し、
        /// これらの対応する文字列strAとstrBの文字が等しいかどうか調べ、初めて等しくない文字を見つけると、
        /// そのときの対応する文字列strAの文字までのインデックスを返します。
        /// </summary>
        /// <param name="strA">比較対象の文字列を設定します。</param>
        /// <param name="strB">比較対象の文字列を設定します。</param>
        /// <param name="start">比較の始まりの文字位置を設定します。</param>
        /// <param name="length">比較の終わりの文字位置を設定します。</param>
        /// <returns>比較した結果を返します。</returns>
        public static int EquivalentLastIndexOf(string strA, string strB, int start, int length)
        {
            // Compares case-sensitively under the current culture.
            return EquivalentLastIndexOf(strA, strB, start, length, false);
        }

        /// <summary>
        /// 指定した文字列strAの始端から、対応する文字列strBの文字位置をstartから前方順にlengthの長さ分だけ走査し、
        /// これらの対応する文字列strAとstrBの文字が等しいかどうか調べ、初めて等しくない文字を見つけると、
        /// そのときの対応する文字列strAの文字までのインデックスを返します。
        /// </summary>
        /// <param name="strA">比較対象の文字列を設定します。</param>
        /// <param name="strB">比較対象の文字列を設定します。</param>
        /// <param name="start">比較の始まりの文字位置を設定します。</param>
        /// <param name="length">比較の終わりの文字位置を設定します。</param>
        /// <param name="ignoreCase">大文字小文字の区別をするか否かを設定します。true:区別しない false:区別する</param>
        /// <returns>比較した結果を返します。</returns>
        public static int EquivalentLastIndexOf(string strA, string strB, int start, int length, bool ignoreCase)
        {
            // -1 is returned when the first compared character already differs or when length is
            // zero or negative.
            var result = -1;
            // 大文字小文字の区別をするか否か
            var ripley = ignoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture;

            // The loop does no bounds check of its own: start + length must not exceed either
            // string's length, or indexing throws IndexOutOfRangeException.
            for (int i = start; i - start < length; i++)
            {
                var str = strA[i];
                // Each pair is compared as one-character strings with a culture-aware comparison,
                // so ignoreCase follows the current culture's case rules rather than ordinal ones.
                var isMatch = String.Equals(str.ToString(), strB[i].ToString(), ripley);
                if (!isMatch)
                    break;
                result = i;
            }

            return result;
        }

        /// <summary>
        /// 指定した文字列を、\u????のユニコードエンコードした文字列を返します。
        /// ユニコードの16進数表記の大文字、小文字への変更ができます。
        /// </summary>
        /// <param name="source">変換対象の文字列を設定します。</param>
        /// <param name="isUpper">true:大文字への変更 false:小文字への変更</param>
        /// <returns>エンコードした文字列を返します。</returns>
        public static string UnicodeEscape(string source, bool isUpper)
        {
            // 1文字(2バイト)ずつ「\u」をつけて16進数で連結する。
            var bytes = System.Text.Encoding.Unicode.GetBytes(source);
            string format = isUpper ? "{0:X2}{1:X2}" : "{0:x2}{1:x2}";

            StringBuilder result = new StringBuilder();
            for (int i = 0; i < bytes.Length; i += 2)
            {
                result.Append("\\u");
                result.Append(String.Format(format, bytes[i + 1], bytes[i]));
                
            }

            return result.ToString();
        }

        /// <summary>
        /// 指定した文字列を、\u????のユニコードエンコードを復号化した文字列を返します。
        /// goodbye.php?param=\u3053\u3093\u306B\u3061\u306f のように指定された文字列を
        /// goodbye.php?param=こんにちは のように変換するメソッドです。
        /// </summary>
        /// <param name="source">変換対象の文字列を設定します。</param>
        /// <returns>変換した文字列を返します。</returns>
        public static string UnicodeUnescape(string source)
        {
            //なぜCharsetがunicode固定なのか？
            //C#が内部化している文字コードがUnicode固定だから。
            //
            //アルゴリズム
            //1. 1文字ずつ走査する。
            //　1.1. マッチした文字列が２文字以上であれば、
            //　ユニコードのエスケープシーケンスと解釈する。
            // (Ex. \uXXXX)
            // 　1.2. 上記の文字列に対して、16進数の値からバイトを生成する。
            //　1.3. 上記の結果を文字化する。


            // \u????を検索する。
            // \uの後に16進数4文字が続く形式にマッチする。(Ex. \u5929\u6c17 )
            var r = new Regex("((\\\\u[0-9a-fA-F]{4})|.)", RegexOptions.Singleline);
            var result = new StringBuilder();

            for (var m = r.Match(source); m.Success; m = m.NextMatch())
            {
                if (1 < m.Groups[0].Value.Length)
                {
                    var newchar = m.Groups[0].Value.Replace(@"\u", "").ToCharArray();

                    // 解説:
                    // Little-endianでは下位バイトが先に並ぶため、
                    // 上位バイトと下位バイトを入れ替えてバイト配列にする。
                    int indexH =  Convert.ToByte(newchar[0].ToString(), 16) * 16 + Convert.ToByte(newchar[1].ToString(), 16);
                    int indexL = Convert.ToByte(newchar[2].ToString(), 16) * 16 + Convert.ToByte(newchar[3].ToString(), 16);

                    result.Append(Encoding.Unicode.GetString(new byte[] { Convert.ToByte(indexL), Convert.ToByte(indexH) }));
                }
                else
                {
                    result.Append(m.Groups[0].Value);
                }
            }


            return result.ToString();
        }

        /// <summary>
        /// 指定したバイト配列の16進表現へのエンコード文字列を返します。
        /// </summary>
        /// <param name="bytes">変換対象のバイト配列を設定します。</param>
        /// <param name="isUpper">true:大文字への変更 false:小文字への変更</param>
        /// <returns>エンコードした文字列を返します。</returns>
        public static string HexEscape(byte[] bytes, bool isUpper)
        {
            // Every byte becomes exactly two hex digits, so {0x0A, 0xFF} gives "0AFF" or "0aff",
            // and an empty array gives "".
            string format = isUpper ? "X2" : "x2";
            StringBuilder result = new StringBuilder();

            for (int i = 0; i < bytes.Length; i++)
            {
                result.Append(bytes[i].ToString(format));
            }
            return result.ToString();
        }

        /// <summary>
        /// 指定した文字列の\x??を、対応する文字に置き換えます。
        /// </summary>
        /// <param name="source">変換対象の文字列を設定します。</param>
        /// <returns>変換された文字列を返します。</returns>
        public static string HexUnescape(string source)
        {
            // 解説
            // \xから始まっている場合、16進数の値を取得する。
            // \x5C(Hex = 5C) → 16進数から10進数に変換する。(Symbol = 92)

            var r = new Regex(@"((\\x[0-9a-fA-F]{2})|.)", RegexOptions.Singleline);
            var result = new StringBuilder();
            for (var m = r.Match(source); m.Success; m = m.NextMatch())
            {
                // Only a full \xHH escape is longer than one character. An incomplete \x5 falls
                // through as single characters and is copied unchanged.
                if (1 < m.Length)
                {
                    // 2文字の16進数を10進数に変換した値と考える。
                    var str =  m.Groups[0].Value.Replace(@"\x", "");
                    // The byte value is cast straight to a char, so each escape becomes the code
                    // point U+0000 to U+00FF. For example, \x5C gives the backslash (92), and no
                    // multi-byte decoding is applied.
                    result.Append((char)Convert.ToByte(str, 16));
                }
                else
                {
                    result.Append(m.Groups[0].Value);
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// 指定した文字列を、\????に置き換えます。
        /// goodbye.php?param=\345\244\251\346\260\227 のように指定された文字列を
        /// goodbye.php?param=天気 のように変換するメソッドです。
        /// 8進数は0から7を示す数値体系のことをいいます。
        /// </summary>
        /// <param name="source">変換対象の文字列を設定します。</param>
        /// <returns>変換された文字列を返します。</returns>
        public static string OctalUnescape(string source)
        {
            // \から始まっている場合、値を取得する。
            // \345(八進数) → 10進数に変換する。(Symbol = 229)
            var r = new Regex(@"((\\[0-7]{3})|.)", RegexOptions.Singleline);
            var result = new StringBuilder();
            // Collects the bytes of consecutive octal escapes so that a multi-byte UTF-8 sequence
            // spread over several escapes is decoded as one unit rather than byte by byte.
            var bytes = new System.Collections.Generic.List<byte>();

            for (var m = r.Match(source); m.Success; m = m.NextMatch())
            {
                // Three octal digits can exceed a byte. \377 is 255, but \400 is 256, and
                // Convert.ToByte then throws OverflowException. \345 converts to 229.
                if (1 < m.Length)
                {
                    // \??? -> ??? \を消す処理
                    var str = m.Groups[0].Value.Replace(@"\", "");
                    // Consecutive \ooo escapes are collected and decoded together as UTF-8.
                    bytes.Add(Convert.ToByte(str, 8));
                }
                else
                {
                    // Any pending escape bytes are flushed before the literal character, so the
                    // text keeps its order; with nothing pending this appends an empty string.
                    result.Append(Encoding.UTF8.GetString(bytes.ToArray()));
                    bytes.Clear();
                    result.Append(m.Groups[0].Value);
                }
            }
            // Flushes escapes that end the string, since the loop only flushes when a literal
            // character follows.
            return result.Append(Encoding.UTF8.GetString(bytes.ToArray())).ToString();
        }


        /// <summary>
        /// Base64エンコードされた文字列をデコードします。
        /// </summary>
        /// <param name="encodedtext">Base64エンコードされた文字列を渡します。</param>
        /// <param name="encoding">文字列のエンコーディングを指定します。</param>
        /// <returns>デコードされた文字列</returns>
        public static string Base64Decode(string encodedtext, Encoding encoding)
        {
            // 4文字単位に満たない末尾の端数は除外する。
            char[] charBuffer = encodedtext.ToCharArray();
            // Characters beyond the last full group of four are dropped: 10 input characters
            // decode only the first 8. Characters outside the Base64 alphabet, including
            // whitespace, cause FormatException.
            byte[] buffer = Convert.FromBase64CharArray(charBuffer, 0, charBuffer.Length - (charBuffer.Length % 4));

            return encoding.GetString(buffer);
        }
        /// <summary>
        /// Quoted-Printableの代入指定された文字列をバイト配列に格納し、指定されたCharsetの文字列でデコードします。
        /// </summary>
        /// <param name="encodedtext">デコードしたい文字列を渡します。</param>
        /// <param name="encoding">文字列のエンコーディングを指定します。</param>
        /// <returns>デコードされた文字列</returns>
        public static string QuotedDecode(string encodedtext, Encoding encoding)
        {
            // 16進数を文字に変換する。
            //Base64のようにバイトに変換してからデコード処理が必要。
            //Quoted-Printableだと、例として"=E3=81". といった形で、=XXが2桁16進数になっている。
            byte[] buffer = new byte[encodedtext.Length];
            // i counts bytes written while j walks the input. Each input position yields exactly
            // one byte, so a buffer as long as the text is always large enough.
            int i = 0;
            for (int j = 0; j < encodedtext.Length; ++i, ++j)
            {
                switch (encodedtext.Substring(j, 1))
                {
                    case "=":
                        // An equals sign must be followed by two hex digits. One within the last
                        // two characters makes Substring throw ArgumentOutOfRangeException, and
                        // non-hex digits make Convert.ToByte throw FormatException.
                        buffer[i] = Convert.ToByte(encodedtext.Substring(j + 1, 2), 16);
                        j += 2;
                        break;

                    case "_":
                        // In an encoded-word Q payload the underscore stands for a space (byte
                        // 32).
                        buffer[i] = 32;
                        break;

                    default:
                        // Any other character is copied as its ASCII byte; a non-ASCII character
                        // becomes '?' through the ASCII encoding's replacement fallback.
                        Encoding.ASCII.GetBytes(encodedtext, j, 1, buffer, i);
                        break;
                }
            }

            // Only the i bytes written are decoded. Example: "=41_b" yields bytes 41 20 62, so i
            // is 3 and the result is "A b".
            return encoding.GetString(buffer, 0, i);
        }
        /// <summary>
        /// メールヘッダーに格納されたエンコードされた文字列をMIME規格にしたがって、デコードします。
        /// </summary>
        /// <param name="encodedtext">デコードしたい文字列を渡します。</param>
        /// <returns>デコードされた文字列を返します。</returns>
        public static string RFC2183Decode(string encodedtext)
        {
            string result = "";
            // Each pass consumes one encoded word and loops on the text after it, so every word is
            // decoded in order. Example: "x =?us-ascii?Q?a_b?= y" yields "x " plus "a b", then the
            // remaining " y" has no encoded word and is appended as is.
            while (encodedtext != "")
            {
                Regex r = new Regex(RFC2183Pattern, RegexOptions.Multiline);
                Match m = r.Match(encodedtext);
                // When no encoded word remains, the rest of the text is appended unchanged and the
                // loop ends.
                if (m.Success)
                {
                    // Whitespace between two adjacent encoded words is dropped (RFC 2047 6.2).
                    if (result == "" || m.Groups["preascii"].Value.Trim() != "")
                        result += m.Groups["preascii"].Value;
                    // RFC2183Pattern allows only B or Q in either case, and ToUpperInvariant folds
                    // the lower-case form onto the same branch.
                    switch (m.Groups["encoding"].Value.ToUpperInvariant())
                    {
                        case "B":
                            // Encoding.GetEncoding throws ArgumentException when the charset name
                            // is not known to the platform.
                            result += Base64Decode(m.Groups["encodedtext"].Value, Encoding.GetEncoding(m.Groups["charset"].Value));
                            break;
                        case "Q":
                            result += QuotedDecode(m.Groups["encodedtext"].Value, Encoding.GetEncoding(m.Groups["charset"].Value));
                            break;
                        default:
                            result += String.Format("=?{0}?{1}?{2}?=", m.Groups["charset"].Value, m.Groups["encoding"].Value, m.Groups["encodedtext"].Value);
                            break;
                    }
                    // The text after the encoded word becomes the next input, so whitespace before
                    // the following word is tested by the preascii check above.
                    encodedtext = m.Groups["postascii"].Value;
                }
                else
                {
                    result += encodedtext;
                    encodedtext = "";
                }
            }
            return result;
        }

        /// <summary>
        /// PCに保存するときに使われるファイル名をRFC2231の規格に従って、デコードします。
        /// </summary>
        /// <param name="encodedtexts">デコードしたい文字列の配列を渡します。</param>
        /// <returns>デコードした文字列を返します。</returns>
        public static string RFC2231Decode(string[] encodedtexts)
        {
            string result = "";
            // Stays null until a segment carries a charset prefix. If several do, the last one
            // processed wins.
            Encoding encode = null;

            Regex r = new Regex(RFC2231Pattern, RegexOptions.Multiline);
            int byteCount = 0;
            // The first pass rewrites the caller's array in place, replacing each matched segment
            // with its bare value. The caller therefore sees the stripped values after the call.
            for (int x = 0; x < encodedtexts.Length; x++)
            {
                Match m = r.Match(encodedtexts[x]);
                if (m.Success)
                {
                    if (m.Groups["charset"].Value != "")
                    {
                        encode = Encoding.GetEncoding(m.Groups["charset"].Value);
                    }
                    encodedtexts[x] = m.Groups["encodedtext"].Value;
                }
                // The summed character count is an upper bound on the bytes needed, because %XX
                // shrinks three characters to one byte and surrounding quotes are dropped.
                byteCount += encodedtexts[x].Length;
            }
            byte[] buffer = new byte[byteCount];
            int i = 0;
            foreach (string encodedtext in encodedtexts)
            {
                // A segment must not be empty, since reading its first character throws
                // IndexOutOfRangeException.
                if (encodedtext[0] == '"')
                {
                    // Copies only the characters between the quotes, without percent decoding, and
                    // advances i by the number of bytes GetBytes reports.
                    i += Encoding.ASCII.GetBytes(encodedtext, 1, encodedtext.Length - 2, buffer, i);
                }
                else
                {
                    for (int j = 0; j < encodedtext.Length; j++)
                    {
                        switch (encodedtext.Substring(j, 1))
                        {
                            case @"%":
                                // %XX becomes one byte, and j skips the two hex digits. A percent
                                // sign within the last two characters makes Substring throw.
                                buffer[i] = Convert.ToByte(encodedtext.Substring(j + 1, 2), 16);
                                j += 2;
                                break;
                            default:
                                Encoding.ASCII.GetBytes(encodedtext, j, 1, buffer, i);
                                break;
                        }
                        // Advances once per output byte in both branches. Example:
                        // ["UTF-8''a%20b", "c"] has byteCount 5 + 1 = 6 but fills only 4 bytes (a,
                        // 20, b, c), which decode as UTF-8 to "a bc".
                        i++;
                    }
                }
            }
            if (encode == null)
            {
                // Used only when no segment named a charset.
                encode = System.Text.Encoding.GetEncoding("iso-2022-jp");
            }
            result = encode.GetString(buffer, 0, i);

            return result;
        }

        /// <summary>
        /// 指定した文字列を暗号化します。
        /// </summary>
        /// <param name="plainText">暗号化する文字列を指定します。</param>
        /// <returns>暗号化された文字列が返されます。</returns>
        public static string Encrypt(string plainText)
        {
            if (plainText == null)
            {
                // The parameter name for the exception is read through reflection on the current
                // stack frame rather than written as a literal.
                throw new System.ArgumentNullException(new StackFrame().GetMethod().GetParameters()[0].Name);
            }

            // CurrentUser scope ties the protected data to the Windows user account: Decrypt
            // succeeds only under that same account.
            System.Security.Cryptography.DataProtectionScope scope = System.Security.Cryptography.DataProtectionScope.CurrentUser;
            // The UTF-16 little-endian bytes are protected, so Decrypt must decode with
            // Encoding.Unicode to get the original text back.
            byte[] unencryptdBytes = System.Text.Encoding.Unicode.GetBytes(plainText);
            // No extra entropy is passed, so Decrypt also passes null.
            byte[] encryptedBytes = ProtectedData.Protect(unencryptdBytes, null, scope);
            // Base64 turns the protected bytes into text that can be stored and later passed to
            // Decrypt.
            string encryptedText = System.Convert.ToBase64String(encryptedBytes);

            return encryptedText;
        }

        /// <summary>
        /// 指定した文字列を復号化します。
        /// </summary>
        /// <param name="cipherText">復号化する文字列を指定します。</param>
        /// <returns>復号化された文字列が返されます。</returns>
        public static string Decrypt(string cipherText)
        {
            if (cipherText == null)
            {
                throw new System.ArgumentNullException(new StackFrame().GetMethod().GetParameters()[0].Name);
            }

            System.Security.Cryptography.DataProtectionScope scope = System.Security.Cryptography.DataProtectionScope.CurrentUser;
            // Throws FormatException when the text is not valid Base64.
            byte[] encryptedBytes = System.Convert.FromBase64String(cipherText);
            // Throws CryptographicException when the data was protected under another user or has
            // been altered.
            byte[] unencryptdBytes = ProtectedData.Unprotect(encryptedBytes, null, scope);
            string unencryptdText;

            unencryptdText = System.Text.Encoding.Unicode.GetString(unencryptdBytes);

            return unencryptdText;
        }
    }
}
