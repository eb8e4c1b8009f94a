using System;
using System.IO;
using System.Runtime.InteropServices;

namespace MelveNia.NicoVideo
{
	/// <summary>
	/// <see cref="NicoThread"/> の 1 つの範囲 (一般・投稿者・オプション・ニコスクリプト) のスレッド情報とコメントを保持します。
	/// </summary>
	[ComVisible(true)]
	public class NicoRange
	{
		NicoCommentEntries _comments = new NicoCommentEntries();
		NicoButtonEntries _buttons = new NicoButtonEntries();

		/// <summary>コメント情報</summary>
		public NicoCommentEntries Comments
		{
			get { return _comments; }
		}

		/// <summary>スレッド情報 (packet の thread 要素)</summary>
		public NicoButtonEntries Buttons
		{
			get { return _buttons; }
		}

		/// <summary>
		/// Existing entries win: only Nos missing here are taken from range.
		/// </summary>
		internal void Merge(NicoRange range)
		{
			foreach (var pair in range._buttons)
				_buttons.AddNew(pair.Key, pair.Value);
			foreach (var pair in range._comments)
				_comments.AddNew(pair.Key, pair.Value);
		}

		/// <summary>
		/// Thread elements (buttons) are written before chat elements, each group in No order.
		/// </summary>
		internal void Write(TextWriter writer)
		{
			foreach (var pair in _buttons)
				writer.Write(pair.Value.GetXmlString());
			foreach (var pair in _comments)
				writer.Write(pair.Value.GetXmlString());
		}
	}
}
