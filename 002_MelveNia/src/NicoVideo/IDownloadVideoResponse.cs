using System;
using MelveNia.Net;


namespace MelveNia.NicoVideo
{
	/// <summary>
	/// DownloadVideoAsyncの要求に対する応答を表すインターフェイスです。
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("DB9D69FE-717F-481b-AB0F-6E7C9B83C802")]
	public interface IDownloadVideoResponse
	{
		/// <summary>
		/// リクエストを識別するタスクIDを取得します。
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		int TaskId { get;}

		/// <summary>
		/// リクエストがキャンセルされたかどうかを取得します。
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		bool Cancelled{get;}

		/// <summary>
		/// 非同期処理が完了しているかどうかを取得します。
		/// </summary>
		[System.Runtime.InteropServices.DispId(3)]
		bool IsCompleted{get;}

		/// <summary>
		/// エラー情報の取得。
		/// </summary>
		[System.Runtime.InteropServices.DispId(4)]
		ExceptionInfo Error{get;}

		/// <summary>
		/// レスポンスのコンテンツを取得する。
		/// </summary>
		[System.Runtime.InteropServices.DispId(5)]
		DownloadVideoContents Contents{get;}

		// HttpWebResponseのプロパティ

		/// <summary>
		/// レスポンスの文字セットを取得します。
		/// </summary>
		[System.Runtime.InteropServices.DispId(6)]
		string CharacterSet{get;}

		/// <summary>
		/// コンテントの表示方法を取得します。
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		ContentDisposition ContentDisposition{get;}

		/// <summary>
		/// レスポンスで使用されているコンテンツ エンコーディングの方法を取得します。
		/// </summary>
		[System.Runtime.InteropServices.DispId(8)]
		string ContentEncoding{get;}

		/// <summary>
		/// レスポンスに含まれているバイト数を取得します。
		/// </summary>
		[System.Runtime.InteropServices.DispId(9)]
		int ContentLength{get;}

		/// <summary>
		/// レスポンス ストリームのコンテンツの MIME 型を取得します。
		/// </summary>
		[System.Runtime.InteropServices.DispId(10)]
		string ContentType{get;}

		/// <summary>
		/// リクエストに関連付けられているクッキーを取得します。
		/// </summary>
		[System.Runtime.InteropServices.DispId(11)]
		WebCookieCollection Cookies{get;}

		/// <summary>
		/// このメソッドによって返されるプロトコルヘッダーを取得します。
		/// </summary>
		[System.Runtime.InteropServices.DispId(12)]
		WebHeaders Headers{get;}

		/// <summary>
		/// リクエストしたデータがキャッシュから返されるかどうかに関係なく true を返します。
		/// </summary>
		[System.Runtime.InteropServices.DispId(13)]
		bool IsFromCache{get;}

		/// <summary>
		/// リクエストに対する応答が相互認証されているクライアントおよびサーバーからのものかどうかを示す值を取得する。
		/// </summary>
		[System.Runtime.InteropServices.DispId(14)]
		bool IsMutuallyAuthenticated{get;}

		/// <summary>
		/// 送信されたデータが変更された日付と時刻を取得します。
		/// </summary>
		[System.Runtime.InteropServices.DispId(15)]
		DateTime LastModified{get;}

		/// <summary>
		/// リクエストに使用する HTTP メソッドを取得します。
		/// </summary>
		[System.Runtime.InteropServices.DispId(16)]
		string Method{get;}

		/// <summary>
		/// HTTP プロトコルのバージョンを取得します。
		/// </summary>
		[System.Runtime.InteropServices.DispId(17)]
		string ProtocolVersion{get;}

		/// <summary>
		/// インターネット リソースの URI を取得します。
		/// </summary>
		[System.Runtime.InteropServices.DispId(18)]
		string ResponseUri{get;}

		/// <summary>
		/// レスポンスを送信したサーバーの名前を取得します。
		/// </summary>
		[System.Runtime.InteropServices.DispId(19)]
		string Server{get;}

		/// <summary>
		/// HTTP のステータスコードを取得します。
		/// </summary>
		[System.Runtime.InteropServices.DispId(20)]
		int StatusCode{get;}

		/// <summary>
		/// HTTP 応答に付随する状態のテキストを取得します。
		/// </summary>
		[System.Runtime.InteropServices.DispId(21)]
		string StatusDescription{get;}
	}
}
