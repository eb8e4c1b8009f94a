namespace MelveNia.InteropServices {
	/// <summary>
	/// The kind of information GetTokenInformation and SetTokenInformation read or write.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum TOKEN_INFORMATION_CLASS {
		/// <summary>A TOKEN_MANDATORY_LABEL.</summary>
		TokenIntegrityLevel = 25
	}
}
