using System.Net;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// 非同期 Http 通信の結果を表します。この抽象クラスは継承できます。
    /// </summary>
    [ComVisible(false)]
    public abstract class AsyncHttpResponse<TContents> : AsyncHttpResponse
    {
        private TContents _contents;

        /// <summary>非同期 Http 通信の結果である、AsyncHttpRequest.AsyncHttpResponse クラスのインスタンスを初期化します。</summary>
        /// <param name="request">要求である、AsyncWebRequest.AsyncRequest を表します。</param>
        /// <param name="response">結果である、System.Net.WebResponse を表します。</param>
        public AsyncHttpResponse(AsyncWebRequest request, WebResponse response, TContents contents)
            : base(request, response)
        {
            // The contents are stored as passed, so later changes made through the parser show
            // here.
            _contents = contents;
        }

        /// <summary>
        /// この結果の、保存先メモリを取得します。
        /// </summary>
        public TContents Contents
        {
            get { return _contents; }
        }
    }
}
