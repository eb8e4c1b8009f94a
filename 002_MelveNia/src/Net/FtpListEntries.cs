using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// FTP サーバーのディレクトリ一覧を表す読み取り専用のコレクションです。
    /// </summary>
    [ComVisible(true)]
    [DebuggerDisplay("Count = {Count}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class FtpListEntries : ReadOnlyCollection<FtpListEntry>
    {
        /// <summary>
        /// 一覧の行から FtpListEntries クラスのインスタンスを初期化します。空の行は飛ばします。
        /// </summary>
        /// <param name="lines">LIST または NLST の行です。</param>
        /// <param name="isDetails">LIST の詳細な行かどうかです。</param>
        public FtpListEntries(IEnumerable<string> lines, bool isDetails)
            : base(new List<FtpListEntry>())
        {
            // Only zero-length lines are skipped. A line of spaces still becomes an entry whose
            // Name is those spaces.
            foreach (string line in lines)
            {
                if (line.Length != 0)
                    Items.Add(new FtpListEntry(line, isDetails));
            }
        }
    }
}
