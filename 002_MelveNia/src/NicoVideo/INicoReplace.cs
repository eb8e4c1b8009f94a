using System;
using System.Runtime.InteropServices;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// <see cref="NicoReplace"/> へのアクセスを行うインターフェイス
    /// </summary>
    [Guid("2FE45197-5599-4960-BD64-7551E06776DD")]
    public interface INicoReplace
    {
        /// <summary>
        /// 変換前の文字列
        /// </summary>
        [DispId(1)]
        string Search { get; }
        /// <summary>
        /// 変換後の文字列
        /// </summary>
        [DispId(2)]
        string Replace { get; }
    }
}
