/*
 * Common COM contract for asynchronous web tasks. It matches the HTTP and FTP request contracts,
 * but ParentRequest is inserted as DispId 1, so every later member sits one number higher.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    [Guid("F4D72EF0-FA99-4c8f-B8C8-360148B23EA3")]
    public interface IAsyncWebRequest
    {
        [DispId(1)]
        AsyncWebRequest ParentRequest { get; }

        [DispId(2)]
        int TypeId { get; }

        [DispId(3)]
        int TaskId { get; }

        [DispId(4)]
        bool Asynchronous { get; }

        [DispId(5)]
        int WaitTime { get; }

        [DispId(6)]
        int Interval { get; set; }

        [DispId(7)]
        bool IsCompleted { get; }

        [DispId(8)]
        bool Cancelled { get; }

        [DispId(9)]
        bool IsChildRequest { get; }

        [DispId(10)]
        ExceptionInfo Error { get; }

        [DispId(11)]
        object Tag { get; set; }

        /// <summary>
        /// Cancel is DispId 12 here, whereas the protocol-specific request contracts give it DispId
        /// 11.
        /// </summary>
        [Description("タスクをキャンセルします。")]
        [DispId(12)]
        void Cancel();
    }
}
