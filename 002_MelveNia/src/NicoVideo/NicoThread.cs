using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;

namespace MelveNia.NicoVideo
{
	/// <summary>
	/// 動画のコメント ファイル (packet XML) の内容を、一般・投稿者・オプション・ニコスクリプトの 4 つの範囲で保持します。
	/// </summary>
	[ComVisible(true)]
	public class NicoThread
	{
		const string VideoIdMark = "QuataVanData=";

		NicoRange _commentThread = new NicoRange();
		NicoRange _forkThread = new NicoRange();
		NicoRange _optionalThread = new NicoRange();
		NicoRange _scriptThread = new NicoRange();

		/// <summary>
		/// 空の NicoThread クラスの新しいインスタンスを初期化します。
		/// </summary>
		public NicoThread()
		{
		}

		/// <summary>
		/// コメント ファイルを読み込んで NicoThread クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="path">コメント ファイルのパス</param>
		public NicoThread(string path)
		{
			XmlDocument document = new XmlDocument();
			document.Load(path);
			Load(document);
		}

		/// <summary>動画 ID (ファイルのヘッダー コメント QuataVanData の値)</summary>
		public string VideoId { get; set; }

		/// <summary>一般コメントのスレッド ID</summary>
		public string ThreadId { get; set; }

		/// <summary>オプション (コミュニティ・チャンネル) コメントのスレッド ID</summary>
		public string OptionalId { get; set; }

		/// <summary>ニコスクリプトのスレッド ID</summary>
		public string NicoScriptId { get; set; }

		/// <summary>一般コメントの範囲</summary>
		public NicoRange CommentThread
		{
			get { return _commentThread; }
		}

		/// <summary>投稿者コメント (fork) の範囲</summary>
		public NicoRange ForkThread
		{
			get { return _forkThread; }
		}

		/// <summary>オプション (コミュニティ・チャンネル) コメントの範囲</summary>
		public NicoRange OptionalThread
		{
			get { return _optionalThread; }
		}

		/// <summary>ニコスクリプトの範囲</summary>
		public NicoRange ScriptThread
		{
			get { return _scriptThread; }
		}

		/// <summary>一般コメント数</summary>
		public int CommentCount
		{
			get { return _commentThread.Comments.Count; }
		}

		/// <summary>投稿者コメント数</summary>
		public int ForkCount
		{
			get { return _forkThread.Comments.Count; }
		}

		/// <summary>オプション コメント数</summary>
		public int OptionalCount
		{
			get { return _optionalThread.Comments.Count; }
		}

		/// <summary>ニコスクリプト数</summary>
		public int NicoScriptCount
		{
			get { return _scriptThread.Comments.Count; }
		}

		/// <summary>
		/// packet XML の文字列を読み込み、そのスレッド情報とコメントを各範囲に加えます。
		/// </summary>
		/// <param name="xml">packet XML の文字列</param>
		public void LoadXml(string xml)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(xml);
			Load(document);
		}

		/// <summary>
		/// 別の NicoThread のスレッド情報とコメントを範囲ごとに加えます。既にある No のものは加えません。
		/// </summary>
		/// <param name="thread">加える NicoThread</param>
		public void Merge(NicoThread thread)
		{
			_commentThread.Merge(thread._commentThread);
			_forkThread.Merge(thread._forkThread);
			_optionalThread.Merge(thread._optionalThread);
			_scriptThread.Merge(thread._scriptThread);
		}

		/// <summary>
		/// 指定の範囲を packet XML としてファイルに保存します。
		/// </summary>
		/// <param name="type">保存する範囲</param>
		/// <param name="path">保存先のパス</param>
		/// <param name="encoding">文字エンコーディング</param>
		/// <param name="doc">packet の前に書く文字列 (XML 宣言やヘッダー コメント)</param>
		/// <param name="footer">packet の後に書く文字列</param>
		public void SaveThreadXml(NicoThreadType type, string path, Encoding encoding, string doc, string footer)
		{
			using (StreamWriter writer = new StreamWriter(path, false, encoding))
			{
				writer.Write(doc);
				writer.Write("<packet>");
				if ((type & NicoThreadType.Comment) != 0)
					_commentThread.Write(writer);
				if ((type & NicoThreadType.Fork) != 0)
					_forkThread.Write(writer);
				if ((type & NicoThreadType.Optional) != 0)
					_optionalThread.Write(writer);
				if ((type & NicoThreadType.NicoScript) != 0)
					_scriptThread.Write(writer);
				writer.Write("</packet>");
				writer.Write(footer);
			}
		}

		void Load(XmlDocument document)
		{
			foreach (XmlNode node in document.ChildNodes)
			{
				int index = node.NodeType == XmlNodeType.Comment ? node.Value.IndexOf(VideoIdMark) : -1;
				if (index >= 0)
					VideoId = node.Value.Substring(index + VideoIdMark.Length).Trim();
			}
			foreach (XmlNode node in document.DocumentElement.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if (element == null)
					continue;
				if (element.Name == "thread")
				{
					NicoRange range = GetRange(element);
					range.Buttons.Add(range.Buttons.Count + 1, new NicoButtonEntry(range.Buttons.Count + 1, element));
				}
				else if (element.Name == "chat")
				{
					NicoCommentEntry entry = new NicoCommentEntry(element);
					GetRange(element).Comments.AddNew(entry.No, entry);
				}
			}
		}

		/// <summary>
		/// thread 属性と fork 属性から範囲を決めます。fork なら投稿者コメント、スレッド ID が
		/// ThreadId, OptionalId, NicoScriptId のどれかならその範囲で、未知の ID はまだ空いている
		/// ID にこの順で割り当てます。
		/// </summary>
		NicoRange GetRange(XmlElement element)
		{
			string thread = element.GetAttribute("thread");
			if (NicoCommentEntry.ToBoolean(element.GetAttribute("fork")))
				return _forkThread;
			if (thread == OptionalId)
				return _optionalThread;
			if (thread == NicoScriptId)
				return _scriptThread;
			if (ThreadId == null || thread == ThreadId)
			{
				ThreadId = thread;
				return _commentThread;
			}
			if (OptionalId == null)
			{
				OptionalId = thread;
				return _optionalThread;
			}
			NicoScriptId = NicoScriptId ?? thread;
			return _scriptThread;
		}
	}
}
