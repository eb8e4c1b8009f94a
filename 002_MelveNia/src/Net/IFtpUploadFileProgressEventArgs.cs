/*
 * Data passed as an FTP upload progresses; it has the same Response and Contents members as the
 * begin data.
 */
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    [Guid("ADCF0F4A-1179-4325-8756-ADD377334CEC")]
    public interface IFtpUploadFileProgressEventArgs
    {
        [DispId(1)]
        FtpUploadFileResponse Response { get; }

        [DispId(2)]
        FtpUploadFileContents Contents { get; }
    }
}
