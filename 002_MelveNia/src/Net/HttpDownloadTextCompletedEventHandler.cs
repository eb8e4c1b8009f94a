/*
 * Delegate type for handlers called when an HTTP text download completes; each handler receives
 * the sending AsyncHttpRequest and the result data.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace MelveNia.Net
{
    [ComVisible(false)]
    public delegate void HttpDownloadTextCompletedEventHandler(AsyncHttpRequest sender, HttpDownloadTextCompletedEventArgs e);
}
