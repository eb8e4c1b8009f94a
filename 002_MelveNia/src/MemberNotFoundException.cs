using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace MelveNia
{
	/// <summary>
	/// 指定のメンバーが見つからない場合に発生する例外。
	/// </summary>	
	[Serializable]
	[ComVisible(false)]
	public class MemberNotFoundException : ArgumentException
	{
		/// <summary>
		/// 既定のエラーメッセージ（日本語）
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1805", Justification = "Intentionally for clarification.")]
		protected const string DefaultMessage = "指定のメンバー{0}は見つかりませんでした。";

		/// <summary>
		/// 初期化
		/// </summary>
		public MemberNotFoundException()
			: base(string.Format(DefaultMessage, string.Empty)) { }

		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="memberName">メンバー名</param>
		public MemberNotFoundException(string memberName)
			: base(
			string.Format(DefaultMessage, (memberName.Length > 0 ? string.Concat(" ", memberName, " ") : string.Empty))
			) { }

		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="message">エラーメッセージ</param>
		/// <param name="memberName">メンバー名</param>
		public MemberNotFoundException(string message, string memberName)
			: base(message, memberName) { }

		/// <summary>
		/// 初期化
		/// </summary>
		public MemberNotFoundException(string message, string memberName, Exception innerException)
			: base(message, memberName, innerException) { }

		/// <summary>
		/// シリアル化の実装用
		/// </summary>
		protected MemberNotFoundException(SerializationInfo info, StreamingContext context)
			: base(info, context) { }
	}
}
