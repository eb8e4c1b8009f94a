namespace MelveNia.NicoVideo
{
	/// <summary>
	/// ログイン状態情報の応答を表すインターフェイスです。
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("65ACCDC6-70A8-431b-AC3D-BF473656F9EF")]
	public interface ILoginStateContents {
		/// <summary>
		/// ログイン状態。
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		bool LoggedIn{get;}

		/// <summary>
		/// ユーザーID。
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		string UserId{get;}
	}
}
