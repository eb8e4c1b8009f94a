/*
 * Provides COM-visible event arguments for a finished thumbnail HTML request, pairing the HTTP
 * response with its parsed contents, and the exception raised when the thumbnail tag cannot be
 * obtained.
 */
using System;
using System.Runtime.InteropServices;

using MelveNia.Net;

namespace MelveNia.NicoVideo
{
    #region ThumbnailHtmlCompletedEventArgs

    /// <summary>
    /// ClassInterfaceType.None together with ComDefaultInterface means COM clients reach this class
    /// only through IThumbnailHtmlCompletedEventArgs.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true), ComDefaultInterface(typeof(IThumbnailHtmlCompletedEventArgs))]
    public class ThumbnailHtmlCompletedEventArgs : AsyncHttpEventArgs<ThumbnailHtmlResponse, ThumbnailHtmlContents>, IThumbnailHtmlCompletedEventArgs
    {
        public ThumbnailHtmlCompletedEventArgs(ThumbnailHtmlResponse response, ThumbnailHtmlContents contents) :
            base(response, contents)
        { }

        public virtual bool LoggedIn
        {
            get
            {
                // Recomputed from the response headers on every read; nothing is cached.
                return NicoSessionInfo.IsLoggedIn(Response.Headers);
            }
        }
    }

    #endregion

    #region 例外

    [ComVisible(false), Serializable]
    public class ThumbnailHtmlException : AsyncWebException
    {
        protected const string DefaultMessage = "サムネイルタグを取得できませんでした。";

        /// <summary>
        /// Constructors without a message fall back to DefaultMessage.
        /// </summary>
        public ThumbnailHtmlException() :
            base(DefaultMessage) 
        { }

        public ThumbnailHtmlException(string message) :
            base(message) 
        { }

        public ThumbnailHtmlException(Exception innerException) :
            base(DefaultMessage, innerException) 
        { }

        public ThumbnailHtmlException(string message, Exception innerException) :
            base(message, innerException) 
        { }

        protected ThumbnailHtmlException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
            base(info, context) 
        { }
    }

    #endregion
}
