#region

using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;

#endregion

namespace MelveNia.Debugging
{
    /// <summary>
    ///     列挙できるオブジェクトの要素を展開するビューワ用の基本クラスです。
    /// </summary>
    /// <typeparam name="TList">展開するオブジェクトの型。</typeparam>
    /// <typeparam name="TItem">要素の型。</typeparam>
    [ComVisible(false)]
    public class DebuggerListProxy<TList, TItem>
        where TList : IEnumerable<TItem>
    {
        private readonly TList _list;

        /// <summary>
        ///     DebuggerListProxy クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="list">展開するオブジェクト。</param>
        public DebuggerListProxy(TList list)
        {
            // Null is stored as given, and _Items then throws when the debugger reads it.
            _list = list;
        }

        /// <summary>
        ///     展開するオブジェクトを取得します。
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected TList List
        {
            get { return _list; }
        }

        /// <summary>
        ///     表示する最大アイテム数を取得します。
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual int _MaxItem
        {
            // Subclasses override this to change the limit.
            get { return 100; }
        }

        /// <summary>
        ///     先頭から _MaxItem 個までの要素を取得します。
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public virtual TItem[] _Items
        {
            // Enumerates only up to _MaxItem elements, so a long or endless sequence still shows
            // without walking it all.
            get { return _list.Take(_MaxItem).ToArray(); }
        }
    }
}
