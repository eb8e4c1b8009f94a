using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace MelveNia.NicoVideo
{
	/// <summary>
	/// GetAdvertisement に問い合わせた結果を表します。
	/// </summary>
	[ComDefaultInterface(typeof(IGetAdvertisementContents))]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[DebuggerDisplay("VideoId = {VideoId}, ErrorCode = {ErrorCode}")]
	public class GetAdvertisementContents : IGetAdvertisementContents
	{
		/// <summary>
		/// RawData フィールドを表します。
		/// </summary>
		protected string _rawData;

		/// <summary>
		///	VideoIds フィールドを表します。
		/// </summary>
		protected string[] _videoIds;

		/// <summary>
		///	Referer フィールドを表します。
		/// </summary>
		protected string _referer;

		/// <summary>
		/// Advertisements プロパティを表します。
		/// </summary>
		protected NicoAdvertisements _advertisements;

		/// <summary>
		/// GetAdvertisementContents クラスの新しいインスタンスを初期化します。
		/// </summary>
		public GetAdvertisementContents()
		{
			// Raw text and referer start as empty strings, not null, so callers can read them
			// before any response has been parsed.
			this._rawData = String.Empty;
			this._referer = String.Empty;
			// Advertisements starts as an empty list and is never null after construction.
			this._advertisements = new NicoAdvertisements();
		}

		/// <summary>
		/// 問い合わせた結果を生のテキストで取得します。
		/// </summary>
		public string RawData
		{
			get { return this._rawData; }
		}

		/// <summary>
		/// 問い合わせた動画情報のリストを取得します。
		/// </summary>
		public string[] VideoIds
		{
			// Nothing in this class assigns _videoIds, so this stays null until a derived class or
			// parser sets it.
			get { return this._videoIds; }
		}

		/// <summary>
		/// リンク元情報を取得します。
		/// </summary>
		public string Referer
		{
			get { return this._referer; }
		}

		/// <summary>
		/// リクエストされた動画の広告情報リストを取得します。
		/// </summary>
		public NicoAdvertisements Advertisements
		{
			get { return this._advertisements; }
		}
	}
}
