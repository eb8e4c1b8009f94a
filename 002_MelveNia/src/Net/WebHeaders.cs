using System;
using System.Collections;
using System.ComponentModel;
using System.Net;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// System.Net.WebHeaderCollection を COM に公開するヘッダのコレクションを表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IWebHeaders))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class WebHeaders : IWebHeaders, IEnumerable
    {
        private readonly WebHeaderCollection _headers;

        public WebHeaders(WebHeaderCollection headers)
        {
            _headers = headers;
        }

        public HeaderNameValue this[int index]
        {
            // index must be 0 to Count - 1. A header with several values comes back as one
            // comma-separated string.
            get { return new HeaderNameValue(_headers.GetKey(index), _headers.Get(index)); }
        }
        public int Count { get { return _headers.Count; } }

        public bool Contains(string name)
        {
            // Lookup ignores case; a missing header reads as null, which gives false.
            return _headers[name] != null;
        }
        /// <summary>
        /// ヘッダの値を取得します。ヘッダがない場合は null を返します。
        /// </summary>
        public string GetValue(string name)
        {
            return _headers[name];
        }
        /// <summary>
        /// HeaderNameValue を反復処理する列挙体を取得します。
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            // Walks in index order, building a new HeaderNameValue for each header.
            for (int i = 0; i < _headers.Count; i++)
                yield return this[i];
        }
    }
}
