using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

namespace MelveNia.Net
{
    /// <summary>
    /// Content-Disposition HTTP ヘッダーの値 (RFC 2183、filename* は RFC 5987) を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IContentDisposition))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ContentDisposition : IContentDisposition, IEnumerable
    {
        private readonly string _dispositionType;
        /// <summary>
        /// Parameters in header order, names lowered; values are unquoted but not decoded.
        /// </summary>
        private readonly List<HeaderNameValue> _parameters = new List<HeaderNameValue>();

        /// <summary>
        /// 指定したヘッダーの値を解析して、ContentDisposition クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="value">Content-Disposition HTTP ヘッダーの値。</param>
        public ContentDisposition(string value)
        {
            int pos = 0;
            _dispositionType = ReadValue(value, ref pos, false).ToLowerInvariant();
            while (pos < value.Length)
            {
                // pos is on a ';' here.
                pos++;
                int start = pos;
                while (pos < value.Length && value[pos] != '=' && value[pos] != ';')
                    pos++;
                string name = value.Substring(start, pos - start).Trim().ToLowerInvariant();
                string parameter = "";
                if (pos < value.Length && value[pos] == '=')
                {
                    pos++;
                    parameter = ReadValue(value, ref pos, true);
                }
                if (name != "")
                    _parameters.Add(new HeaderNameValue(name, parameter));
            }
        }

        /// <summary>
        /// 指定した名前のパラメータの値を取得します。ない場合は null を返します。
        /// </summary>
        public string this[string name]
        {
            get
            {
                foreach (HeaderNameValue parameter in _parameters)
                {
                    if (String.Equals(parameter.Name, name, StringComparison.OrdinalIgnoreCase))
                        return parameter.Value;
                }
                return null;
            }
        }
        /// <summary>
        /// パラメータの数を取得します。
        /// </summary>
        public int Count { get { return _parameters.Count; } }
        /// <summary>
        /// 種類 (inline、attachment など) を小文字で取得します。
        /// </summary>
        public string DispositionType { get { return _dispositionType; } }
        /// <summary>
        /// ファイル名を取得します。filename* (または filename*0*、filename*1*、…) があればその値を、
        /// ない場合は filename の値を復号して返します。どちらもない場合は null を返します。
        /// </summary>
        public string Filename
        {
            get
            {
                List<string> parts = new List<string>();
                string extended = this["filename*"];
                if (extended != null)
                    parts.Add(extended);
                else
                    for (string part; (part = this["filename*" + parts.Count + "*"]) != null; )
                        parts.Add(part);
                if (parts.Count > 0)
                    return StringHelper.RFC2231Decode(parts.ToArray());
                string filename = this["filename"];
                return (filename != null) ? StringHelper.RFC2183Decode(filename) : null;
            }
        }
        /// <summary>
        /// size パラメータの値を取得します。ない場合は -1 を返します。
        /// </summary>
        public int Size
        {
            get
            {
                int size;
                return Int32.TryParse(this["size"], NumberStyles.None, CultureInfo.InvariantCulture, out size) ? size : -1;
            }
        }
        /// <summary>
        /// creation-date パラメータの値を取得します。ない場合は DateTime.MinValue を返します。
        /// </summary>
        public DateTime CreationDate { get { return GetDate("creation-date"); } }
        /// <summary>
        /// modification-date パラメータの値を取得します。ない場合は DateTime.MinValue を返します。
        /// </summary>
        public DateTime ModificationDate { get { return GetDate("modification-date"); } }

        /// <summary>
        /// パラメータの HeaderNameValue を反復処理する列挙体を取得します。
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return _parameters.GetEnumerator();
        }

        public override string ToString()
        {
            return _dispositionType;
        }

        private DateTime GetDate(string name)
        {
            DateTime date;
            return DateTime.TryParse(this[name], CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date : DateTime.MinValue;
        }

        /// <summary>
        /// Reads a token or a quoted string up to the next ';' outside quotes and leaves pos on it.
        /// </summary>
        private static string ReadValue(string value, ref int pos, bool allowQuoted)
        {
            while (pos < value.Length && value[pos] == ' ')
                pos++;
            StringBuilder builder = new StringBuilder();
            if (allowQuoted && pos < value.Length && value[pos] == '"')
            {
                for (pos++; pos < value.Length && value[pos] != '"'; pos++)
                {
                    if (value[pos] == '\\' && pos + 1 < value.Length)
                        pos++;
                    builder.Append(value[pos]);
                }
                while (pos < value.Length && value[pos] != ';')
                    pos++;
                return builder.ToString();
            }
            while (pos < value.Length && value[pos] != ';')
                builder.Append(value[pos++]);
            return builder.ToString().Trim();
        }
    }
}
