/*
 * Holds a node list and, when bound to an owning element, keeps each stored node's Parent in step
 * with that element. Add, Insert and the int indexer setter reparent nodes, while HtmlNode.Remove
 * calls RemoveAt here and then clears the node's parent itself. The FindBy searches walk the list
 * and, optionally, each element's own Nodes collection recursively. They gather matches into a new
 * unbound collection, comparing names and values case-insensitively through invariant-culture
 * lowercasing.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Runtime.InteropServices;

namespace MelveNia.Html
{
	/// <summary>
	/// HtmlNodeコレクション
	/// </summary>
	[ComVisible(false)]
	public class HtmlNodeCollection : CollectionBase
	{
		/// <summary>
		/// Null for the public constructor and for search results, in which case stored nodes keep
		/// whatever parent they already had.
		/// </summary>
		private HtmlElement _parent;
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public HtmlNodeCollection()
		{
			_parent = null;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="parent">親</param>
		internal HtmlNodeCollection(HtmlElement parent)
		{
			_parent = parent;
		}

		#region public methods

		/// <summary>
		/// 指定したインデックスに対応する要素を取得、設定します。
		/// </summary>
		/// <param name="index">0ベースのインデックス値。</param>
		/// <returns>指定したインデックスにある要素。</returns>
		public HtmlNode this[int index]
		{
			get
			{
				return (HtmlNode)(List[index]);
			}
			set
			{
				// The outgoing node's parent is cleared before the slot is overwritten, because it
				// must still be readable through this[index] at that point.
				if (_parent != null)
				{
					this[index].SetParent(null);
					value.SetParent(_parent);
				}
				List[index] = value;
			}
		}

		/// <summary>
		/// 文字列で指定したid要素あるいは nameアトリビュート
		/// 一致する最初のHtmlNodeを取得する。
		/// 大文字、小文字を区別せずに検索を行う。
		/// </summary>
		/// <param name="name">検索する要素名文字列。</param>
		/// <returns>一致するHtmlNode</returns>
		public HtmlNode this[string name]
		{
			get
			{
				// Searches with searchChildren set to false, so only elements directly in this
				// list are checked. The match is on the element's Name, not on its attributes, and
				// the first match or null is returned.
				HtmlNodeCollection collection = this.FindByName(name, false);

				if (collection.Count > 0)
				{
					return collection[0];
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// HtmlNodeをコレクションの最後に追加します。
		/// </summary>
		/// <param name="node">追加するHtmlNode</param>
		/// <returns>挿入後のHtmlNodeのインデックス値</returns>
		public int Add(HtmlNode node)
		{
			// Reparenting happens before the node is stored, so an unbound collection adds without
			// touching the node's Parent.
			if (_parent != null)
			{
				node.SetParent(_parent);
			}

			return List.Add(node);
		}

		/// <summary>
		/// htmlNodeCollectionの先頭から最初に出現する指定した HtmlNodeの 
		/// 0 から始まるインデックスを返します。 
		/// </summary>
		/// <param name="node">探すHtmlNode</param>
		/// <returns>htmlNodeCollection中の指定した HtmlNodeの 0 から始まるインデックス。</returns>
		public int IndexOf(HtmlNode node)
		{
			return List.IndexOf(node);
		}

		/// <summary>
		/// コレクションの指定したインデックスのところに、HtmlNodeを挿入します。
		/// </summary>
		/// <param name="index">挿入先の0ベースのインデックス値。</param>
		/// <param name="node">挿入するHtmlNode</param>
		public void Insert(int index, HtmlNode node)
		{
			if (_parent != null)
			{
				node.SetParent(_parent);
			}

			List.Insert(index, node);
		}


		/// <summary>
		/// HtmlNodeコレクションに対してnodeの名前の一致するものを探す
		/// </summary>
		/// <param name="name">探すノードの名前</param>
		/// <returns>一致するノードを含む</returns>
		/// HtmlNodeCollection
		public HtmlNodeCollection FindByName(string name)
		{
			return this.FindByName(name, true);
		}

		/// <summary>
		/// HtmlNodeコレクションに対してnodeの名前の一致するものを探す
		/// </summary>
		/// <param name="name">探すノードの名前</param>
		/// <param name="searchChildren">子供も探すかどうか。</param>
		/// <returns>一致するノードを含むHtmlNodeCollection</returns>
		public HtmlNodeCollection FindByName(string name, bool searchChildren)
		{
			// The result has no owner, so gathering matches leaves each found node's Parent
			// pointing at its real element.
			HtmlNodeCollection searchedCollection = new HtmlNodeCollection(null);

			// The order is depth-first, with an element ahead of its descendants: in div(p,
			// span(p)), searching "p" yields the outer p and then the inner p. Non-element nodes
			// are skipped entirely.
			foreach (HtmlNode node in this.List)
			{
				if (node is HtmlElement)
				{
					if (((HtmlElement)node).Name.ToLower(CultureInfo.InvariantCulture).Equals(name.ToLower(CultureInfo.InvariantCulture)))
					{
						searchedCollection.Add(node);
					}

					if (searchChildren)
					{

						foreach (HtmlNode child in ((HtmlElement)node).Nodes.FindByName(name, searchChildren))
						{
							searchedCollection.Add(child);	
						}
					}
				}
			}

			return searchedCollection;
		}

		/// <summary>
		/// HtmlNodeコレクションに対してアトリビュート名が一致するものを探す
		/// </summary>
		/// <param name="attributeName">探すアトリビュート名</param>
		/// <returns>一致するノードを含む</returns>
		/// HtmlNodeCollection
		public HtmlNodeCollection FindByAttributeName(string attributeName)
		{
			return this.FindByAttributeName(attributeName, true);
		}

		/// <summary>
		/// HtmlNodeコレクションに対してアトリビュート名が一致するものを探す
		/// </summary>
		/// <param name="attributeName">探すアトリビュート名</param>
		/// <param name="searchChildren">子供も探すかどうか。</param>
		/// <returns>一致するノードを含むHtmlNodeCollection</returns>
		public HtmlNodeCollection FindByAttributeName(string attributeName, bool searchChildren)
		{
			HtmlNodeCollection searchedCollection = new HtmlNodeCollection(null);

			foreach (HtmlNode node in this.List)
			{
				if (node is HtmlElement)
				{
					foreach (HtmlAttribute att in ((HtmlElement)node).Attributes)
					{
						if (att.Name.ToLower(CultureInfo.InvariantCulture).Equals(attributeName.ToLower(CultureInfo.InvariantCulture)))
						{
							searchedCollection.Add(node);
							// The break stops a node with repeated matching attribute names from
							// being added more than once.
							break;
						}
					}

					if (searchChildren)
					{
						foreach (HtmlNode child in ((HtmlElement)node).Nodes.FindByAttributeName(attributeName, searchChildren))
						{
							searchedCollection.Add(child);
						}
					}
				}
			}

			return searchedCollection;
		}

		/// <summary>
		/// HtmlNodeコレクションに対してアトリビュート名とアトリビュートの値が一致
		/// するものを探す
		/// </summary>
		/// <param name="attributeName">探すアトリビュート名</param>
		/// <param name="attributeValue">探すアトリビュートの値</param>
		/// <returns>一致するノードを含む</returns>
		/// HtmlNodeCollection
		public HtmlNodeCollection FindByAttributeNameValue(string attributeName, string attributeValue)
		{
			return this.FindByAttributeNameValue(attributeName, attributeValue, true);
		}

		/// <summary>
		/// HtmlNodeコレクションに対してアトリビュート名とアトリビュートの値が一致
		/// するものを探す
		/// </summary>
		/// <param name="attributeName">探すアトリビュート名</param>
		/// <param name="attributeValue">探すアトリビュートの値</param>
		/// <param name="searchChildren">子供も探すかどうか。</param>
		/// <returns>一致するノードを含む</returns>
		/// HtmlNodeCollection
		public HtmlNodeCollection FindByAttributeNameValue(string attributeName, string attributeValue, bool searchChildren)
		{
			HtmlNodeCollection searchedCollection = new HtmlNodeCollection(null);

			foreach (HtmlNode node in this.List)
			{
				if (node is HtmlElement)
				{
					foreach (HtmlAttribute att in ((HtmlElement)node).Attributes)
					{
						// Only the first attribute carrying the searched name is compared. With
						// class="a" and class="b", searching class/b does not add the node,
						// because the break follows that first name match whether or not the value
						// matched.
						if (att.Name.ToLower(CultureInfo.InvariantCulture).Equals(attributeName.ToLower(CultureInfo.InvariantCulture)))
						{
							if (att.Value.ToLower(CultureInfo.InvariantCulture).Equals(attributeValue.ToLower(CultureInfo.InvariantCulture)))
							{
								searchedCollection.Add(node);
							}

							break;
						}
					}

					if (searchChildren)
					{

						foreach (HtmlNode child in ((HtmlElement)node).Nodes.FindByAttributeNameValue(attributeName, attributeValue, searchChildren))
						{
							searchedCollection.Add(child);
						}
					}
				}
			}

			return searchedCollection;
		}

		#endregion
	}
}
