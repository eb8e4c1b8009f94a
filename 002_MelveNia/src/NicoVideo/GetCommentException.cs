using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using MelveNia.Net;

namespace MelveNia.NicoVideo {
	/// <summary>
	/// <see cref="NicoApiClient.GetCommentAsync"/> メソッドから、
	/// コメントを取得できなかったことを通知するときにスローされる例外です。
	/// </summary>
	[Serializable()]
	[ComVisible(false)]
	public class GetCommentException : AsyncWebException {
		/// <summary>
		/// 規定のメッセージを表す文字列を取得します。
		/// </summary>
		protected const string DefaultMessage = "コメントを取得できませんでした。";

		/// <summary>
		/// <see cref="GetCommentException"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		public GetCommentException()
			: base(DefaultMessage) {
		}

		/// <summary>
		/// エラーの原因となる情報を指定して <see cref="GetCommentException"/> クラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="message">エラーの原因となる情報を表す文字列。</param>
		public GetCommentException(string message)
			: base(message) {
		}

		/// <summary>
		/// エラーの原因となる他の例外への参照を渡して、<see cref="GetCommentException"/> クラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="innerException">エラーの原因となる他の例外への参照。</param>
		public GetCommentException(Exception innerException)
			: base(DefaultMessage, innerException) {
		}

		/// <summary>
		/// エラーの原因となる情報と他の例外への参照を渡して、<see cref="GetCommentException"/> クラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="message">エラーの原因となる情報を表す文字列。</param>
		/// <param name="innerException">
		/// エラーの原因となる他の例外への参照。
		/// 内部例外引数が指定されていない場合は null 参照 (Visual Basic では Nothing)。
		/// </param>
		public GetCommentException(string message, Exception innerException)
			: base(message, innerException) {

		}

		/// <summary>
		/// <see cref="GetCommentException"/> クラスのインスタンスをシリアル化するのに必要な情報を格納して、
		/// <see cref="GetCommentException"/> クラスのシリアル化されたインスタンスを初期化します。
		/// </summary>
		/// <param name="info">オブジェクトをシリアル化または逆シリアル化するのに必要なデータを格納します。</param>
		/// <param name="context">シリアル化ストリームのソースまたは送信先を表します。</param>
		protected GetCommentException(SerializationInfo info, StreamingContext context)
			: base(info, context) {
		}
	}
}
