/*
 * Defines two AsyncWebException subclasses: one for a request that was canceled, one for a missing
 * login or an invalid session.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    #region 例外

    [ComVisible(false), Serializable]
    public class AbortRequestException : AsyncWebException
    {
        protected const string DefaultMessage = "要求は中止されました: 要求がキャンセルされました。";

        /// <summary>
        /// Constructors without a message use DefaultMessage; the ones taking a message pass it
        /// through unchanged.
        /// </summary>
        public AbortRequestException() : base(DefaultMessage) { }

        public AbortRequestException(string message) : base(message) { }

        public AbortRequestException(Exception innerException) : base(DefaultMessage, innerException) { }

        public AbortRequestException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Deserialization constructor, which a [Serializable] exception needs so it can be rebuilt
        /// from SerializationInfo.
        /// </summary>
        protected AbortRequestException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }

    [ComVisible(false), Serializable]
    public class InvalidSessionException : AsyncWebException
    {
        /// <summary>
        /// Passed to the base class only by the constructors that take no message.
        /// </summary>
        protected const string DefaultMessage = "ログインしていないかセッションが無効です。";

        public InvalidSessionException() : base(DefaultMessage) { }

        public InvalidSessionException(string message) : base(message) { }

        public InvalidSessionException(Exception innerException) : base(DefaultMessage, innerException) { }

        public InvalidSessionException(string message, Exception innerException) : base(message, innerException) { }

        protected InvalidSessionException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }

    #endregion
}
