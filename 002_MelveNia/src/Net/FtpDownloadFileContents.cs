using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// FTP サーバーからのファイルのダウンロードで要求した内容と進み具合を表します。
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IFtpDownloadFileContents))]
    [DebuggerDisplay("RemotePath = {RemotePath}, Download = {Download}, Size = {Size}")]
    public class FtpDownloadFileContents : IFtpDownloadFileContents
    {
        /// <summary>
        /// Size starts at -1 and stays there unless the server reports a reply length. Resume is
        /// fixed here and never changes afterwards.
        /// </summary>
        internal FtpDownloadFileContents(string localPath, string remotePath, bool useBinary, long resume)
        {
            LocalPath = localPath;
            RemotePath = remotePath;
            UseBinary = useBinary;
            Resume = resume;
            Size = -1;
        }

        /// <summary>
        /// 保存先のローカルファイルのパスを取得します。
        /// </summary>
        public string LocalPath { get; private set; }
        /// <summary>
        /// サーバー上のファイルのパスを取得します。
        /// </summary>
        public string RemotePath { get; private set; }
        /// <summary>
        /// バイナリ モードで転送するかどうかを取得します。
        /// </summary>
        public bool UseBinary { get; private set; }
        /// <summary>
        /// ダウンロードを始めたファイル上の位置 (バイト) を取得します。
        /// </summary>
        public long Resume { get; private set; }
        /// <summary>
        /// ファイルのサイズ (バイト) を取得します。サーバーが示さないときは -1 です。
        /// </summary>
        public long Size { get; internal set; }
        /// <summary>
        /// ファイル上の書き込み済みの位置 (バイト、Resume を含む) を取得します。
        /// </summary>
        public long Download { get; internal set; }
        /// <summary>
        /// 転送を始めてからの時間 (ミリ秒) を取得します。
        /// </summary>
        public long Milliseconds { get; internal set; }

        /// <summary>
        /// COM callers get 32-bit values, so only amounts up to 2,147,483,647 fit. A Size of -1
        /// still comes through as -1.
        /// </summary>
        int IFtpDownloadFileContents.Resume { get { return (int)Resume; } }
        int IFtpDownloadFileContents.Size { get { return (int)Size; } }
        int IFtpDownloadFileContents.Download { get { return (int)Download; } }
        int IFtpDownloadFileContents.Milliseconds { get { return (int)Milliseconds; } }
    }
}
