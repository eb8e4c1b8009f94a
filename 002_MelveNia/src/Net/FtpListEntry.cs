using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace MelveNia.Net
{
    /// <summary>
    /// FTP サーバーのディレクトリ一覧の一行を表します。
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IFtpListEntry))]
    [ComVisible(true)]
    [DebuggerDisplay("Name = {Name}, Size = {Size}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class FtpListEntry : IFtpListEntry
    {
        /// <summary>
        /// Unix の ls -l 形式: 属性、リンク数、所有者、グループ、サイズ、日付 (時刻または年)、名前。
        /// </summary>
        private static readonly Regex UnixLine = new Regex(@"^([-dlbcps][-rwxsStT]{9}\S*)\s+\d+\s+\S+\s+\S+\s+(\d+)\s+(\w{3}\s+\d{1,2}\s+(?:\d{1,2}:\d{2}|\d{4}))\s(.+)$");

        private string _name;
        private long _size;
        private string _attribute = "";
        private DateTime _timestamp;

        /// <summary>
        /// 一覧の一行から FtpListEntry クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="line">LIST または NLST の一行です。</param>
        /// <param name="isDetails">LIST の詳細な行かどうかです。false のとき、行を名前とします。</param>
        public FtpListEntry(string line, bool isDetails)
        {
            Match m;
            _name = line;
            if (!isDetails)
                return;
            if ((m = UnixLine.Match(line)).Success)
            {
                _attribute = m.Groups[1].Value;
                _size = long.Parse(m.Groups[2].Value);
                // A time instead of a year means the last twelve months, so a date ahead of today is last year's.
                _timestamp = DateTime.ParseExact(Regex.Replace(m.Groups[3].Value, @"\s+", " "), new[] { "MMM d HH:mm", "MMM d H:mm", "MMM d yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
                if (m.Groups[3].Value.Contains(":") && _timestamp > DateTime.Now.AddDays(1))
                    _timestamp = _timestamp.AddYears(-1);
                _name = m.Groups[4].Value;
            }
        }

        /// <summary>
        /// ファイルまたはディレクトリの名前を取得します。
        /// </summary>
        public string Name { get { return _name; } }
        /// <summary>
        /// サイズ (バイト) を取得します。NLST の行では 0 です。
        /// </summary>
        public long Size { get { return _size; } }
        /// <summary>
        /// 属性を取得します。Unix 形式では "drwxr-xr-x" など、ほかは空です。
        /// </summary>
        public string Attribute { get { return _attribute; } }
        /// <summary>
        /// サーバーが示した更新日時を取得します。
        /// </summary>
        public DateTime Timestamp { get { return _timestamp; } }
    }
}
