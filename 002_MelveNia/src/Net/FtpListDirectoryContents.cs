using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// ディレクトリ一覧の取得で要求した内容と結果を表します。
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IFtpListDirectoryContents))]
    [DebuggerDisplay("RemotePath = {RemotePath}, IsDetails = {IsDetails}")]
    public class FtpListDirectoryContents : IFtpListDirectoryContents
    {
        /// <summary>
        /// Entries stays null until a listing has been fully read and parsed, so it remains null
        /// when the request fails or is cancelled.
        /// </summary>
        internal FtpListDirectoryContents(string remotePath, bool isDetails)
        {
            RemotePath = remotePath;
            IsDetails = isDetails;
        }

        /// <summary>
        /// ディレクトリのパスを取得します。
        /// </summary>
        public string RemotePath { get; private set; }
        /// <summary>
        /// 詳細な一覧 (LIST) を取得したかどうかを取得します。false のときは名前だけ (NLST) です。
        /// </summary>
        public bool IsDetails { get; private set; }
        /// <summary>
        /// 一覧の項目を取得します。取得に失敗したときは null です。
        /// </summary>
        public FtpListEntries Entries { get; internal set; }
    }
}
