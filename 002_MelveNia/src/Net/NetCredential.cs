using System;
using System.ComponentModel;
using System.Net;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// 認証に使用する資格情報を表します。System.Net.NetworkCredential として要求にそのまま渡せます。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(INetCredential))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class NetCredential : NetworkCredential, INetCredential
    {
        /// <summary>
        /// 空の資格情報で、NetCredential クラスの新しいインスタンスを初期化します。
        /// </summary>
        public NetCredential()
        {
        }

        /// <summary>
        /// 指定したユーザー名、パスワード、ドメインで、NetCredential クラスの新しいインスタンスを初期化します。
        /// </summary>
        public NetCredential(string userName, string password, string domain)
            : base(userName, password, domain)
        {
        }

        /// <summary>
        /// 指定した URL と認証の種類に対応する資格情報を取得します。
        /// </summary>
        NetCredential INetCredential.GetCredential(string url, string authType)
        {
            // url must be absolute or new Uri throws. The base returns this instance, so the cast
            // yields the same object.
            return GetCredential(new Uri(url), authType) as NetCredential;
        }

        /// <summary>
        /// 指定したホスト、ポート、および認証の種類用に対応する資格情報を取得します。
        /// </summary>
        NetCredential INetCredential.GetCredential(string host, int port, string authenticationType)
        {
            // Host and port are not checked here; the base returns this instance, so the cast
            // yields the same object.
            return GetCredential(host, port, authenticationType) as NetCredential;
        }
    }
}
