/*
 * Carries the outcome of an asynchronous request to event handlers: the response object plus a
 * separate contents value. Cancelled and Error are read live from the response rather than copied.
 * Reading Contents runs RaiseExceptionIfNecessary first, so a cancelled request does not hand out
 * its contents. Subclasses may override that check to add conditions of their own.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// 非同期通信の結果を表します。この抽象クラスは継承できます。
    /// </summary>
    [ComVisible(false)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public abstract class AsyncWebEventArgs<TResponse, TContents> : EventArgs
        where TResponse : AsyncWebResponse
    {
        private TResponse _response;
        private TContents _contents;

        /// <summary>
        /// 非同期通信の結果を表す、AsyncWebRequest.AsyncWebEventArgs クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="response">要求である、AsyncWebRequest.AsyncRequest を表します。</param>
        /// <param name="contents">この応答の、保存先メモリを表します。</param>
        public AsyncWebEventArgs(TResponse response, TContents contents)
        {
            _response = response;
            _contents = contents;
        }

        /// <summary>
        /// 要求を取得します。
        /// </summary>
        public TResponse Response
        {
            get { return _response; }
        }
        /// <summary>
        /// 応答のボディーを表す、Stream を取得します。
        /// </summary>
        public TContents Contents
        {
            get
            {
                // Throws here, before the stored contents are returned, when the check rejects the
                // request.
                RaiseExceptionIfNecessary();
                return _contents;
            }
        }
        /// <summary>
        /// 非同期処理がキャンセルされたかどうかを示す値を取得します。
        /// </summary>
        public bool Cancelled
        {
            get { return _response.Cancelled; }
        }
        /// <summary>
        /// 非同期処理で発生した例外を取得します。
        /// </summary>
        public Exception Error
        {
            get { return _response.Error; }
        }

        /// <summary>例外が必要な場合予め例外を発生させます。</summary>
        protected virtual void RaiseExceptionIfNecessary()
        {
            // The base rule only tests cancellation and throws InvalidOperationException; a
            // response that merely carries an Error still lets Contents be read.
            TResponse res = this.Response;
            if (res.Cancelled)
                throw new InvalidOperationException();
        }
    }
}
