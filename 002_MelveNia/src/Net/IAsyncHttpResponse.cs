/*
 * COM-exposed view of an HTTP reply. It begins with task id, state and error, then gives content
 * length, type, encoding and character set, headers, Content-Disposition, cookies, method,
 * protocol version, server and status. StatusCode is a plain int, so callers compare it with
 * numeric HTTP codes such as 200 or 404 rather than with an enum. The first four DispIds match the
 * FTP response contract.
 */
using System;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    [Guid("B50687A0-1C82-43a6-A0B4-16A07752878F")]
    public interface IAsyncHttpResponse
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
        ContentDisposition ContentDisposition { get; }

        [DispId(9)]
        bool IsFromCache { get; }

        [DispId(10)]
        bool IsMutuallyAuthenticated { get; }

        [DispId(11)]
        string ResponseUri { get; }

        [DispId(12)]
        string CharacterSet { get; }

        [DispId(13)]
        string ContentEncoding { get; }

        [DispId(14)]
        WebCookieCollection Cookies { get; }

        [DispId(15)]
        DateTime LastModified { get; }

        [DispId(16)]
        string Method { get; }

        [DispId(17)]
        string ProtocolVersion { get; }

        [DispId(18)]
        string Server { get; }

        [DispId(19)]
        int StatusCode { get; }

        [DispId(20)]
        string StatusDescription { get; }
    }
}
