/*
 * Signals an argument whose data type is not supported. When only a parameter name is given, the
 * message is built from a format template. The constructors taking a message hand it to
 * ArgumentException unchanged.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace MelveNia
{
	[Serializable]
	[ComVisible(false)]
	public class ArgumentInvalidTypeException : ArgumentException
	{
		protected const string DefaultMessage = "指定された引数{0}のデータ型はサポートされていません。";

		#region "プロパティ・メソッド等"

		public ArgumentInvalidTypeException() : base(string.Format(DefaultMessage, ""))
		{
		}

		/// <summary>
		/// A non-empty name fills {0} padded with a space on each side ("id" becomes " id "), while
		/// null or empty fills nothing; the name goes only into the message, not the base
		/// ParamName.
		/// </summary>
		public ArgumentInvalidTypeException(string paramName) : base(string.Format(DefaultMessage, (!string.IsNullOrEmpty(paramName) ? " " + paramName + " " : "")))
		{
		}

		public ArgumentInvalidTypeException(string message, string paramName) : base(message, paramName)
		{
		}

		public ArgumentInvalidTypeException(string message, string paramName, Exception innerException) : base(message, paramName, innerException)
		{
		}

		protected ArgumentInvalidTypeException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		#endregion
	}
}
