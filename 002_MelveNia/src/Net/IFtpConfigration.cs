/*
 * COM-exposed FTP connection settings: proxy, timeout, credential, server name, and switches for
 * SSL and passive mode. The encoders for file names, downloads and uploads are each given by a
 * string name rather than by an object.
 */
using System;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    [Guid("42D42EBE-A67E-4412-A2DF-8C3CCDEAE7DC")]
    public interface IFtpConfigration
    {
        [DispId(1)]
        NetProxy NetProxy { get; set; }

        [DispId(2)]
        int Timeout { get; set; }

        [DispId(3)]
        string FileNameEncoder { get; set; }

        [DispId(4)]
        string DownloadEncoder { get; set; }

        [DispId(5)]
        string UploadEncoder { get; set; }

        [DispId(6)]
        NetCredential Credential { get; set; }

        [DispId(7)]
        string ServerName { get; set; }

        [DispId(8)]
        bool EnableSSL { get; set; }

        [DispId(9)]
        bool UsePassive { get; set; }
    }
}
