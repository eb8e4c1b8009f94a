using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// 非同期リクエストで発生した例外の情報を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IAsyncWebExceptionEventArgs))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AsyncWebExceptionEventArgs : EventArgs, IAsyncWebExceptionEventArgs
    {
        private readonly int _taskId;
        private readonly Exception _error;

        /// <summary>
        /// error is stored as given, without a null check.
        /// </summary>
        public AsyncWebExceptionEventArgs(int taskId, Exception error)
        {
            _taskId = taskId;
            _error = error;
        }

        /// <summary>
        /// 例外を発生したタスクの ID を取得します。
        /// </summary>
        public int TaskId { get { return _taskId; } }
        /// <summary>
        /// 発生した例外を取得します。
        /// </summary>
        public Exception Error { get { return _error; } }
        /// <summary>
        /// Builds a new wrapper on each read, even when _error is null.
        /// </summary>
        ExceptionInfo IAsyncWebExceptionEventArgs.Error { get { return new ExceptionInfo(_error); } }
    }
}
