using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// サムネイル情報 (NicoThumbnail) の一覧です。
    /// </summary>
    [ComVisible(true)]
    [DebuggerDisplay("Count = {Count}")]
    public class NicoThumbnails : IEnumerable
    {
        /// <summary>
        /// サムネイル情報の一覧です。
        /// </summary>
        protected List<NicoThumbnail> _items = new List<NicoThumbnail>();

        /// <summary>指定した位置にあるサムネイル情報を取得します。</summary>
        [DispId(0)]
        public NicoThumbnail this[int index] { get { return _items[index]; } }
        /// <summary>サムネイル情報の数を取得します。</summary>
        public int Count { get { return _items.Count; } }
        /// <summary>サムネイル情報を列挙します。</summary>
        [DispId(-4)]
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }

    /// <summary>
    /// サムネイル情報を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(INicoThumbnail))]
    [DebuggerDisplay("VideoId = {VideoId}, Title = {Title}")]
    public class NicoThumbnail : ThumbnailHtmlContents, INicoThumbnail
    {
        /// <summary>Image フィールドを表します。</summary>
        protected object _image;
        /// <summary>Advertisement フィールドを表します。</summary>
        protected NicoAdvertisement _advertisement;

        #region INicoThumbnail Members
        /// <summary>サムネイル画像を取得します。</summary>
        public object Image { get { return _image; } }
        /// <summary>広告情報を取得します。</summary>
        public NicoAdvertisement Advertisement { get { return _advertisement; } }
        #endregion
    }
}
