using MelveNia.Net;


namespace MelveNia.NicoVideo
{
	/// <summary>
	/// コメント取得進捗度変更時に発生するイベントの引数を表すインターフェイスです。
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("9C9804D4-A324-4efa-81D4-13905ADC086C")]
	public interface IGetCommentProgressEventArgs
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
