/*
 * Data passed when an FTP upload completes; it has the same Response and Contents members as the
 * begin and progress data.
 */
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace MelveNia.Net
{
    [Guid("C791C920-09E2-4a6f-9A45-B465391909E6")]
    public interface IFtpUploadFileCompletedEventArgs
    {
        [DispId(1)]
        FtpUploadFileResponse Response { get; }

        [DispId(2)]
        FtpUploadFileContents Contents { get; }
    }
}
