using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace MelveNia.Scripting
{
    /// <summary>
    /// コンパイル時に参照するアセンブリ名またはパスの一覧です。
    /// スクリプトエンジンのアプリケーション ドメインから値で渡されます。
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IReferencedAssemblies))]
    public class ReferencedAssemblies : IReferencedAssemblies
    {
        /// <summary>
        /// Add checks neither duplicates nor null, and order of addition is kept. Contains is an
        /// ordinal, case-sensitive comparison.
        /// </summary>
        private readonly List<string> _assemblies = new List<string>();

        public string this[int index]
        {
            get { return _assemblies[index]; }
        }

        public int Count
        {
            get { return _assemblies.Count; }
        }

        public bool Contains(string assembly)
        {
            return _assemblies.Contains(assembly);
        }

        /// <summary>アセンブリ名またはパスを追加します。</summary>
        public void Add(string assembly)
        {
            _assemblies.Add(assembly);
        }

        /// <summary>
        /// This is a non-generic enumerator that yields the strings in the order they were added.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return _assemblies.GetEnumerator();
        }
    }
}
