namespace MelveNia.NicoVideo
{
	/// <summary>
	/// スポンサーセッション投稿状態情報の応答を表すインターフェイスです。
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("183DE53E-6946-42a4-8D6F-48E7691C92ED")]
	public interface IGetSponsorContents {
		/// <summary>
		/// 生データ。
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		string RawData { get;}

		/// <summary>
		/// 動画ID。
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		string VideoId{get;}

		/// <summary>
		/// 依頼担当者数。
		/// </summary>
		[System.Runtime.InteropServices.DispId(3)]
		int RequestCount{get;}

		/// <summary>
		/// 応募担当者数。
		/// </summary>
		[System.Runtime.InteropServices.DispId(4)]
		int ResponseCount{get;}

		/// <summary>
		/// 利用可能数。
		/// </summary>
		[System.Runtime.InteropServices.DispId(5)]
		int AvailableCount{get;}

		/// <summary>
		/// スポンサーセッション状態情報。
		/// </summary>
		[System.Runtime.InteropServices.DispId(6)]
		NicoSponsors Sponsors{get;}
	}
}
