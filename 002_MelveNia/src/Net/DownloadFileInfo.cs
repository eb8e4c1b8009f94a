using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
	/// <summary>
	/// Represents the file download information downloaded from the internet.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[ComVisible(false)]
	public class DownloadFileInfo
	{
		private IFormatAnalyzer _formatAnalyzer;
		private string _targetUrl;
		private string _referer;
		private string _tempPath;
		private string _fullPath;
		private long _size;
		private long _download;
		private long _milliseconds;
		private string _cachePath;
		private long _cacheSize;
		private long _cacheDownload;
		private long _cacheMilliseconds;

		/// <summary>
		/// Initializes a new instance of the MelveNia.Net.DownloadFileInfo class.
		/// </summary>
		public DownloadFileInfo()
		{
			// String fields start out empty rather than null, so the Path-based getters and
			// callers comparing with "" work on a fresh instance. _formatAnalyzer stays null until
			// it is set.
			_targetUrl = "";
			_referer = "";
			_tempPath = "";
			_fullPath = "";
			_cachePath = "";
		}

		/// <summary>
		/// Gets or sets the format analyzer of the downloaded file.
		/// </summary>
		public IFormatAnalyzer FormatAnalyzer
		{
			get { return _formatAnalyzer; }
			set { _formatAnalyzer = value; }
		}

		/// <summary>
		/// Gets or sets the target URL of the file to be downloaded.
		/// </summary>
		public string TargetUrl
		{
			get { return _targetUrl; }
			set { _targetUrl = value; }
		}

		/// <summary>
		/// Gets or sets the referring URL of the file to be downloaded.
		/// </summary>
		public string Referer
		{
			get { return _referer; }
			set { _referer = value; }
		}

		/// <summary>
		/// Gets the directory path of the downloaded file.
		/// </summary>
		public string Directory
		{
			// Derived from FullPath on each read and never cached. With FullPath "C:\dl\a.zip"
			// this gives "C:\dl". An empty FullPath makes Path.GetDirectoryName return null.
			get { return Path.GetDirectoryName(_fullPath); }
		}

		/// <summary>
		/// Gets the file name of the downloaded file.
		/// </summary>
		public string FileName
		{
			// The extension is dropped: "C:\dl\a.zip" gives "a". Use FileExt for ".zip".
			get { return Path.GetFileNameWithoutExtension(_fullPath); }
		}

		/// <summary>
		/// Gets the file name extension of the downloaded file.
		/// </summary>
		public string FileExt
		{
			// Includes the leading dot: "a.zip" gives ".zip". A path with no extension gives an
			// empty string.
			get { return Path.GetExtension(_fullPath); }
		}

		/// <summary>
		/// Gets or sets the temporary save path of the downloaded file.
		/// </summary>
		public string TempPath
		{
			get { return _tempPath; }
			set { _tempPath = value; }
		}

		/// <summary>
		/// Gets or sets the save path of the downloaded file.
		/// </summary>
		public string FullPath
		{
			get { return _fullPath; }
			set { _fullPath = value; }
		}

		/// <summary>
		/// Gets or sets the size of the file that is downloaded.
		/// </summary>
		public long Size
		{
			get { return _size; }
			set { _size = value; }
		}

		/// <summary>
		/// Gets or sets the downloaded file size.
		/// </summary>
		public long DownloadedSize
		{
			// Backed by _download, so the property name and the field name differ. No check ties
			// this value to Size, so it may go above it.
			get { return _download; }
			set { _download = value; }
		}

		/// <summary>
		/// Gets or sets the number of elapsed milliseconds.
		/// </summary>
		public long Milliseconds
		{
			get { return _milliseconds; }
			set { _milliseconds = value; }
		}

		/// <summary>
		/// Gets or sets the cached file name with the extension (the file exists in internet cache).
		/// </summary>
		public string CachePath
		{
			// This value does not feed the Directory, FileName or FileExt properties; those read
			// only FullPath.
			get { return _cachePath; }
			set { _cachePath = value; }
		}

		/// <summary>
		/// Gets or sets the size of the cached file (the file exists in internet cache).
		/// </summary>
		public long CacheSize
		{
			get { return _cacheSize; }
			set { _cacheSize = value; }
		}

		/// <summary>
		/// Gets or sets the downloaded file size (the file exists in internet cache).
		/// </summary>
		[Browsable(false)]
		public long CacheDownload
		{
			get { return _cacheDownload; }
			set { _cacheDownload = value; }
		}

		/// <summary>
		/// Gets or sets the number of elapsed milliseconds (the file exists in internet cache).
		/// </summary>
		[Browsable(false)]
		public long CacheMilliseconds
		{
			get { return _cacheMilliseconds; }
			set { _cacheMilliseconds = value; }
		}
	}
}
