namespace MelveNia.NicoVideo
{
	/// <summary>
	/// ログイン状態情報の応答を表すインターフェイスです。
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("6E1790ED-90A8-4013-8EB1-3BB636255F0A")]
	public interface ILoginContents {
		/// <summary>
		/// メールアドレス。
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		string MailAddress { get;}

		/// <summary>
		/// パスワード。
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		string Password { get;}

		/// <summary>
		/// ログイン状態。
		/// </summary>
		[System.Runtime.InteropServices.DispId(3)]
		bool LoggedIn { get;}

		/// <summary>
		/// ユーザーID。
		/// </summary>
		[System.Runtime.InteropServices.DispId(4)]
		string UserId { get;}
	}
}
