/*
 * COM view of a Content-Disposition value: its type, filename, size and dates, plus a count,
 * lookup by name and enumeration.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    [Guid("9ACED89D-74CA-40f1-9688-B095A143BF79")]
    public interface IContentDisposition
    {
        /// <summary>
        /// DispId 0 makes the indexer the default member, so a script client can write obj("name").
        /// </summary>
        [DispId(0)]
        string this[string name] { get; }

        [DispId(1)]
        int Count { get; }

        [DispId(2)]
        string DispositionType { get; }

        [DispId(3)]
        string Filename { get; }

        [DispId(4)]
        int Size { get; }

        [DispId(5)]
        DateTime CreationDate { get; }

        [DispId(6)]
        DateTime ModificationDate { get; }

        /// <summary>
        /// DispId -4 marks the enumerator for COM, which lets For Each loop over the object.
        /// </summary>
        [Description("オブジェクトを反復処理する列挙体を取得します。")]
        [DispId(-4)]
        IEnumerator GetEnumerator();
    }
}
