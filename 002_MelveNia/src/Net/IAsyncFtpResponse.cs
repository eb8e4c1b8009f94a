/*
 * COM-exposed view of an FTP reply. It gives task id, state and error, content metadata and
 * headers, and the server's banner, welcome, exit and status texts. StatusCode here uses the
 * System.Net FtpStatusCode enum, while the FTP download, upload and listing responses expose it as
 * a plain int.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    [Guid("A1513C8E-FDA8-4255-B7AE-70FA6309BE1A")]
    public interface IAsyncFtpResponse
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
        int ContentLength { get; }

        [DispId(6)]
        string ContentType { get; }

        [DispId(7)]
        WebHeaders Headers { get; }

        [DispId(8)]
        bool IsFromCache { get; }

        [DispId(9)]
        bool IsMutuallyAuthenticated { get; }

        [DispId(10)]
        string ResponseUri { get; }

        [DispId(11)]
        string BannerMessage { get; }

        [DispId(12)]
        string ExitMessage { get; }

        [DispId(13)]
        DateTime LastModified { get; }

        [DispId(14)]
        FtpStatusCode StatusCode { get; }

        [DispId(15)]
        string StatusDescription { get; }

        [DispId(16)]
        string WelcomeMessage { get; }
    }
}
