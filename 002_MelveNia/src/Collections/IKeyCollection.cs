using System.Collections.Generic;

namespace MelveNia.Collections
{
    /// <summary>
    /// 順序付きディクショナリのキー コレクションを表します。
    /// </summary>
    /// <typeparam name="TKey">キーの型</typeparam>
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface IKeyCollection<TKey> : ICollection<TKey>
    {
    }

    /// <summary>
    /// 順序付きディクショナリの値コレクションを表します。
    /// </summary>
    /// <typeparam name="TValue">値の型</typeparam>
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface IValueCollection<TValue> : ICollection<TValue>
    {
    }
}
