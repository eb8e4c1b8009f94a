/*
 * Pairs an HTTP response with its parsed GetAdvertisementContents and exposes both through
 * IGetAdvertisementResponse. The interface members are implemented explicitly, turning framework
 * types into plain values: an int, a string, or a wrapper object. Each response-derived member
 * reads InnerResponse through RaiseExceptionIfNecessary, typed as WebResponse or HttpWebResponse
 * depending on where the property is defined.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using MelveNia.Net;

namespace MelveNia.NicoVideo
{
	/// <summary>
	/// GetAdvertisement に対する応答内容を表します。
	/// </summary>
	[ComDefaultInterface(typeof(IGetAdvertisementResponse))]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	public class GetAdvertisementResponse
		: NicoHttpResponse<GetAdvertisementContents>, IGetAdvertisementResponse
	{
		/// <summary>
		/// GetAdvertisementResponse クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="request">この応答を生成したインスタンスを指定します。</param>
		/// <param name="response">応答として返ってきた HttpWebResponse オブジェクトを指定します。</param>
		/// <param name="contents">応答コンテンツを解析して格納した GetAdvertisementContents オブジェクトを指定します。</param>
		public GetAdvertisementResponse(AsyncWebRequest request, WebResponse response, GetAdvertisementContents contents)
			: base(request, response, contents) { }

		ExceptionInfo IGetAdvertisementResponse.Error
		{
			// A null Error stays null; otherwise every read builds a new ExceptionInfo around it.
			get { return Error == null ? null : new ExceptionInfo(Error); }
		}

		GetAdvertisementContents IGetAdvertisementResponse.Contents
		{
			get { return base.Contents; }
		}

		int IGetAdvertisementResponse.ContentLength
		{
			get { return (int)RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ContentLength; }
		}

		WebCookieCollection IGetAdvertisementResponse.Cookies
		{
			// Cookies exist only on HttpWebResponse, hence that type argument; every read creates
			// a fresh WebCookieCollection.
			get { return new WebCookieCollection(RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).Cookies); }
		}

		WebHeaders IGetAdvertisementResponse.Headers
		{
			get { return new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(InnerResponse).Headers); }
		}

		string IGetAdvertisementResponse.ProtocolVersion
		{
			// Version.ToString gives, for example, "1.1" for HTTP/1.1.
			get { return RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).ProtocolVersion.ToString(); }
		}

		string IGetAdvertisementResponse.ResponseUri
		{
			get { return RaiseExceptionIfNecessary<WebResponse>(InnerResponse).ResponseUri.AbsoluteUri; }
		}

		int IGetAdvertisementResponse.StatusCode
		{
			// The HttpStatusCode enum value casts directly to its number, so OK yields 200.
			get { return (int)RaiseExceptionIfNecessary<HttpWebResponse>(InnerResponse).StatusCode; }
		}
	}
}
