namespace MelveNia.NicoVideo
{
	/// <summary>
	/// 動画関連情報の応答を表すインターフェイスです。
	/// 取得オプションによってはすべての情報が入っているとは限らないので注意。
	/// 詳しく知りたいときは、WebFeed.dll内のRelation.csを見ればいい。
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("0F5BEC67-5695-4b56-A6C1-CAE90E658FF1")]
	public interface IGetRelationContents
	{
		/// <summary>
		/// 取得した関連情報（FetchOptions.CookedRelationの場合はXol）の生データを取得する。
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		string RawData { get;}

		/// <summary>
		/// 動画IDを取得する。
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		string VideoId{get;}

		/// <summary>
		/// スレッドID（chXXXX）を取得する。
		/// </summary>
		[System.Runtime.InteropServices.DispId(3)]
		string ThreadId{get;}

		/// <summary>
		/// 検索結果の数
		/// </summary>
		[System.Runtime.InteropServices.DispId(4)]
		int Total{get;}

		/// <summary>
		/// ソート順の種類
		/// </summary>
		[System.Runtime.InteropServices.DispId(5)]
		NicoRelationSort Sort{get;}

		/// <summary>
		/// ソート順
		/// </summary>
		[System.Runtime.InteropServices.DispId(6)]
		NicoRelationOrder Order{get;}

		/// <summary>
		/// ページ数
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		int Page{get;}

		/// <summary>
		/// 関連項目のリストを取得する。
		/// </summary>
		[System.Runtime.InteropServices.DispId(8)]
		NicoRelations Relations{get;}
	}
}
