using MelveNia.Net;


namespace MelveNia.NicoVideo
{
	/// <summary>
	/// GetAdvertisementAsyncの処理が完了したときに発生するイベントの引数を表すインターフェイスです。
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("07647D9B-214F-41ed-9909-5DCDBCE50863")]
	public interface IGetAdvertisementCompletedEventArgs
    {
		/// <summary>
		/// 処理の応答を表すGetAdvertisementResponseを取得する。
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		GetAdvertisementResponse Response{get;}

		/// <summary>
		/// GetAdvertisementResponseが持っているContentsと同じ。
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		GetAdvertisementContents Contents{get;}
	}
}
