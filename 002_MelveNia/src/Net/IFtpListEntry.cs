/*
 * One listed item: its name, attribute text and timestamp. Size is a long, so it holds values
 * beyond the int limit of the transfer records.
 */
using System;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    [Guid("E1C571A6-6A47-41b2-9D43-FEDE63934607")]
    public interface IFtpListEntry
    {
        [DispId(1)]
        string Name { get; }

        [DispId(2)]
        long Size { get; }

        [DispId(3)]
        string Attribute { get; }

        [DispId(4)]
        DateTime Timestamp { get; }
    }
}
