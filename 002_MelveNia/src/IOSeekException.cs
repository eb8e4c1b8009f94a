using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace MelveNia
{
    /// <summary>
    /// シークをサポートしていないストリームに対する操作を試みたときにスローされる例外。
    /// </summary>
    [ComVisible(false)]
    [Serializable]
    public class IOSeekException : Exception
    {
        /// <summary>
        /// Used by the constructors that take no message, so an exception built from only an inner
        /// exception still carries this text.
        /// </summary>
        protected const string DefaultMessage = @"ストリームはシークをサポートしていません。";

        /// <summary>
        /// MelveNia.IOSeekException クラスの新しいインスタンスを初期化します。
        /// </summary>
        public IOSeekException()
            : base(DefaultMessage)
        {
        }

        /// <summary>
        /// 指定したエラー メッセージを使用して、MelveNia.IOSeekException クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">例外の原因を説明するエラー メッセージ。</param>
        public IOSeekException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// 内部例外を使用して、MelveNia.IOSeekException クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="innerException">入れ子になった例外を含む例外。</param>
        public IOSeekException(Exception innerException)
            : base(DefaultMessage, innerException)
        {
        }

        /// <summary>
        /// 指定したエラー メッセージと、この例外の原因である例外への参照を使用して、
        /// MelveNia.IOSeekException クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">例外の原因を説明するエラー メッセージ。</param>
        /// <param name="innerException">入れ子になった例外を含む例外。</param>
        public IOSeekException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// シリアル化したデータを使用して、MelveNia.IOSeekException クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="info">スローされている例外に関するシリアル化済みオブジェクト データを保持しているオブジェクト。</param>
        /// <param name="context">転送元または転送先に関するコンテキスト情報を含んでいる。</param>
        protected IOSeekException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
