using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace MelveNia.NicoVideo
{
	/// <summary>
	/// <see cref="NicoRange.Comments"/> のコメント情報をコメント No 順に保持します。
	/// </summary>
	[ComDefaultInterface(typeof(INicoCommentEntries))]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class NicoCommentEntries : NicoEntries<NicoCommentEntry>, INicoCommentEntries
	{
		/// <summary>
		/// Forwards to the base enumerator, so callers using INicoCommentEntries see entries in
		/// comment No order.
		/// </summary>
		IEnumerator INicoCommentEntries.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
