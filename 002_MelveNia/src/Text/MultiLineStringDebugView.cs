/*
 * Debugger display proxy for MultiLineString. DebuggerListProxy supplies the list of strings, and
 * this class caps that list, shows it at the root of the expanded view and adds the total
 * character count and line count, read from the wrapped object through List.
 */
#region

using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using MelveNia.Debugging;

#endregion

namespace MelveNia.Text
{
    /// <summary>
    ///     MultiLineString オブジェクトを展開するビューワ用クラスです。
    /// </summary>
    [ComVisible(false)]
    public class MultiLineStringDebugView : DebuggerListProxy<MultiLineString, string>
    {
        /// <summary>
        ///     MultiLineStringDebugView クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="value">展開する MultiLineString オブジェクト。</param>
        public MultiLineStringDebugView(MultiLineString value)
            : base(value)
        {
        }

        /// <summary>
        ///     表示する最大アイテム数を取得します。
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override int _MaxItem
        {
            // A fixed cap of 1000, handed to DebuggerListProxy as the number of items it may list.
            get { return 1000; }
        }

        /// <summary>
        ///     表示するフィールド一覧を取得します。コレクションのルート要素としてプロパティ表示されます。
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public override string[] _Items
        {
            // Overridden only to attach RootHidden, so the debugger shows the strings directly
            // under the object instead of under an _Items node.
            get { return base._Items; }
        }

        /// <summary>
        ///     全文字数を取得または設定します。
        /// </summary>
        public int Length
        {
            get { return List.Length; }

            // Writes through to the inspected MultiLineString, so editing Length in the debugger
            // changes the object itself.
            set { List.Length = value; }
        }

        /// <summary>
        ///     行数を取得します。
        /// </summary>
        public int Lines
        {
            // Has no setter, so the debugger shows the line count as read-only.
            get { return List.Lines; }
        }
    }
}
