/*
 * Result of a directory listing: the remote path, whether the listing is detailed, and its
 * entries.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace MelveNia.Net
{
    [Guid("14839372-0FBB-46e5-85F5-EEA638D435AE")]
    public interface IFtpListDirectoryContents
    {
        [DispId(1)]
        string RemotePath { get; }

        [DispId(2)]
        bool IsDetails { get; }

        [DispId(3)]
        FtpListEntries Entries { get; }
    }
}
