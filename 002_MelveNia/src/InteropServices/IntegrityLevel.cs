/*
 * Ordered integrity levels; declaration order gives None the value 0 and System the value 6.
 */
using MelveNia.Threading;
using System.Security.Principal;

namespace MelveNia.InteropServices {
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum IntegrityLevel {
		None,
		BelowLow,
		Low,
		MediumLow,
		Medium,
		High,
		System
	}
}
