/*
 * Delegate type for handlers called when an FTP download begins; each handler receives the
 * AsyncFtpRequest and its begin event data.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace MelveNia.Net
{
    [ComVisible(false)]
    public delegate void FtpDownloadFileBeginEventHandler(AsyncFtpRequest sender, FtpDownloadFileBeginEventArgs e);
}
