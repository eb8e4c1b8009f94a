using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace MelveNia.Net {
	/// <summary>
	/// Web API の呼び出しで発生した例外の基本クラスです。
	/// </summary>
	[ComVisible(false)]
	public abstract class AsyncWebException : Exception, ISerializable {
		/// <summary>
		/// 規定のメッセージを表す文字列を取得します。
		/// </summary>
		private const string DefaultMessage = "Web API で例外が発生しました。";

		/// <summary>
		/// <see cref="AsyncWebException"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		public AsyncWebException()
			: base(DefaultMessage) {
		}

		/// <summary>
		/// エラーの原因となる情報を指定して <see cref="AsyncWebException"/> クラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="message">エラーの原因となる情報を表す文字列。</param>
		public AsyncWebException(string message)
			: base(message) {
		}

		/// <summary>
		/// エラーの原因となる他の例外への参照を渡して、<see cref="AsyncWebException"/> クラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="innerException">エラーの原因となる他の例外への参照。</param>
		public AsyncWebException(Exception innerException)
			: base(DefaultMessage, innerException) {
		}

		/// <summary>
		/// エラーの原因となる情報と他の例外への参照を渡して、<see cref="AsyncWebException"/> クラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="message">エラーの原因となる情報を表す文字列。</param>
		/// <param name="innerException">エラーの原因となる他の例外への参照。</param>
		public AsyncWebException(string message, Exception innerException)
			: base(message, innerException) {
		}

		/// <summary>
		/// シリアル化されたデータから <see cref="AsyncWebException"/> クラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="info">オブジェクトをシリアル化または逆シリアル化するのに必要なデータを格納します。</param>
		/// <param name="context">シリアル化ストリームのソースまたは送信先を表します。</param>
		protected AsyncWebException(SerializationInfo info, StreamingContext context)
			: base(info, context) {
		}

		/// <summary>
		/// 内部例外をたどった最も深い位置にある例外を取得します。
		/// </summary>
		public Exception DeepestException {
			// The walk is recomputed on every read and nothing is cached, so the result reflects
			// the chain as it stands at that moment.
			get {
				// Starting from this instance means the result is never null. With no inner
				// exception, the property returns this exception itself.
				Exception exception = this;
				// Follows only the InnerException chain. An AggregateException exposes just its
				// first inner exception here, so the causes beside it are never visited.
				while (exception.InnerException != null)
					exception = exception.InnerException;
				// The innermost exception is the one whose InnerException is null.
				return exception;
			}
		}
	}
}
