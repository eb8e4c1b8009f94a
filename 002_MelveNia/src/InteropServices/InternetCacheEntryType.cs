using System;

namespace MelveNia.InteropServices {

	/// <summary>
	/// Cache entry type bits; combine by OR.
	/// </summary>
	[Flags]
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum InternetCacheEntryType : uint {
		NORMAL_CACHE_ENTRY = 0x00000001,
		EDITED_CACHE_ENTRY = 0x00000008,
		TRACK_OFFLINE_CACHE_ENTRY = 0x00000010,
		TRACK_ONLINE_CACHE_ENTRY = 0x00000020,
		STICKY_CACHE_ENTRY = 0x00000004,
		SPARSE_CACHE_ENTRY = 0x00010000,
		COOKIE_CACHE_ENTRY = 0x00100000,
		URLHISTORY_CACHE_ENTRY = 0x00200000,
		/// <summary>
		/// Default filter; it leaves out EDITED and SPARSE entries, so with the bits shown it
		/// equals 0x00300035.
		/// </summary>
		URLCACHE_FIND_DEFAULT_FILTER = NORMAL_CACHE_ENTRY | TRACK_OFFLINE_CACHE_ENTRY | TRACK_ONLINE_CACHE_ENTRY | STICKY_CACHE_ENTRY | COOKIE_CACHE_ENTRY | URLHISTORY_CACHE_ENTRY
	}
}
