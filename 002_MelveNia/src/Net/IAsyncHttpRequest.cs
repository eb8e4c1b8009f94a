/*
 * COM-exposed contract for an asynchronous HTTP task. Its members and DispId numbers match the FTP
 * request contract one for one, so a late-bound script can read either kind of request the same
 * way. Cancel is the only method, and Tag and Interval are the only settable properties.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    [Guid("61A2E1C3-62F0-44dd-AD15-815058887950")]
    public interface IAsyncHttpRequest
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
