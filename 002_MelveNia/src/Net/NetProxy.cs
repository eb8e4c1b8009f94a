using System;
using System.ComponentModel;
using System.Net;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// 要求に使用するプロキシの設定を表します。System.Net.WebProxy として要求にそのまま渡せます。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(INetProxy))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class NetProxy : WebProxy, INetProxy
    {
        /// <summary>
        /// アドレスのない、NetProxy クラスの新しいインスタンスを初期化します。
        /// </summary>
        public NetProxy()
        {
        }

        /// <summary>
        /// 指定したプロキシのアドレス ("host:port" または URL) で、NetProxy クラスの新しいインスタンスを初期化します。
        /// </summary>
        public NetProxy(string address)
        {
            ((INetProxy)this).Address = address;
        }

        /// <summary>
        /// プロキシのアドレスを取得または設定します。スキームのないアドレスは http:// とみなします。
        /// </summary>
        string INetProxy.Address
        {
            get { return Address == null ? "" : Address.AbsoluteUri; }
            set { Address = String.IsNullOrEmpty(value) ? null : new Uri(value.Contains("://") ? value : "http://" + value); }
        }

        /// <summary>
        /// プロキシの認証に使用する資格情報を取得または設定します。
        /// </summary>
        NetCredential INetProxy.Credentials
        {
            // Reads null if the base Credentials holds an ICredentials that is not a
            // NetCredential.
            get { return Credentials as NetCredential; }
            set { Credentials = value; }
        }

        /// <summary>
        /// 指定のインターネットリソースと通信するために使用するプロキシの URL を取得します。
        /// </summary>
        public string GetProxy(string destination)
        {
            return GetProxy(new Uri(destination)).AbsoluteUri;
        }

        /// <summary>
        /// 指定したホストでプロキシを使用するかどうかを取得します。
        /// </summary>
        public bool IsBypassed(string host)
        {
            return IsBypassed(new Uri(host.Contains("://") ? host : "http://" + host));
        }
    }
}
