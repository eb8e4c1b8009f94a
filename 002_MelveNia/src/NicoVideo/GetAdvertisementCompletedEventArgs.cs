using System.Runtime.InteropServices;

namespace MelveNia.NicoVideo
{
	/// <summary>
	/// GetAdvertisement の完了通知で使用するイベントデータを提供します。
	/// </summary>
	[ComDefaultInterface(typeof(IGetAdvertisementCompletedEventArgs))]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class GetAdvertisementCompletedEventArgs :
		Net.AsyncHttpEventArgs<GetAdvertisementResponse, GetAdvertisementContents>,
		IGetAdvertisementCompletedEventArgs
	{
		/// <summary>
		/// GetAdvertisementCompletedEventArgs クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="response">非同期操作の結果である Response を指定します。</param>
		/// <param name="contents">Response に含まれるコンテンツを指定します。</param>
		public GetAdvertisementCompletedEventArgs(
			GetAdvertisementResponse response, GetAdvertisementContents contents)
			: base(response, contents) { }
	}
}
