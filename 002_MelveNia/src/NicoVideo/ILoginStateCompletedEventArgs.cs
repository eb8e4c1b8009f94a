using MelveNia.Net;


namespace MelveNia.NicoVideo
{
	/// <summary>
	/// ログイン状態取得時に発生するイベントの引数を表すインターフェイスです。
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("7591130E-2240-47f1-B01D-F7CE6C1B4E3F")]
	public interface ILoginStateCompletedEventArgs
	{
		/// <summary>
		/// 処理の応答を表すLoginStateResponseを取得する。
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		LoginStateResponse Response{get;}

		/// <summary>
		/// LoginStateResponseが持っているContentsと同じ。
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		LoginStateContents Contents{get;}

		/// <summary>
		/// ログイン状態。
		/// </summary>
		[System.Runtime.InteropServices.DispId(3)]
		bool LoggedIn{get;}
	}
}
