/*
 * Delegate type for handlers called when an HTTP file download begins, with the AsyncHttpRequest
 * as sender.
 */
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace MelveNia.Net
{
    [ComVisible(false)]
    public delegate void HttpDownloadFileBeginEventHandler(AsyncHttpRequest sender, HttpDownloadFileBeginEventArgs e);
}
