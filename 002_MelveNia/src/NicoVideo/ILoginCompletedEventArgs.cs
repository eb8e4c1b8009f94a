using MelveNia.Net;


namespace MelveNia.NicoVideo
{
	/// <summary>
	/// ログイン情報取得時に発生するイベントの引数を表すインターフェイスです。
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("FA73CBB4-48D1-44d1-AF35-86A08DF6ECE8")]
	public interface ILoginCompletedEventArgs
	{
		/// <summary>
		/// 処理の応答を表すLoginResponseを取得する。
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		LoginResponse Response{get;}

		/// <summary>
		/// LoginResponseが持っているContentsと同じ。
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		LoginContents Contents{get;}

		/// <summary>
		/// ログイン状態。
		/// </summary>
		[System.Runtime.InteropServices.DispId(3)]
		bool LoggedIn{get;}
	}
}
