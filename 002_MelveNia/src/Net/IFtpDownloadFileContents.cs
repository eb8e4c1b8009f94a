/*
 * Describes one FTP download: its local and remote paths, binary mode, and the int values Resume,
 * Size, Download and Milliseconds. Because each value is an int, it cannot exceed 2,147,483,647.
 */
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    [Guid("8BCC9B4B-9731-4a73-ACFD-80E32E642BE1")]
    public interface IFtpDownloadFileContents
    {
        [DispId(1)]
        string LocalPath { get; }

        [DispId(2)]
        string RemotePath { get; }

        [DispId(3)]
        bool UseBinary { get; }

        [DispId(4)]
        int Resume { get; }

        [DispId(5)]
        int Size { get; }

        [DispId(6)]
        int Download { get; }

        [DispId(7)]
        int Milliseconds { get; }
    }
}
