/*
 * Data passed when an FTP download completes; it has the same Response and Contents members as the
 * begin and progress data.
 */
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    [Guid("E81239A2-15EA-4617-B30B-7B37B168BA28")]
    public interface IFtpDownloadFileCompletedEventArgs
    {
        [DispId(1)]
        FtpDownloadFileResponse Response { get; }

        [DispId(2)]
        FtpDownloadFileContents Contents { get; }
    }
}
