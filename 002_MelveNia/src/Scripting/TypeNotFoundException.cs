using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace MelveNia.Scripting
{
    /// <summary>
    /// 指定の型が見つからない場合に発生する例外です。
    /// </summary>
    [ComVisible(false), Serializable]
    public class TypeNotFoundException : ArgumentException
    {
        /// <summary>
        /// {0} takes the type name: "Foo" gives 指定の型 Foo は見つかりませんでした。 ParamName is not set.
        /// </summary>
        protected const string DefaultMessage = "指定の型 {0} は見つかりませんでした。";

        /// <param name="typeName">型名</param>
        public TypeNotFoundException(string typeName) :
            base(string.Format(DefaultMessage, typeName))
        { }

        /// <summary>
        /// スクリプトエンジンのアプリケーション ドメインから渡されるときに使われます。
        /// </summary>
        protected TypeNotFoundException(SerializationInfo info, StreamingContext context) :
            base(info, context)
        { }
    }
}
