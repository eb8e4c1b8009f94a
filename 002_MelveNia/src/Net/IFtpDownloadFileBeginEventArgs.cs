/*
 * Data passed when an FTP download begins: the response object and the download's contents record.
 */
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    [Guid("BE2D9AB9-2281-45e7-9E86-C52B56F909B0")]
    public interface IFtpDownloadFileBeginEventArgs
    {
        [DispId(1)]
        FtpDownloadFileResponse Response { get; }

        [DispId(2)]
        FtpDownloadFileContents Contents { get; }
    }
}
