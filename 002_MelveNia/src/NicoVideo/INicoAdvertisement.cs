namespace MelveNia.NicoVideo
{
	/// <summary>
	/// Nicoの広告情報を表すインターフェイスです。
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("E1EE8CC5-DD58-4a54-A566-2A79EA94BC4D")]
	public interface INicoAdvertisement
	{
		/// <summary>
		/// 動画IDを取得する。
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		string VideoId{get;}

		/// <summary>
		/// ポイントを取得する。
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		int Point{get;}

		/// <summary>
		/// キャッチフレーズを取得する。
		/// </summary>
		[System.Runtime.InteropServices.DispId(3)]
		string Catchphrase{get;}

		/// <summary>
		/// レベルを取得する。
		/// </summary>
		[System.Runtime.InteropServices.DispId(4)]
		int Level{get;}
	}
}
