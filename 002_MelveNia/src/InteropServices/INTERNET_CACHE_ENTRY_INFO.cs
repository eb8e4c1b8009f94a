using System.Runtime.InteropServices;

namespace MelveNia.InteropServices {

	/// <summary>
	/// An Internet Explorer cache entry. The strings are copied out when the structure is read, so
	/// it stays valid after the buffer it came from is freed.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	[System.Runtime.InteropServices.ComVisible(false)]
	public struct INTERNET_CACHE_ENTRY_INFO {
		public uint dwStructSize;
		public string lpszSourceUrlName;
		public string lpszLocalFileName;
		public InternetCacheEntryType CacheEntryType;
		public uint dwUseCount;
		public uint dwHitRate;
		public uint dwSizeLow;
		public uint dwSizeHigh;
		public FILETIME LastModifiedTime;
		public FILETIME ExpireTime;
		public FILETIME LastAccessTime;
		public FILETIME LastSyncTime;
		public string lpHeaderInfo;
		public uint dwHeaderInfoSize;
		public string lpszFileExtension;
		/// <summary>Shares its place with dwReserved.</summary>
		public uint dwExemptDelta;
	}
}
