namespace MelveNia.InteropServices {
	/// <summary>
	/// The user of a token. It has the same layout as TOKEN_MANDATORY_LABEL.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public struct TOKEN_USER {
		public SID_AND_ATTRIBUTES User;
	}
}
