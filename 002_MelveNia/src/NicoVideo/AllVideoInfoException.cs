/*
 * A serializable exception type for failing to obtain all-video information, built on
 * AsyncWebException and hidden from COM.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using MelveNia.Net;

namespace MelveNia.NicoVideo
{
    [Serializable]
    [ComVisible(false)]
    public class AllVideoInfoException : AsyncWebException
    {
        /// <summary>
        /// The fallback message, used by the parameterless constructor and by the constructor that
        /// takes only an inner exception.
        /// </summary>
        protected const string DefaultMessage = "全動画情報を取得できませんでした。";

        public AllVideoInfoException() :
            base(DefaultMessage)
        {
        }

        public AllVideoInfoException(string message) :
            base(message)
        {
        }

        /// <summary>
        /// Keeps the default message while recording the underlying failure as the inner exception.
        /// </summary>
        public AllVideoInfoException(System.Exception innerException) :
            base(DefaultMessage, innerException)
        {
        }

        public AllVideoInfoException(string message, System.Exception innerException) :
            base(message, innerException)
        {
        }

        /// <summary>
        /// The deserialization constructor, which lets instances cross serialization boundaries as
        /// the Serializable attribute allows.
        /// </summary>
        protected AllVideoInfoException(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
        }
    }
}
