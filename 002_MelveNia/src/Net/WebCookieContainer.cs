using System;
using System.Net;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// URL ごとにクッキーを保持するコンテナを表します。
    /// </summary>
    [ComVisible(true)]
    public class WebCookieContainer : CookieContainer
    {
    }
}
