using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// 非同期 FTP 通信の結果を表します。この抽象クラスは継承できます。
    /// </summary>
    [ComVisible(false)]
    public abstract class AsyncFtpEventArgs<TResponse, TContents> : AsyncWebEventArgs<TResponse, TContents>
        where TResponse : AsyncWebResponse
    {
        /// <summary>
        /// 非同期 FTP 通信の結果を表す、AsyncFtpEventArgs クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="response">要求である、AsyncWebResponse を表します。</param>
        /// <param name="contents">この応答の、保存先メモリを表します。</param>
        public AsyncFtpEventArgs(TResponse response, TContents contents)
            : base(response, contents)
        {
        }
    }
}
