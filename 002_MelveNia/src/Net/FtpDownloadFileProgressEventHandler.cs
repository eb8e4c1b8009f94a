/*
 * Delegate type for handlers called as an FTP download progresses; each handler receives the
 * sending AsyncFtpRequest and the progress data.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace MelveNia.Net
{
    [ComVisible(false)]
    public delegate void FtpDownloadFileProgressEventHandler(AsyncFtpRequest sender, FtpDownloadFileProgressEventArgs e);
}
