/*
 * Bit flags that choose which response encodings get decompressed; GZip | Deflate combine to 3,
 * and None is 0.
 */
using System;
using System.Security.Permissions;

namespace MelveNia.Net
{
    [Flags]
    public enum HttpDecompressionMethods
    {
        None = 0,
        GZip = 1,
        Deflate = 2
    }
}
