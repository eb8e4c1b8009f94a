using System.Runtime.InteropServices;
using MelveNia.Net;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// GetComment / GetCommentAsync の進捗状況を通知するイベントのデータを格納します。
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IGetCommentProgressEventArgs))]
    [ComVisible(true)]
    public class GetCommentProgressEventArgs : AsyncHttpEventArgs<GetCommentResponse, GetCommentContents>,
        IGetCommentProgressEventArgs
    {
        /// <summary>GetCommentProgressEventArgs クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="response">この応答。</param>
        /// <param name="contents">結果のパラメータを格納する GetCommentContents オブジェクト。</param>
        public GetCommentProgressEventArgs(GetCommentResponse response, GetCommentContents contents)
            : base(response, contents)
        {
        }
    }
}
