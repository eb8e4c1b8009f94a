using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using MelveNia.InteropServices;

namespace MelveNia
{
	/// <summary>
	/// ストリームを扱うヘルパー メソッドを提供します。
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public static class StreamHelper
	{
		/// <summary>
		/// NTFS の代替データ ストリーム ("file:stream" 形式のパス) を開きます。
		/// </summary>
		/// <param name="path">ストリームへの絶対パス</param>
		/// <param name="mode">ストリームを開く方法</param>
		/// <param name="access">ストリームへのアクセス方法</param>
		/// <returns>ストリームの FileStream。</returns>
		/// <exception cref="IOException">ストリームを開けませんでした (FileNotFoundException など)。</exception>
		/// <exception cref="UnauthorizedAccessException">アクセスが拒否されました。</exception>
		public static FileStream GetNtfsFileStream(string path, FileMode mode, FileAccess access)
		{
			// FileStream refuses the ':' of a stream name, so the handle comes from CreateFile.
			// The \\?\ prefix passes the path through unparsed, as in VideoFileInfo.
			const string prefix = @"\\?\";
			SafeFileHandle handle = NativeMethods.CreateFile(
				prefix + path,
				ApiHelper.EnumConvert(access),
				ApiHelper.EnumConvert(FileShare.Read),
				IntPtr.Zero,
				ApiHelper.EnumConvert(mode),
				FlagsAndAttributesAPI.NONE,
				IntPtr.Zero);
			// The Win32 error becomes the matching .NET exception (FileNotFoundException, ...).
			if (handle.IsInvalid)
				Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
			return new FileStream(handle, access);
		}
	}
}
