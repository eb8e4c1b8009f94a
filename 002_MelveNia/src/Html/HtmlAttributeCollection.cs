using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace MelveNia.Html
{
	/// <summary>
	/// HtmlAttributeコレクション
	/// </summary>
	[ComVisible(false)]
	public class HtmlAttributeCollection : CollectionBase
	{
		/// <summary>
		/// 指定したインデックスのアトリビュートを取得します。
		/// </summary>
		public HtmlAttribute this[int index]
		{
			get { return (HtmlAttribute)List[index]; }
		}

		/// <summary>
		/// 名前が一致する最初のアトリビュートの値を取得します。
		/// 大文字、小文字を区別せず、ない場合は null を返します。
		/// </summary>
		public string this[string name]
		{
			get
			{
				foreach (HtmlAttribute attribute in List)
				{
					// The first match wins. With duplicate names the later ones are reachable only
					// through the int indexer.
					if (string.Equals(attribute.Name, name, StringComparison.OrdinalIgnoreCase))
						return attribute.Value;
				}
				return null;
			}
		}

		/// <summary>
		/// アトリビュートを最後に追加します。
		/// </summary>
		public int Add(HtmlAttribute attribute)
		{
			// Returns the index where the attribute was stored.
			return List.Add(attribute);
		}
	}
}
