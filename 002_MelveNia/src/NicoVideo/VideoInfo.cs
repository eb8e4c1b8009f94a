/*
 * Wraps the result of an HTTP GET for video information. VideoInfoResponse holds the request, the
 * WebResponse and the parsed VideoInfoContents through its NicoHttpResponse base.
 * VideoInfoCompletedEventArgs passes that response and its contents to handlers when the
 * asynchronous operation completes. VideoInfoException reports a failed retrieval and uses a fixed
 * default message when none is given. IVideoInfoResponse is the COM default interface of
 * VideoInfoResponse, so COM clients see only its explicit members, which turn the WebResponse's
 * values into ints, strings and wrapper objects. The response and the event args both answer
 * LoggedIn by passing response headers to NicoSessionInfo.IsLoggedIn.
 */
#region

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using MelveNia.Net;

#endregion

namespace MelveNia.NicoVideo
{
    /// <summary>
    ///     動画情報取得時の HTTP GET 接続アクセス結果を表します。
    /// </summary>
    [ComVisible(true)]
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    [ComDefaultInterface(typeof (IVideoInfoResponse))]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeConverter(typeof (ExpandableObjectConverter))]
    public class VideoInfoResponse : NicoHttpResponse<VideoInfoContents>, IVideoInfoResponse
    {
        #region コンストラクタ

        /// <summary>
        ///     指定した <see cref="AsyncWebRequest" />、<see cref="WebResponse" />、 動画情報の内容を使用して
        ///     VideoInfoResponse クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="request">AsyncWebRequest オブジェクト。</param>
        /// <param name="response">WebResponse オブジェクト。</param>
        /// <param name="contents">動画情報の内容。</param>
        public VideoInfoResponse(AsyncWebRequest request, WebResponse response, VideoInfoContents contents)
            : base(request, response, contents)
        {
        }

        #endregion

        #region IVideoInfoResponse メンバ

        /// <summary>
        /// Gives COM callers an ExceptionInfo wrapper instead of a raw .NET Exception.
        /// </summary>
        ExceptionInfo IVideoInfoResponse.Error
        {
            get
            {
                // When the request recorded no error, the property yields null and creates no
                // wrapper.
                if (Error != null)
                {
                    return new ExceptionInfo(Error);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns the same contents object the base class holds, so COM and .NET callers share one
        /// instance.
        /// </summary>
        VideoInfoContents IVideoInfoResponse.Contents
        {
            get { return Contents; }
        }

        int IVideoInfoResponse.ContentLength
        {
            // ContentLength is a long on WebResponse, and the cast narrows it to int for the
            // interface. Like every member below that reads InnerResponse, it first sends the
            // response through RaiseExceptionIfNecessary.
            get { return (int) RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ContentLength; }
        }

        WebCookieCollection IVideoInfoResponse.Cookies
        {
            // Asks for HttpWebResponse rather than WebResponse because Cookies exists only on the
            // HTTP subclass. The collection is wrapped in WebCookieCollection for COM clients.
            get { return new WebCookieCollection(RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).Cookies); }
        }

        WebHeaders IVideoInfoResponse.Headers
        {
            // Headers is defined on WebResponse itself, so the base type is enough here. The
            // header collection is wrapped in WebHeaders.
            get { return new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(InnerResponse).Headers); }
        }

        string IVideoInfoResponse.ProtocolVersion
        {
            // Version.ToString yields text such as "1.1" for an HTTP/1.1 response.
            get { return RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).ProtocolVersion.ToString(); }
        }

        string IVideoInfoResponse.ResponseUri
        {
            // ResponseUri can differ from the requested address after a redirect, and AbsoluteUri
            // turns it into a plain string.
            get { return RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ResponseUri.AbsoluteUri; }
        }

        int IVideoInfoResponse.StatusCode
        {
            // Casting the HttpStatusCode enum yields the numeric code. For example,
            // HttpStatusCode.NotFound becomes 404.
            get { return (int) RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).StatusCode; }
        }

        #endregion

        #region プロパティ

        /// <summary>
        ///     有効な会員セッション Cookie が応答ヘッダーに含まれていることを示す値を取得します。
        /// </summary>
        public virtual bool LoggedIn
        {
            // Reads the headers straight from the inner response, so it goes through the same
            // RaiseExceptionIfNecessary step as the interface members above.
            get { return NicoSessionInfo.IsLoggedIn(RaiseExceptionIfNecessary<WebResponse>(InnerResponse).Headers); }
        }

        #endregion
    }

    /// <summary>
    ///     動画情報を要求した際の非同期処理操作が完了したことを伝える <see
    ///     cref="AsyncHttpEventArgs{TResponse, TContents}" />。
    /// </summary>
    [ComVisible(true)]
    [ComDefaultInterface(typeof (IVideoInfoCompletedEventArgs))]
    [ClassInterface(ClassInterfaceType.None)]
    public class VideoInfoCompletedEventArgs : AsyncHttpEventArgs<VideoInfoResponse, VideoInfoContents>,
                                               IVideoInfoCompletedEventArgs
    {
        /// <summary>
        ///     指定した <see cref="VideoInfoResponse" /> と サーバから受け取った動画情報の内容を使用して VideoInfoCompletedEventArgs クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="response">HTTP GET 接続アクセス結果。</param>
        /// <param name="contents">応答の内容。</param>
        public VideoInfoCompletedEventArgs(VideoInfoResponse response, VideoInfoContents contents)
            : base(response, contents)
        {
        }

        #region プロパティ

        /// <summary>
        ///     応答ヘッダーに有効な会員セッション Cookie が含まれていることを示す値を取得します。
        /// </summary>
        public virtual bool LoggedIn
        {
            // Checks the headers exposed by the wrapped Response rather than a raw WebResponse.
            // The session decision itself is left to NicoSessionInfo.IsLoggedIn.
            get { return NicoSessionInfo.IsLoggedIn(Response.Headers); }
        }

        #endregion
    }


    /// <summary>
    ///     動画情報の取得に失敗したときに発生する例外を表します。
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class VideoInfoException : AsyncWebException
    {
        #region Constants

        /// <summary>
        ///     既定のエラーメッセージ。
        /// </summary>
        protected const string DefaultMessage = "動画情報を取得できませんでした。";

        #endregion

        #region コンストラクタ

        /// <summary>
        ///     VideoInfoException クラスの既定値の属性により、 VideoInfoException クラスの新しいインスタンスを初期化します。
        /// </summary>
        public VideoInfoException()
            : base(DefaultMessage)
        {
        }

        /// <summary>
        ///     指定したメッセージを使用して、 VideoInfoException クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">
        ///     例外が発生する原因を説明するメッセージ。
        /// </param>
        public VideoInfoException(string message)
            : base(message)
        {
        }

        /// <summary>
        ///     指定した内部例外への参照を格納して、 VideoInfoException クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="innerException">
        ///     現在の例外の原因である例外。
        /// </param>
        public VideoInfoException(Exception innerException)
            : base(DefaultMessage, innerException)
        {
        }

        /// <summary>
        ///     指定したメッセージと内部例外を使用して、 VideoInfoException クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">
        ///     例外が発生する原因を説明するメッセージ。
        /// </param>
        /// <param name="innerException">
        ///     現在の例外の原因である例外。
        /// </param>
        public VideoInfoException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        ///     指定したシリアル化および逆シリアル化した値を使用して、 VideoInfoException クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="info">SerializationInfo オブジェクト。</param>
        /// <param name="context">StreamingContext 構造体。</param>
        protected VideoInfoException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}
