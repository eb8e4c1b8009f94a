/*
 * Data passed when an FTP directory listing completes: the response object and the listing's
 * contents.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace MelveNia.Net
{
    [Guid("72F500BA-1EA5-4f9d-8A88-B23E143524AD")]
    public interface IFtpListDirectoryCompletedEventArgs
    {
        [DispId(1)]
        FtpListDirectoryResponse Response { get; }

        [DispId(2)]
        FtpListDirectoryContents Contents { get; }
    }
}
