/*
 * Delegate type for handlers called when an HTTP stream download begins; each handler receives the
 * AsyncHttpRequest and the begin data.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace MelveNia.Net
{
    [ComVisible(false)]
    public delegate void HttpDownloadStreamBeginEventHandler(AsyncHttpRequest sender, HttpDownloadStreamBeginEventArgs e);
}
