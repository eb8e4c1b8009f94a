using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace MelveNia
{
    /// <summary>
    /// 日時の変換を行う機能を提供します。
    /// </summary>
    [ComVisible(false)]
    public static class DateTimeHelper
    {
        /// <summary>
        /// UNIX 時間の起点 (1970/01/01 00:00:00 UTC) を表します。
        /// </summary>
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// 日時を表す文字列を DateTime に変換します。変換できない場合は DateTime.MinValue を返します。
        /// </summary>
        /// <param name="s">日時を表す文字列。</param>
        public static DateTime TryParse(string s)
        {
            DateTime result;
            if (s == null || !DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out result))
                return DateTime.MinValue;
            return result;
        }

        /// <summary>
        /// UNIX 時間 (秒) を現地時刻に変換します。
        /// </summary>
        /// <param name="unixtime">1970/01/01 00:00:00 UTC からの秒数。</param>
        public static DateTime UnixtimeToLocaltime(long unixtime)
        {
            return UnixEpoch.AddSeconds(unixtime).ToLocalTime();
        }
    }
}
