/*
 * Data passed when an FTP upload begins: the response object and the upload's contents record.
 */
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    [Guid("D6BB1AE1-388A-4cbd-AC72-A8634D4F7E3E")]
    public interface IFtpUploadFileBeginEventArgs
    {
        [DispId(1)]
        FtpUploadFileResponse Response { get; }

        [DispId(2)]
        FtpUploadFileContents Contents { get; }
    }
}
