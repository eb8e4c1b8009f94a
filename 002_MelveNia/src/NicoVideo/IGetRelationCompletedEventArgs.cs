using MelveNia.Net;


namespace MelveNia.NicoVideo
{
	/// <summary>
	/// 関連項目取得完了時に発生するイベントの引数を表すインターフェイスです。
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("079C8BA0-D12E-46fd-B88E-0797A30B3494")]
	public interface IGetRelationCompletedEventArgs
	{
		/// <summary>
		/// 処理の応答を表すGetRelationResponseを取得する。
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		GetRelationResponse Response{get;}

		/// <summary>
		/// GetRelationResponseが持っているContentsと同じ。
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		GetRelationContents Contents{get;}

		/// <summary>
		/// ログイン状態。
		/// </summary>
		[System.Runtime.InteropServices.DispId(3)]
		bool LoggedIn{get;}
	}
}
