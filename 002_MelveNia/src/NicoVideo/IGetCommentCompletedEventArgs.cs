using MelveNia.Net;


namespace MelveNia.NicoVideo
{
	/// <summary>
	/// コメント取得完了時に発生するイベントの引数を表すインターフェイスです。
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("B7F1CAE8-9CE0-436d-B8A3-6727DEC8D454")]
	public interface IGetCommentCompletedEventArgs {
		/// <summary>
		/// 処理の応答を表すGetCommentResponseを取得する。
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		GetCommentResponse Response { get;}

		/// <summary>
		/// GetCommentResponseが持っているContentsと同じ。
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		GetCommentContents Contents { get;}
	}
}
