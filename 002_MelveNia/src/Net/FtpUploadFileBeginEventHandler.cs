/*
 * Delegate type for handlers called when an FTP upload begins; each handler receives the
 * AsyncFtpRequest and the begin data.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace MelveNia.Net
{
    [ComVisible(false)]
    public delegate void FtpUploadFileBeginEventHandler(AsyncFtpRequest sender, FtpUploadFileBeginEventArgs e);
}
