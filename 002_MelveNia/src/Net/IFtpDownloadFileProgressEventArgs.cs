/*
 * Data passed as an FTP download progresses; it has the same Response and Contents members as the
 * begin data.
 */
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    [Guid("D1103A6E-E269-43d9-8E60-F362DB71789E")]
    public interface IFtpDownloadFileProgressEventArgs
    {
        [DispId(1)]
        FtpDownloadFileResponse Response { get; }

        [DispId(2)]
        FtpDownloadFileContents Contents { get; }
    }
}
