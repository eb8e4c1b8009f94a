/*
 * Delegate type for handlers called when an FTP download completes; each handler receives the
 * sending AsyncFtpRequest and the completion data.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace MelveNia.Net
{
    [ComVisible(false)]
    public delegate void FtpDownloadFileCompletedEventHandler(AsyncFtpRequest sender, FtpDownloadFileCompletedEventArgs e);
}
