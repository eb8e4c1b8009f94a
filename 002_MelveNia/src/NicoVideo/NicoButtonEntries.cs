using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace MelveNia.NicoVideo
{
	/// <summary>
	/// <see cref="NicoRange.Buttons"/> のスレッド情報を No 順に保持します。
	/// </summary>
	[ComDefaultInterface(typeof(INicoButtonEntries))]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class NicoButtonEntries : NicoEntries<NicoButtonEntry>, INicoButtonEntries
	{
		/// <summary>
		/// This explicit implementation forwards to the base GetEnumerator, so callers using
		/// INicoButtonEntries enumerate the same entries in No order.
		/// </summary>
		IEnumerator INicoButtonEntries.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
