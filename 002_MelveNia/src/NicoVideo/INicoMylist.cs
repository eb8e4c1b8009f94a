using System;
using System.Runtime.InteropServices;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// <see cref="NicoMylist"/> へのアクセスを行うインターフェイス
    /// </summary>
    [Guid("04F677C9-2323-4178-B75A-E30585D15CDD")]
    public interface INicoMylist
    {
        /// <summary>
        /// マイリストの ID
        /// </summary>
        [DispId(1)]
        string MylistId { get; }
        /// <summary>
        /// マイリストの名前
        /// </summary>
        [DispId(2)]
        string MylistName { get; }
    }
}
