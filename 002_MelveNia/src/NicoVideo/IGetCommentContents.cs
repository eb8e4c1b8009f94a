using System;

namespace MelveNia.NicoVideo
{
	/// <summary>
	/// 標準動画情報の応答を表すインターフェイスです。
	/// 詳しく知りたいときは、WebFeed.dll内のStandardVideoInfo.csを見ればいい。
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("A3B29DC8-EFDD-4657-83E1-F879CAAD802F")]
	public interface IGetCommentContents {
		/// <summary>
		/// 動画情報を取得した日時を取得する。
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		DateTime AccessTime { get;}

		/// <summary>
		/// エラーコードを表す文字列の取得。
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		string ErrorCode { get;}

		/// <summary>
		/// 動画の削除状態を表す値を取得する。
		/// </summary>
		[System.Runtime.InteropServices.DispId(3)]
		NicoDeletedStatus Deleted { get;}

		/// <summary>
		/// 動画IDを取得する。
		/// </summary>
		[System.Runtime.InteropServices.DispId(4)]
		string VideoId { get;}

		/// <summary>
		/// スレッドIDを文字列の取得。
		/// </summary>
		[System.Runtime.InteropServices.DispId(5)]
		string ThreadId { get;}

		/// <summary>
		/// オプションのスレッドIDを取得する。
		/// </summary>
		[System.Runtime.InteropServices.DispId(6)]
		string OptionalId { get;}

		/// <summary>
		/// NicoScriptのスレッドIDを取得する。
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		string NicoScriptId { get;}

		/// <summary>
		/// タイトルの取得
		/// </summary>
		[System.Runtime.InteropServices.DispId(8)]
		string Title { get;}

		/// <summary>
		/// プレミアム動画かどうかを取得する。
		/// </summary>
		[System.Runtime.InteropServices.DispId(9)]
		bool IsPremium { get;}

		/// <summary>
		/// メッセージサーバを取得する
		/// </summary>
		[System.Runtime.InteropServices.DispId(10)]
		string MessageServer { get;}

		/// <summary>
		/// コミュニティ動画かどうかを取得する。
		/// </summary>
		[System.Runtime.InteropServices.DispId(11)]
		bool IsCommunity { get;}
		
		/// <summary>
		/// オプションのキーを取得する。
		/// </summary>
		[System.Runtime.InteropServices.DispId(12)]
		string OptionalKey { get;}

		/// <summary>
		/// スレッドの過去ログ取得用キーを取得する。
		/// </summary>
		[System.Runtime.InteropServices.DispId(13)]
		string ThreadWaybackKey { get;}

		/// <summary>
		/// 再生数を取得する
		/// </summary>
		[System.Runtime.InteropServices.DispId(14)]
		int ViewCount { get;}

		/// <summary>
		/// マイリスト数を取得する
		/// </summary>
		[System.Runtime.InteropServices.DispId(15)]
		int MylistCount { get;}

		/// <summary>
		/// スレッド情報を取得する。
		/// </summary>
		[System.Runtime.InteropServices.DispId(16)]
		NicoThread Thread { get;}

		/// <summary>
		/// COM callers that bind late reach this property through DispId 17, so the number must
		/// stay fixed and unique within this interface. Renumbering or reusing it would silently
		/// send those callers to a different member. The value is an int, so whatever it holds must
		/// fit in 32 bits.
		/// </summary>
		[System.Runtime.InteropServices.DispId(17)]
		int When { get;}

		/// <summary>
		/// ひょっとしたら、毎回の取得分数かもしれない。
		/// </summary>
		[System.Runtime.InteropServices.DispId(18)]
		int ResFrom { get;}

		/// <summary>
		/// スレッドの種類を取得する。
		/// </summary>
		[System.Runtime.InteropServices.DispId(19)]
		NicoThreadType ThreadType { get;}
	}
}
