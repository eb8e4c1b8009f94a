using MelveNia.Net;


namespace MelveNia.NicoVideo
{
	/// <summary>
	/// スポンサーセッション投稿画面を取得したときに発生するイベントの引数を表すインターフェイスです。
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("B42D4FFF-7DF4-43d0-83A6-5275A3848EF8")]
	public interface IGetSponsorCompletedEventArgs
	{
		/// <summary>
		/// エラー情報。
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		ExceptionInfo Error{get;}
	}
}
