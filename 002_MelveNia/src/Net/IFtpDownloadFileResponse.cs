/*
 * COM view of the reply to an FTP download task. It gives task state and error, the same Contents
 * record that the event data carries, content and header metadata, and the server's banner,
 * welcome, exit and status texts. StatusCode is an int here, not the FtpStatusCode enum of
 * IAsyncFtpResponse, so callers compare it with numbers such as 226.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace MelveNia.Net
{
    [Guid("BDB12C8E-2905-468d-AD44-373EDC588D69")]
    public interface IFtpDownloadFileResponse
    {
        [DispId(1)]
        int TaskId { get; }

        [DispId(2)]
        bool Cancelled { get; }

        [DispId(3)]
        bool IsCompleted { get; }

        [DispId(4)]
        ExceptionInfo Error { get; }

        [DispId(5)]
        FtpDownloadFileContents Contents { get; }

        [DispId(6)]
        int ContentLength { get; }

        [DispId(7)]
        string ContentType { get; }

        [DispId(8)]
        WebHeaders Headers { get; }

        [DispId(9)]
        bool IsFromCache { get; }

        [DispId(10)]
        bool IsMutuallyAuthenticated { get; }

        [DispId(11)]
        string ResponseUri { get; }

        [DispId(12)]
        string BannerMessage { get; }

        [DispId(13)]
        string ExitMessage { get; }

        [DispId(14)]
        DateTime LastModified { get; }

        [DispId(15)]
        int StatusCode { get; }

        [DispId(16)]
        string StatusDescription { get; }

        [DispId(17)]
        string WelcomeMessage { get; }
    }
}
