namespace MelveNia.InteropServices {
	/// <summary>
	/// A primary token belongs to a process.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum TOKEN_TYPE {
		TokenPrimary = 1
	}
}
