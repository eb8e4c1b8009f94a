/*
 * Defines an ArgumentException for an argument whose size is too small. Its constructors either
 * build the message from a fixed format or pass a caller's message and parameter name straight to
 * the base class.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace MelveNia
{
	[
	ComVisible(false),
	Serializable(),
	HostProtection(SecurityAction.LinkDemand, SharedState = true)
	]
	public class ArgumentSmallOfSizeException : ArgumentException
	{
		/// <summary>
		/// The format has one placeholder. The parameterless constructor fills it with an empty
		/// string, and the paramName constructor fills it with the name padded by a space on each
		/// side.
		/// </summary>
		protected const string DefaultMessage = "指定された引数{0}は十分なサイズが確保されていません。";

		public ArgumentSmallOfSizeException()
			: base(string.Format(DefaultMessage, string.Empty))
		{
		}

		/// <summary>
		/// An empty paramName leaves the placeholder empty. This overload puts the name only into
		/// the message text, not into the base ParamName.
		/// </summary>
		public ArgumentSmallOfSizeException(string paramName)
			: base(string.Format(DefaultMessage, ((paramName.Length > 0) ? (" " + paramName + " ") : string.Empty)))
		{
		}

		public ArgumentSmallOfSizeException(string message, string paramName)
			: base(message, paramName)
		{
		}

		public ArgumentSmallOfSizeException(string message, string paramName, Exception innerException)
			: base(message, paramName, innerException)
		{
		}

		protected ArgumentSmallOfSizeException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
