using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// 要求に使用する HTTP と FTP の設定をまとめたセッション情報を表します。
    /// </summary>
    [ComVisible(false)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class SessionInfo : IDisposable, ICloneable
    {
        private HttpConfigration _httpConfig;
        private FtpConfigration _ftpConfig;

        /// <summary>
        /// 既定の設定で、SessionInfo クラスの新しいインスタンスを初期化します。
        /// </summary>
        public SessionInfo()
            : this(new HttpConfigration(), new FtpConfigration())
        {
        }

        /// <summary>
        /// Private so only the default constructor and Clone supply configurations, and both always
        /// pass non-null ones.
        /// </summary>
        private SessionInfo(HttpConfigration httpConfig, FtpConfigration ftpConfig)
        {
            _httpConfig = httpConfig;
            _ftpConfig = ftpConfig;
        }

        /// <summary>
        /// HTTP 通信の設定を取得します。
        /// </summary>
        public HttpConfigration HttpConfig
        {
            get { return _httpConfig; }
        }
        /// <summary>
        /// FTP 通信の設定を取得します。
        /// </summary>
        public FtpConfigration FtpConfig
        {
            get { return _ftpConfig; }
        }

        /// <summary>
        /// 設定を複製します。クッキーは複製元と共有されます。
        /// </summary>
        public SessionInfo Clone()
        {
            // Each configuration is cloned, so the copy does not share the configuration objects.
            // After Dispose the fields are null and this throws NullReferenceException.
            return new SessionInfo(_httpConfig.Clone(), _ftpConfig.Clone());
        }
        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// このインスタンスにより使用されたリソースをすべて解放します。
        /// </summary>
        public void Dispose()
        {
            // Only drops the references; afterwards both properties return null. A second call is
            // harmless.
            _httpConfig = null;
            _ftpConfig = null;
        }
    }
}
