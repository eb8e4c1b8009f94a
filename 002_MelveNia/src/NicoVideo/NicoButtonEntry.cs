using System;
using System.Runtime.InteropServices;
using System.Xml;

namespace MelveNia.NicoVideo
{
	/// <summary>
	/// packet XML の thread 要素 1 つ分のスレッド情報を表します。
	/// </summary>
	[ComDefaultInterface(typeof(INicoButtonEntry))]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class NicoButtonEntry : INicoButtonEntry
	{
		int _no;
		string _threadId;
		int _count;
		string _xml;

		/// <summary>
		/// thread 要素から NicoButtonEntry クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="no">範囲内での No</param>
		/// <param name="thread">thread 要素</param>
		internal NicoButtonEntry(int no, XmlElement thread)
		{
			_no = no;
			_threadId = thread.GetAttribute("thread");
			_count = NicoCommentEntry.ToInt32(thread.GetAttribute("last_res"));
			_xml = thread.OuterXml;
		}

		/// <summary>範囲内での No</summary>
		public int No { get { return _no; } }

		/// <summary>スレッド ID</summary>
		public string ThreadId { get { return _threadId; } }

		/// <summary>スレッドのコメント数 (last_res 属性)</summary>
		public int Count { get { return _count; } }

		/// <summary>
		/// 読み込んだ thread 要素の XML 文字列を返します。
		/// </summary>
		public string GetXmlString()
		{
			return _xml;
		}
	}
}
