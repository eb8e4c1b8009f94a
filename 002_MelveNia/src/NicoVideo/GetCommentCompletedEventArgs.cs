using System.Runtime.InteropServices;
using MelveNia.Net;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// GetComment / GetCommentAsync の完了を通知するイベントのデータを格納します。
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IGetCommentCompletedEventArgs))]
    [ComVisible(true)]
    public class GetCommentCompletedEventArgs : AsyncHttpEventArgs<GetCommentResponse, GetCommentContents>,
        IGetCommentCompletedEventArgs
    {
        /// <summary>GetCommentCompletedEventArgs クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="response">この応答。</param>
        /// <param name="contents">結果のパラメータを格納する GetCommentContents オブジェクト。</param>
        public GetCommentCompletedEventArgs(GetCommentResponse response, GetCommentContents contents)
            : base(response, contents)
        {
        }
    }
}
