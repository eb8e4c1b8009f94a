/*
 * COM-exposed contract for an asynchronous FTP task. It covers the task's type and id, its
 * completion and cancellation state, the captured error, its timing values, a caller-supplied Tag
 * and a Cancel method. The fixed Guid and DispId numbers are the identifiers that late-bound
 * clients use, so renumbering them would break existing callers.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    [Guid("D2525DE1-238D-4b35-912B-B8134F8A2945")]
    public interface IAsyncFtpRequest
    {
        [DispId(1)]
        int TypeId { get; }

        [DispId(2)]
        int TaskId { get; }

        [DispId(3)]
        bool Asynchronous { get; }

        [DispId(4)]
        int WaitTime { get; }

        [DispId(5)]
        int Interval { get; set; }

        [DispId(6)]
        bool IsCompleted { get; }

        [DispId(7)]
        bool Cancelled { get; }

        [DispId(8)]
        bool IsChildRequest { get; }

        [DispId(9)]
        ExceptionInfo Error { get; }

        [DispId(10)]
        object Tag { get; set; }

        [Description("タスクをキャンセルします。")]
        [DispId(11)]
        void Cancel();
    }
}
