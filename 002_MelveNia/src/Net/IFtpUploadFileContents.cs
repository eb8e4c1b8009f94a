/*
 * Describes one FTP upload. It differs from the download record by the added IsCreateNew, which
 * moves Resume, Size, Upload and Milliseconds one DispId later. Each of these values is an int,
 * capped at 2,147,483,647.
 */
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    [Guid("1EB56224-413C-483a-B8C8-B6617BE5775E")]
    public interface IFtpUploadFileContents
    {
        [DispId(1)]
        string LocalPath { get; }

        [DispId(2)]
        string RemotePath { get; }

        [DispId(3)]
        bool UseBinary { get; }

        [DispId(4)]
        bool IsCreateNew { get; }

        [DispId(5)]
        int Resume { get; }

        [DispId(6)]
        int Size { get; }

        [DispId(7)]
        int Upload { get; }

        [DispId(8)]
        int Milliseconds { get; }
    }
}
