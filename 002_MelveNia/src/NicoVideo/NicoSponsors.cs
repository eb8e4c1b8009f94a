using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// スポンサー情報 (NicoSponsor) のコレクションです。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(INicoSponsors))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("Count = {Count}")]
    public class NicoSponsors : INicoSponsors
    {
        /// <summary>
        /// スポンサー情報の一覧です。
        /// </summary>
        protected List<NicoSponsor> _items = new List<NicoSponsor>();

        #region INicoSponsors Members
        /// <summary>指定した位置にあるスポンサー情報を取得します。</summary>
        public NicoSponsor this[int index] { get { return _items[index]; } }
        /// <summary>スポンサー情報の数を取得します。</summary>
        public int Count { get { return _items.Count; } }
        /// <summary>スポンサー情報を列挙します。</summary>
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
        #endregion
    }

    /// <summary>
    /// スポンサー情報を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(INicoSponsor))]
    [DebuggerDisplay("Name = {Name}, Point = {Point}")]
    public class NicoSponsor : INicoSponsor
    {
        /// <summary>Name フィールドを表します。</summary>
        protected string _name;
        /// <summary>Point フィールドを表します。</summary>
        protected int _point;
        /// <summary>Catchphrase フィールドを表します。</summary>
        protected string _catchphrase;
        /// <summary>Count フィールドを表します。</summary>
        protected int _count;
        /// <summary>Timestamp フィールドを表します。</summary>
        protected DateTime _timestamp;

        /// <summary>
        /// NicoSponsor クラスの新しいインスタンスを初期化します。
        /// </summary>
        public NicoSponsor()
        {
            // Strings start empty; Point, Count and Timestamp stay 0 and DateTime.MinValue until a
            // derived type sets the protected fields. Count here is the sponsor's own count,
            // unrelated to NicoSponsors.Count, which counts items. The collection has no adder, so
            // _items is filled only by derived types.
            _name = "";
            _catchphrase = "";
        }

        #region INicoSponsor Members
        /// <summary>スポンサー名を取得します。</summary>
        public string Name { get { return _name; } }
        /// <summary>ポイント数を取得します。</summary>
        public int Point { get { return _point; } }
        /// <summary>宣伝文句を取得します。</summary>
        public string Catchphrase { get { return _catchphrase; } }
        /// <summary>スポンサー了承回数を取得します。</summary>
        public int Count { get { return _count; } }
        /// <summary>スポンサー了承日時を取得します。</summary>
        public DateTime Timestamp { get { return _timestamp; } }
        #endregion
    }
}
