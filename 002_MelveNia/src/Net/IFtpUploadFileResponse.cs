/*
 * COM view of the reply to an FTP upload task. It follows the same DispId layout as the download
 * and listing responses: task state and error, the upload's Contents at DispId 5, content and
 * header metadata, and the server's banner, welcome, exit and status texts. StatusCode is an int,
 * not the FtpStatusCode enum.
 */
using System;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    [Guid("26AFCF75-3FE8-4d13-8FB2-EEB514C83D99")]
    public interface IFtpUploadFileResponse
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
        FtpUploadFileContents Contents { get; }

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
