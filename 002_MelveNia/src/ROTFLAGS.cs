using System;

namespace MelveNia
{
	/// <summary>
	/// IRunningObjectTable.Register の登録フラグ
	/// </summary>
	[Flags]
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum ROTFLAGS
	{
		/// <summary>ROT がオブジェクトへの強参照を保持する</summary>
		ROTFLAGS_REGISTRATIONKEEPSALIVE = 0x1,

		/// <summary>どのクライアントからも参照できる</summary>
		ROTFLAGS_ALLOWANYCLIENT = 0x2
	}
}
