using MelveNia.Net;


namespace MelveNia.NicoVideo
{
	/// <summary>
	/// コメント取得開始時に発生するイベントの引数を表すインターフェイスです。
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("B75B8084-1317-4529-97DB-797284E19B6B")]
	public interface IGetCommentBeginEventArgs
    {
		/// <summary>
		/// 処理の応答を表すGetCommentResponseを取得する。
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		GetCommentResponse Response{get;}

		/// <summary>
		/// GetCommentResponseが持っているContentsと同じ。
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		GetCommentContents Contents{get;}
	}
}
