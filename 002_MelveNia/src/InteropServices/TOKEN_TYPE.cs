namespace MelveNia.InteropServices {
	/// <summary>
	/// A primary token belongs to a process; an impersonation token is set on a thread.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum TOKEN_TYPE {
		TokenPrimary = 1,
		TokenImpersonation = 2
	}
}
