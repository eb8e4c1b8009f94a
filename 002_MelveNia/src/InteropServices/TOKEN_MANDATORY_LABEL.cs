namespace MelveNia.InteropServices {
	/// <summary>
	/// The integrity level of a token; Label.Attributes holds SE_GROUP_INTEGRITY.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public struct TOKEN_MANDATORY_LABEL {
		public SID_AND_ATTRIBUTES Label;
	}
}
