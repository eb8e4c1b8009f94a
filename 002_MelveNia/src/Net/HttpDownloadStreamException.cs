/*
 * Exception type for failed asynchronous stream downloads; each constructor hands its message and
 * inner exception straight to AsyncWebException.
 */
namespace MelveNia.Net
{
    using System;
    using System.Runtime.Serialization;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    [Serializable]
    public class HttpDownloadStreamException : AsyncWebException
    {
        /// <summary>
        /// Used by the constructors that take no message, so they still produce descriptive text.
        /// </summary>
        protected const string DefaultMessage = "コンテンツをダウンロードできませんでした。";

        public HttpDownloadStreamException() : base(DefaultMessage)
        {
        }

        public HttpDownloadStreamException(string message) : base(message)
        {
        }

        public HttpDownloadStreamException(Exception innerException) : base(DefaultMessage, innerException)
        {
        }

        public HttpDownloadStreamException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Lets serialization rebuild the exception, which the Serializable attribute requires.
        /// </summary>
        protected HttpDownloadStreamException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
