/*
 * Exposes to COM, through IWebClientFactory, a factory whose Create returns NicoApiClient.Instance
 * instead of constructing a new client.
 */
namespace MelveNia.NicoVideo
{
    /// <summary>
    /// ニコ動を操作するクラスのインスタンスを生成するクラスです。
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(MelveNia.Net.IWebClientFactory))]
    public class NicoApiClientFactory : Net.IWebClientFactory
    {
        public Net.IWebClient Create()
        {
            return NicoApiClient.Instance;
        }
    }
}
