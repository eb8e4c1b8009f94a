using System;
using System.Runtime.InteropServices;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// <see cref="NicoSearchTag"/> へのアクセスを行うインターフェイス
    /// </summary>
    [Guid("97FCBBFC-7103-46a9-B697-D962218B3603")]
    public interface INicoSearchTag
    {
        /// <summary>
        /// タグ名を取得します
        /// </summary>
        [DispId(1)]
        string Name { get; }
        /// <summary>
        /// 使用回数を取得します
        /// </summary>
        [DispId(2)]
        int UseFrequency { get; }
    }
}
