/*
 * Event data for a finished all-video-info request, exposed to COM through
 * IAllVideoInfoCompletedEventArgs. It carries the typed response and contents and derives the
 * login state from the response headers.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MelveNia.Net;

namespace MelveNia.NicoVideo
{
    [ComDefaultInterface(typeof(IAllVideoInfoCompletedEventArgs))]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class AllVideoInfoCompletedEventArgs : AsyncHttpEventArgs<AllVideoInfoResponse, AllVideoInfoContents>, IAllVideoInfoCompletedEventArgs
    {
        /// <summary>
        /// Passes both objects to the base class unchanged; LoggedIn later reads them back through
        /// Response.
        /// </summary>
        public AllVideoInfoCompletedEventArgs(AllVideoInfoResponse response, AllVideoInfoContents contents)
            : base(response, contents)
        {
        }


        /// <summary>
        /// ログイン状態を取得します。
        /// </summary>
        public virtual bool LoggedIn { get { return NicoSessionInfo.IsLoggedIn(Response.Headers); } }
    }
}
