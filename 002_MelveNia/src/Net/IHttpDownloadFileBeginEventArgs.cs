/*
 * Data passed when an HTTP file download begins: the response object and the download's contents
 * record.
 */
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    [Guid("D7DAC9AB-01CA-45e9-BD4D-B5C627E6EB03")]
    public interface IHttpDownloadFileBeginEventArgs
    {
        [DispId(1)]
        HttpDownloadFileResponse Response { get; }

        [DispId(2)]
        HttpDownloadFileContents Contents { get; }
    }
}
