using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// 広告情報 (NicoAdvertisement) の一覧です。
    /// </summary>
    [ComVisible(true)]
    [DebuggerDisplay("Count = {Count}")]
    public class NicoAdvertisements : IEnumerable
    {
        /// <summary>
        /// 広告情報の一覧です。
        /// </summary>
        protected List<NicoAdvertisement> _items = new List<NicoAdvertisement>();

        /// <summary>指定した位置にある広告情報を取得します。</summary>
        [DispId(0)]
        public NicoAdvertisement this[int index] { get { return _items[index]; } }
        /// <summary>広告情報の数を取得します。</summary>
        public int Count { get { return _items.Count; } }
        /// <summary>広告情報を列挙します。</summary>
        [DispId(-4)]
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }

    /// <summary>
    /// 広告情報を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(INicoAdvertisement))]
    [DebuggerDisplay("VideoId = {VideoId}, Point = {Point}")]
    public class NicoAdvertisement : INicoAdvertisement
    {
        /// <summary>VideoId フィールドを表します。</summary>
        protected string _videoId;
        /// <summary>Point フィールドを表します。</summary>
        protected int _point;
        /// <summary>Catchphrase フィールドを表します。</summary>
        protected string _catchphrase;
        /// <summary>Level フィールドを表します。</summary>
        protected int _level;

        /// <summary>
        /// NicoAdvertisement クラスの新しいインスタンスを初期化します。
        /// </summary>
        public NicoAdvertisement()
        {
            // VideoId and Catchphrase start as "" rather than null. Point and Level keep the int
            // default of 0 until they are set.
            _videoId = "";
            _catchphrase = "";
        }

        #region INicoAdvertisement Members
        /// <summary>動画 ID を取得します。</summary>
        public string VideoId { get { return _videoId; } }
        /// <summary>広告ポイントを取得します。</summary>
        public int Point { get { return _point; } }
        /// <summary>宣伝文句を取得します。</summary>
        public string Catchphrase { get { return _catchphrase; } }
        /// <summary>広告レベルを取得します。</summary>
        public int Level { get { return _level; } }
        #endregion
    }
}
