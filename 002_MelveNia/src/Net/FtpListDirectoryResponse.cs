using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// ディレクトリ一覧の取得の戻り値のオブジェクトです。
    /// </summary>
    [ComDefaultInterface(typeof(IFtpListDirectoryResponse))]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class FtpListDirectoryResponse : AsyncFtpResponse<FtpListDirectoryContents>, IFtpListDirectoryResponse
    {
        /// <summary>
        /// These explicit members serve COM callers. Error is wrapped in ExceptionInfo and is null
        /// when the request had no error.
        /// </summary>
        ExceptionInfo IFtpListDirectoryResponse.Error
        {
            get { return (this.Error != null) ? new ExceptionInfo(this.Error) : null; }
        }

        /// <summary>
        /// The length is narrowed to int for COM, so values beyond 2,147,483,647 do not fit.
        /// </summary>
        int IFtpListDirectoryResponse.ContentLength => (int)(RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ContentLength);

        WebHeaders IFtpListDirectoryResponse.Headers => new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(InnerResponse).Headers);

        string IFtpListDirectoryResponse.ResponseUri => RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ResponseUri.AbsoluteUri;

        /// <summary>
        /// The response is read as FtpWebResponse, and its FtpStatusCode is returned as the numeric
        /// FTP reply code.
        /// </summary>
        int IFtpListDirectoryResponse.StatusCode => (int)RaiseExceptionIfNecessary<FtpWebResponse>(InnerResponse).StatusCode;

        public FtpListDirectoryResponse(AsyncWebRequest request, WebResponse response, FtpListDirectoryContents contents)
            : base(request, response, contents)
        {
        }
    }

    /// <summary>
    /// イベントの引数にする型を表します。
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IFtpListDirectoryCompletedEventArgs))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class FtpListDirectoryCompletedEventArgs : AsyncFtpEventArgs<FtpListDirectoryResponse, FtpListDirectoryContents>, IFtpListDirectoryCompletedEventArgs
    {
        public FtpListDirectoryCompletedEventArgs(FtpListDirectoryResponse response, FtpListDirectoryContents contents)
            : base(response, contents)
        {
        }
    }
}
