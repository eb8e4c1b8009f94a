using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// 動画ファイルのファイル情報ストリーム (VideoFileInfo.FileInfoStream) に保存された、コメント取得に使う情報を表します。
    /// ストリームは UTF-8 の "名前=値" の行で、名前はこのクラスのプロパティ名です。
    /// </summary>
    [ComVisible(false)]
    public class NicoFileInfo : VideoFileInfo
    {
        /// <summary>
        /// Fields start empty, so names absent from the stream read as "" rather than null.
        /// </summary>
        private string _localPath = "";
        private string _threadId = "";
        private string _optionalId = "";
        private string _nicoScriptId = "";
        private string _messageServer = "";
        private bool _isCommunityVideo;

        /// <summary>
        /// Instances come only from GetInstance.
        /// </summary>
        private NicoFileInfo()
        {
        }

        /// <summary>
        /// 指定したファイルのファイル情報ストリームを読み込みます。
        /// </summary>
        /// <param name="path">動画ファイルの絶対パス。</param>
        public static NicoFileInfo GetInstance(string path)
        {
            NicoFileInfo info = new NicoFileInfo();
            info._localPath = path;
            // The stream name is appended to the video path, so the data is read from a stream of
            // the video file itself rather than from a separate file.
            using (FileStream stream = StreamHelper.GetNtfsFileStream(path + FileInfoStream, FileMode.Open, FileAccess.Read))
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Lines without '=' are skipped. The split is at the first '=', so "A=b=c"
                    // gives name "A" and value "b=c".
                    int index = line.IndexOf('=');
                    if (index < 0)
                        continue;
                    string value = line.Substring(index + 1);
                    // Names are case-sensitive and unknown names are ignored; a repeated name
                    // keeps its last value.
                    switch (line.Substring(0, index))
                    {
                        case "ThreadId":
                            info._threadId = value;
                            break;
                        case "OptionalId":
                            info._optionalId = value;
                            break;
                        case "NicoScriptId":
                            info._nicoScriptId = value;
                            break;
                        case "MessageServer":
                            info._messageServer = value;
                            break;
                        case "IsCommunityVideo":
                            // bool.Parse accepts only "True" or "False" (any case, outer spaces
                            // allowed); anything else throws FormatException and no instance is
                            // returned.
                            info._isCommunityVideo = bool.Parse(value);
                            break;
                    }
                }
            }
            return info;
        }

        /// <summary>動画ファイルのパスを取得します。</summary>
        public string LocalPath { get { return _localPath; } }
        /// <summary>スレッドIDを取得します。</summary>
        public string ThreadId { get { return _threadId; } }
        /// <summary>オプションのスレッドIDを取得します。</summary>
        public string OptionalId { get { return _optionalId; } }
        /// <summary>NicoScript のスレッドIDを取得します。</summary>
        public string NicoScriptId { get { return _nicoScriptId; } }
        /// <summary>メッセージサーバの URL を取得します。</summary>
        public string MessageServer { get { return _messageServer; } }
        /// <summary>コミュニティ動画かどうかを取得します。</summary>
        public bool IsCommunityVideo { get { return _isCommunityVideo; } }
    }
}
