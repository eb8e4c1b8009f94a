/*
 * Data passed when an HTTP file download completes, with the same Response and Contents members as
 * the begin data.
 */
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    [Guid("B975558C-300C-4649-8ABF-292CA59CEAE8")]
    public interface IHttpDownloadFileCompletedEventArgs
    {
        [DispId(1)]
        HttpDownloadFileResponse Response { get; }

        [DispId(2)]
        HttpDownloadFileContents Contents { get; }
    }
}
