/*
 * Places the generic typed-contents HTTP response in the NicoVideo namespace. It passes the
 * request, the inner response and the contents straight to AsyncHttpResponse<TContents> and adds
 * no behavior.
 */
using System.Runtime.InteropServices;
using MelveNia.Net;
using System.Net;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// この要求から返されるビデオ、画像、または、そのいずれかの音声ストリームを読み取るためのデータを取得します。
    /// </summary>
    [ComVisible(false)]
    public abstract class NicoHttpResponse<TContents> : AsyncHttpResponse<TContents>
    {
        public NicoHttpResponse(AsyncWebRequest request, WebResponse response, TContents contents)
            : base(request, response, contents)
        {
        }
    }
}
