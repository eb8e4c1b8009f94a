using System.Net;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// 非同期 FTP 通信の結果を表します。この抽象クラスは継承できます。
    /// </summary>
    [ComVisible(false)]
    public abstract class AsyncFtpResponse<TContents> : AsyncFtpResponse
    {
        private TContents _contents;

        /// <summary>非同期 FTP 通信の結果である、AsyncFtpResponse クラスのインスタンスを初期化します。</summary>
        /// <param name="request">要求である、AsyncWebRequest を表します。</param>
        /// <param name="response">結果である、System.Net.WebResponse を表します。</param>
        /// <param name="contents">この応答の、保存先メモリを表します。</param>
        public AsyncFtpResponse(AsyncWebRequest request, WebResponse response, TContents contents)
            : base(request, response)
        {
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
