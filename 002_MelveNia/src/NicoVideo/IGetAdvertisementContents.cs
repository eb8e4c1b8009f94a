namespace MelveNia.NicoVideo
{
	/// <summary>
	/// 広告情報の応答を表すインターフェイスです。
	/// 詳しく知りたいときはWebFeed.dll内のAdvertisement.csを見ればいい。
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("87C4B355-DB8F-4943-B732-072AEAFCE220")]
	public interface IGetAdvertisementContents
	{
		/// <summary>
		/// 生データ。
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		string RawData {get;}

		/// <summary>
		/// 動画IDの文字列配列を取得する。
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		string[] VideoIds{get;}

		/// <summary>
		/// 広告情報を取得します。
		/// </summary>
		[System.Runtime.InteropServices.DispId(3)]
		NicoAdvertisements Advertisements{get;}
	}
}
