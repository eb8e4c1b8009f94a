/*
 * Event data for a failed task, holding the task's id and the captured error.
 */
using System;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    [Guid("49B1477B-4AD1-43b2-B813-C3E7651B645D")]
    public interface IAsyncWebExceptionEventArgs
    {
        [DispId(1)]
        int TaskId { get; }

        [DispId(2)]
        ExceptionInfo Error { get; }
    }
}
