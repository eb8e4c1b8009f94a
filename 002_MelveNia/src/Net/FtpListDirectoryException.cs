/*
 * Reports that directory entries could not be retrieved, deriving from AsyncWebException so
 * handlers for that base also catch it; constructors given no message fall back to the default
 * text.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
	[Serializable]
	[ComVisible(false)]
	public class FtpListDirectoryException : AsyncWebException
	{
		protected const string DefaultMessage = "ディレクトリエントリを取得できませんでした。";

		#region "プロパティ・メソッド等"

		public FtpListDirectoryException() : base(DefaultMessage)
		{
		}

		public FtpListDirectoryException(string message) : base(message)
		{
		}

		/// <summary>
		/// Keeps the default text while chaining the underlying failure as the inner exception.
		/// </summary>
		public FtpListDirectoryException(Exception innerException) : base(DefaultMessage, innerException)
		{
		}

		public FtpListDirectoryException(string message, Exception innerException) : base(message, innerException)
		{
		}

		protected FtpListDirectoryException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		#endregion
	}
}
