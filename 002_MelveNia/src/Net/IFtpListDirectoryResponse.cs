/*
 * COM view of the reply to an FTP directory listing task. Its layout mirrors the download
 * response: task state and error, the listing's Contents at DispId 5, content and header metadata,
 * and the server's banner, welcome, exit and status texts. StatusCode is a plain int rather than
 * the FtpStatusCode enum that IAsyncFtpResponse uses.
 */
using System;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    [Guid("E7CEC3A5-F52D-4c9d-A889-902312745C15")]
    public interface IFtpListDirectoryResponse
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
        FtpListDirectoryContents Contents { get; }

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
