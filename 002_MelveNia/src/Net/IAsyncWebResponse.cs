/*
 * Common COM contract for task replies. It holds the members that the HTTP and FTP response
 * contracts share, but a leading TypeId moves TaskId and each later member one DispId higher than
 * in those contracts.
 */
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    [Guid("EAF1C3E9-DF33-4d33-8BA4-F32BADECD240")]
    public interface IAsyncWebResponse
    {
        [DispId(1)]
        int TypeId { get; }

        [DispId(2)]
        int TaskId { get; }

        [DispId(3)]
        bool Cancelled { get; }

        [DispId(4)]
        bool IsCompleted { get; }

        [DispId(5)]
        ExceptionInfo Error { get; }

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
    }
}
