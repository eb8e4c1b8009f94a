using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

namespace MelveNia.NicoVideo
{
	/// <summary>
	/// packet XML の chat 要素 1 つ分のコメント情報を表します。
	/// </summary>
	[ComDefaultInterface(typeof(INicoCommentEntry))]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class NicoCommentEntry : INicoCommentEntry
	{
		int _no;
		string _threadId;
		bool _isFork;
		string _userId;
		bool _isPremium;
		bool _anonymous;
		int _deleted;
		/// <summary>vpos (1/100 秒) をミリ秒にした値</summary>
		int _position;
		string _command;
		string _comment;
		/// <summary>date 属性の値 (Unix 時間の秒)</summary>
		long _date;

		/// <summary>
		/// chat 要素から NicoCommentEntry クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="chat">chat 要素</param>
		internal NicoCommentEntry(XmlElement chat)
		{
			// Missing or non-numeric attributes become 0 or false through ToInt32 and ToBoolean,
			// never an exception.
			_no = ToInt32(chat.GetAttribute("no"));
			_threadId = chat.GetAttribute("thread");
			_isFork = ToBoolean(chat.GetAttribute("fork"));
			_userId = chat.GetAttribute("user_id");
			_isPremium = ToBoolean(chat.GetAttribute("premium"));
			_anonymous = ToBoolean(chat.GetAttribute("anonymity"));
			_deleted = ToInt32(chat.GetAttribute("deleted"));
			// vpos is in 1/100 seconds and Position is in milliseconds. For example, vpos 1234
			// becomes 12340.
			_position = ToInt32(chat.GetAttribute("vpos")) * 10;
			_command = chat.GetAttribute("mail");
			_comment = chat.InnerText;
			// A missing or unparsable date leaves _date at 0.
			long.TryParse(chat.GetAttribute("date"), out _date);
		}

		/// <summary>コメント No</summary>
		public int No { get { return _no; } }

		/// <summary>スレッド ID</summary>
		public string ThreadId { get { return _threadId; } }

		/// <summary>投稿者コメント (fork) かどうか</summary>
		public bool IsFork { get { return _isFork; } }

		/// <summary>ユーザー ID</summary>
		public string UserId { get { return _userId; } }

		/// <summary>プレミアム会員かどうか</summary>
		public bool IsPremium { get { return _isPremium; } }

		/// <summary>匿名コメントかどうか</summary>
		public bool Anonymous { get { return _anonymous; } }

		/// <summary>削除状態 (0 は削除なし)</summary>
		public int Deleted { get { return _deleted; } }

		/// <summary>コメント表示位置 (ミリ秒)</summary>
		public int Position { get { return _position; } }

		/// <summary>コマンド (mail 属性)</summary>
		public string Command { get { return _command; } }

		/// <summary>コメント内容</summary>
		public string Comment { get { return _comment; } }

		/// <summary>投稿日時 (ローカル時刻)</summary>
		public DateTime Date { get { return DateTimeHelper.UnixtimeToLocaltime(_date); } }

		/// <summary>
		/// chat 要素の XML 文字列に変換します。
		/// </summary>
		public string GetXmlString()
		{
			StringWriter text = new StringWriter();
			XmlWriterSettings settings = new XmlWriterSettings();
			// Fragment writes only the chat element, with no XML declaration. NewLineHandling.None
			// leaves line breaks in the text untouched.
			settings.ConformanceLevel = ConformanceLevel.Fragment;
			settings.NewLineHandling = NewLineHandling.None;
			using (XmlWriter writer = XmlWriter.Create(text, settings))
			{
				writer.WriteStartElement("chat");
				writer.WriteAttributeString("thread", _threadId);
				writer.WriteAttributeString("no", _no.ToString());
				// Position is always a multiple of 10, so dividing gives back the original vpos.
				// For example, 12340 becomes 1234.
				writer.WriteAttributeString("vpos", (_position / 10).ToString());
				writer.WriteAttributeString("date", _date.ToString());
				// Empty, false and zero values are left out, so the output can differ from the
				// source element, which may have carried them explicitly.
				if (_command.Length > 0)
					writer.WriteAttributeString("mail", _command);
				if (_userId.Length > 0)
					writer.WriteAttributeString("user_id", _userId);
				if (_isPremium)
					writer.WriteAttributeString("premium", "1");
				if (_anonymous)
					writer.WriteAttributeString("anonymity", "1");
				if (_isFork)
					writer.WriteAttributeString("fork", "1");
				if (_deleted != 0)
					writer.WriteAttributeString("deleted", _deleted.ToString());
				// WriteString escapes markup characters in the comment text.
				writer.WriteString(_comment);
				writer.WriteEndElement();
			}
			// This is read after the using block, so the writer has been flushed and closed into
			// the StringWriter.
			return text.ToString();
		}

		/// <summary>属性値を整数にします (なければ 0)。</summary>
		internal static int ToInt32(string value)
		{
			int result;
			// TryParse sets result to 0 on failure, including for null or "".
			int.TryParse(value, out result);
			return result;
		}

		/// <summary>"1" のような 0 以外の数の属性値を true にします (なければ false)。</summary>
		internal static bool ToBoolean(string value)
		{
			// Any nonzero number, including a negative one, is true.
			return ToInt32(value) != 0;
		}
	}
}
