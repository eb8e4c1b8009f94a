using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using MelveNia.Net;

namespace MelveNia.NicoVideo
{
	/// <summary>
	/// GetAdvertisement に対する応答からコンテンツを取得できなかった事を表します。
	/// </summary>
	[Serializable, ComVisible(false)]
	public class GetAdvertisementException : AsyncWebException
	{
		/// <summary>
		/// 既定のメッセージを表す文字列を表します。
		/// </summary>
		protected const string DefaultMessage = "広告情報を取得できませんでした。";


		/// <summary>
		/// GetAdvertisementException クラスの新しいインスタンスを初期化します。
		/// </summary>
		public GetAdvertisementException()
			: base(DefaultMessage) { }

		/// <summary>
		/// メッセージを指定して GetAdvertisementException クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="message">例外の原因となったエラーを説明するメッセージを指定します。</param>
		public GetAdvertisementException(string message)
			: base(message) { }

		/// <summary>
		/// 指定した内部例外を使用して GetAdvertisementException クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="innerException">現在の例外の原因となった例外を指定します。</param>
		public GetAdvertisementException(Exception innerException)
			: base(DefaultMessage, innerException) { }

		/// <summary>
		/// メッセージと内部例外を指定して GetAdvertisementException クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="message">例外の原因となったエラーを説明するメッセージを指定します。</param>
		/// <param name="innerException">現在の例外の原因となった例外を指定します。</param>
		public GetAdvertisementException(string message, Exception innerException)
			: base(message, innerException) { }

		/// <summary>
		/// シリアル化データを格納している SerializationInfo オブジェクトとストリーミング コンテキスト情報を使用して、
		/// GetAdvertisementException クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="info">スローされる例外に関するシリアライズされたオブジェクト データを保持している SerializationInfo オブジェクトを指定します。</param>
		/// <param name="context">転送元または転送先に関するコンテキスト情報を指定します。</param>
		/// <exception cref="ArgumentNullException">info パラメータが null です。</exception>
		/// <exception cref="SerializationException">クラス名が null または HResult が 0 です。</exception>
		protected GetAdvertisementException(SerializationInfo info, StreamingContext context)
			: base(info, context) { }
	}
}
