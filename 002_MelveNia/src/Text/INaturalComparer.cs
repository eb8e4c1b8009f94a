using System;
using System.Runtime.InteropServices;

namespace MelveNia.Text
{
    /// <summary>文字列の自然順を比較します。</summary>
    [System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("C7BE210D-6460-443c-A34D-01727732E56C")]
    public interface INaturalComparer
    {
        /// <summary>取得、設定方法を定義します。</summary>
        [DispId(1)]
        NaturalSortOrder SortOrder { get; set; }

        /// <summary>オプションを設定、取得する。</summary>
        [DispId(2)]
        NaturalComparerOptions Options { get; set; }

        /// <summary>オブジェクトの大小関係を比較します。</summary>
        [System.ComponentModel.Description("オブジェクトの大小関係を比較します。")]
        [DispId(3)]
        int Compare(string s1, string s2);
    }
}
