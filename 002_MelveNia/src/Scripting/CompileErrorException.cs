/*
 * Carries a compiler's error collection up as an exception, with the usual constructor set and a
 * fixed default message.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace MelveNia.Scripting
{
    /// <summary>
    /// コンパイルエラーの例外です。
    /// </summary>
    [ComVisible(false), Serializable]
    public class CompileErrorException : Exception
    {
        protected const string DefaultMessage = "コンパイルエラーが発生しました。";

        /// <summary>
        /// このコンパイル操作に対して発生したエラーとその他のメッセージです。
        /// </summary>
        protected CompilerErrorCollection _errors;

        #region コンストラクタ

        public CompileErrorException() :
            base(DefaultMessage)
        { }

        public CompileErrorException(CompilerErrorCollection errors) :
            base(DefaultMessage)
        {
            // Only this constructor stores errors; the others, including the deserialization one,
            // leave _errors null, so code that reads it must allow for null.
            this._errors = errors;
        }

        public CompileErrorException(String message) :
            base(message)
        { }

        public CompileErrorException(Exception innerException) :
            base(DefaultMessage, innerException) 
        { }

        public CompileErrorException(String message, Exception innerException) :
            base(message, innerException) 
        { }

        protected CompileErrorException(SerializationInfo info, StreamingContext context) :
            base(info, context) 
        { }

        #endregion
    }
}
