using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// FTP サーバーへのファイルのアップロードで要求した内容と進み具合を表します。
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IFtpUploadFileContents))]
    [DebuggerDisplay("RemotePath = {RemotePath}, Upload = {Upload}, Size = {Size}")]
    public class FtpUploadFileContents : IFtpUploadFileContents
    {
        internal FtpUploadFileContents(string localPath, string remotePath, bool useBinary, bool isCreateNew, long resume)
        {
            LocalPath = localPath;
            RemotePath = remotePath;
            UseBinary = useBinary;
            IsCreateNew = isCreateNew;
            Resume = resume;
        }

        /// <summary>
        /// 送るローカルファイルのパスを取得します。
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
        /// サーバー上のファイルを新しく作るか (true)、末尾に追加するか (false) を取得します。
        /// </summary>
        public bool IsCreateNew { get; private set; }
        /// <summary>
        /// 送り始めたローカルファイル上の位置 (バイト) を取得します。
        /// </summary>
        public long Resume { get; private set; }
        /// <summary>
        /// ローカルファイルのサイズ (バイト) を取得します。
        /// </summary>
        public long Size { get; internal set; }
        /// <summary>
        /// ローカルファイル上の送信済みの位置 (バイト、Resume を含む) を取得します。
        /// </summary>
        public long Upload { get; internal set; }
        /// <summary>
        /// 転送を始めてからの時間 (ミリ秒) を取得します。
        /// </summary>
        public long Milliseconds { get; internal set; }

        int IFtpUploadFileContents.Resume { get { return (int)Resume; } }
        int IFtpUploadFileContents.Size { get { return (int)Size; } }
        int IFtpUploadFileContents.Upload { get { return (int)Upload; } }
        int IFtpUploadFileContents.Milliseconds { get { return (int)Milliseconds; } }
    }
}
