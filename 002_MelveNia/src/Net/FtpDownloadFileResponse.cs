/*
 * Exposes the result of an FTP file download to COM callers through explicit
 * IFtpDownloadFileResponse members, and defines the event argument and exception types used around
 * that download. Each interface member that reads the server reply first passes InnerResponse
 * through RaiseExceptionIfNecessary and then reads length, headers, URI or status code from what
 * it returns. The begin, progress and completed event argument classes carry one
 * FtpDownloadFileResponse together with its FtpDownloadFileContents. FtpDownloadFileException is
 * the serializable error type for a failed download.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace MelveNia.Net
{
    /// <summary>
    /// ファイルのダウンロードの戻り値のオブジェクトです。
    /// </summary>
    [ComDefaultInterface(typeof(IFtpDownloadFileResponse))]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class FtpDownloadFileResponse : AsyncFtpResponse<FtpDownloadFileContents>, MelveNia.Net.IFtpDownloadFileResponse
    {
        /// <summary>
        /// ファイルのダウンロードが失敗したとき起送する情報を返します。
        /// </summary>
        ExceptionInfo IFtpDownloadFileResponse.Error
        {
            get
            {
                // Wraps the stored exception in a new ExceptionInfo on every read, so two reads
                // return different objects; when Error is null the member returns null rather than
                // an empty wrapper.
                if (this.Error != null)
                    return new ExceptionInfo(this.Error);
                return null;
            }
        }

        /// <summary>
        /// FTPのサーバーから返す応答のコンテンツの長さを取得します。
        /// </summary>
        int IFtpDownloadFileResponse.ContentLength => (int)(RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ContentLength);

        /// <summary>
        /// FTPのサーバーから返す応答のヘッダーのコレクションを返します。
        /// </summary>
        WebHeaders IFtpDownloadFileResponse.Headers
        {
            get
            {
                // Builds a new WebHeaders wrapper around the reply headers on every read. Like the
                // other reply members here, it passes InnerResponse through
                // RaiseExceptionIfNecessary first; StatusCode differs only in asking for
                // FtpWebResponse instead of WebResponse, because the status code exists only on
                // the FTP-specific type.
                return new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(InnerResponse).Headers);
            }
        }

        /// <summary>
        /// FTPのサーバーから返す応答もとのURIを取得します。
        /// </summary>
        string IFtpDownloadFileResponse.ResponseUri => RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ResponseUri.AbsoluteUri;

        /// <summary>
        /// FTPのサーバーが返す応答のステータスコードを取得します。
        /// </summary>
        int IFtpDownloadFileResponse.StatusCode => (int)RaiseExceptionIfNecessary<FtpWebResponse>(InnerResponse).StatusCode;

        /// <summary>
        /// Hands the request, the raw WebResponse and the download contents unchanged to the
        /// AsyncFtpResponse base; the interface members above read that response back through
        /// InnerResponse.
        /// </summary>
        public FtpDownloadFileResponse(AsyncWebRequest request, WebResponse response, FtpDownloadFileContents contents)
            : base(request, response, contents)
        {
        }
    }

    /// <summary>
    /// Event arguments for the start of a download. Like the progress and completed types below, it
    /// only forwards the response and contents to AsyncFtpEventArgs and adds no members of its own,
    /// so the three differ only in type and COM interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IFtpDownloadFileBeginEventArgs))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class FtpDownloadFileBeginEventArgs : AsyncFtpEventArgs<FtpDownloadFileResponse, FtpDownloadFileContents>, IFtpDownloadFileBeginEventArgs
    {
        public FtpDownloadFileBeginEventArgs(FtpDownloadFileResponse response, FtpDownloadFileContents contents)
            : base(response, contents)
        {
        }
    }

    /// <summary>
    /// イベントの引数にする型を表します。
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IFtpDownloadFileProgressEventArgs))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class FtpDownloadFileProgressEventArgs : AsyncFtpEventArgs<FtpDownloadFileResponse, FtpDownloadFileContents>, IFtpDownloadFileProgressEventArgs
    {
        #region Constractor

        public FtpDownloadFileProgressEventArgs(FtpDownloadFileResponse response, FtpDownloadFileContents contents)
            : base(response, contents)
        {
        }
        #endregion Constractor
    }

    /// <summary>
    /// イベントの引数にする型を表します。
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IFtpDownloadFileCompletedEventArgs))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class FtpDownloadFileCompletedEventArgs : AsyncFtpEventArgs<FtpDownloadFileResponse, FtpDownloadFileContents>, IFtpDownloadFileCompletedEventArgs
    {
        #region Constractor

        public FtpDownloadFileCompletedEventArgs(FtpDownloadFileResponse response, FtpDownloadFileContents contents)
            : base(response, contents)
        {
        }
        #endregion Constractor
    }

    /// <summary>
    /// ファイルのダウンロードに失敗したときにスローされる例外を表します。
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class FtpDownloadFileException : AsyncWebException
    {
        /// <summary>
        /// Message used by the constructors that receive no message text, whether or not they also
        /// receive an inner exception.
        /// </summary>
        protected const string DefaultMessage = "ファイルをダウンロードできませんでした。";

        #region Constractor

        public FtpDownloadFileException()
            : base(DefaultMessage)
        {
        }

        public FtpDownloadFileException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the default message while carrying the exception that caused the download to fail.
        /// </summary>
        public FtpDownloadFileException(Exception innerException)
            : base(DefaultMessage, innerException)
        {
        }

        public FtpDownloadFileException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Lets the runtime rebuild a [Serializable] exception from serialized data; it adds no
        /// fields and defers entirely to AsyncWebException.
        /// </summary>
        protected FtpDownloadFileException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion Constractor
    }
}
