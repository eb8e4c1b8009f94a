/*
 * Represents a failure because a file already exists; the constructors that take no message use
 * the shared default message, and the others pass their arguments straight to the Exception
 * constructors.
 */
using System;
using System.Runtime.InteropServices;

namespace MelveNia
{
    /// <summary>
    /// 既に存在するファイルを指定された
    /// 場合にスローされます
    /// </summary>
    [Serializable, ComVisible(false)]
    public class FileExistsException : Exception
    {
        protected const string DefaultMessage = "ファイルは既に存在しています。";

        public FileExistsException() : base(DefaultMessage)
        {
        }

        public FileExistsException(string message) : base(message)
        {
        }

        public FileExistsException(Exception innerException) 
            : base(DefaultMessage, innerException)
        {
        }

        public FileExistsException(string message, Exception innerException) 
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Called by the runtime when a serialized instance of this Serializable exception is
        /// restored, rebuilding the message and inner exception from the stored data.
        /// </summary>
        protected FileExistsException(
                System.Runtime.Serialization.SerializationInfo info, 
                System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
