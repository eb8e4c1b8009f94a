/*
 * Delegate type for handlers called when an FTP directory listing completes; each handler receives
 * the AsyncFtpRequest and the listing result.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace MelveNia.Net
{
    [ComVisible(false)]
    public delegate void FtpListDirectoryCompletedEventHandler(AsyncFtpRequest sender, FtpListDirectoryCompletedEventArgs e);
}
