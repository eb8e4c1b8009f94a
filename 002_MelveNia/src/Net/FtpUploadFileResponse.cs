using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// ファイルのアップロードの戻り値のオブジェクトです。
    /// </summary>
    [ComDefaultInterface(typeof(IFtpUploadFileResponse))]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class FtpUploadFileResponse : AsyncFtpResponse<FtpUploadFileContents>, IFtpUploadFileResponse
    {
        /// <summary>
        /// These explicit members serve COM callers. Error is wrapped in ExceptionInfo and is null
        /// when the request had no error.
        /// </summary>
        ExceptionInfo IFtpUploadFileResponse.Error
        {
            get { return (this.Error != null) ? new ExceptionInfo(this.Error) : null; }
        }

        /// <summary>
        /// The length is narrowed to int for COM, so values beyond 2,147,483,647 do not fit.
        /// </summary>
        int IFtpUploadFileResponse.ContentLength => (int)(RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ContentLength);

        WebHeaders IFtpUploadFileResponse.Headers => new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(InnerResponse).Headers);

        string IFtpUploadFileResponse.ResponseUri => RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ResponseUri.AbsoluteUri;

        /// <summary>
        /// The response is read as FtpWebResponse, and its FtpStatusCode is returned as the numeric
        /// FTP reply code.
        /// </summary>
        int IFtpUploadFileResponse.StatusCode => (int)RaiseExceptionIfNecessary<FtpWebResponse>(InnerResponse).StatusCode;

        public FtpUploadFileResponse(AsyncWebRequest request, WebResponse response, FtpUploadFileContents contents)
            : base(request, response, contents)
        {
        }
    }

    /// <summary>
    /// イベントの引数にする型を表します。
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IFtpUploadFileBeginEventArgs))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class FtpUploadFileBeginEventArgs : AsyncFtpEventArgs<FtpUploadFileResponse, FtpUploadFileContents>, IFtpUploadFileBeginEventArgs
    {
        /// <summary>
        /// The begin, progress and completed args only pass their response and contents to the
        /// base. The request hands each of them its single contents object, so all of them show the
        /// same live values.
        /// </summary>
        public FtpUploadFileBeginEventArgs(FtpUploadFileResponse response, FtpUploadFileContents contents)
            : base(response, contents)
        {
        }
    }

    /// <summary>
    /// イベントの引数にする型を表します。
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IFtpUploadFileProgressEventArgs))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class FtpUploadFileProgressEventArgs : AsyncFtpEventArgs<FtpUploadFileResponse, FtpUploadFileContents>, IFtpUploadFileProgressEventArgs
    {
        public FtpUploadFileProgressEventArgs(FtpUploadFileResponse response, FtpUploadFileContents contents)
            : base(response, contents)
        {
        }
    }

    /// <summary>
    /// イベントの引数にする型を表します。
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IFtpUploadFileCompletedEventArgs))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class FtpUploadFileCompletedEventArgs : AsyncFtpEventArgs<FtpUploadFileResponse, FtpUploadFileContents>, IFtpUploadFileCompletedEventArgs
    {
        public FtpUploadFileCompletedEventArgs(FtpUploadFileResponse response, FtpUploadFileContents contents)
            : base(response, contents)
        {
        }
    }
}
