using System;
using System.Runtime.InteropServices;

namespace MelveNia.Html
{
	/// <summary>
	/// Htmlノード
	/// </summary>
	[ComVisible(false)]
	public abstract class HtmlNode
	{
		/// <summary>
		/// This is set only through SetParent, which the owning collection calls on Add, Insert and
		/// the indexer setter, and Remove calls to clear it.
		/// </summary>
		private HtmlElement _parent;

		#region abstract property

		/// <summary>
		/// HTML文字列
		/// </summary>
		/// <value></value>
		public abstract string HTML { get; }

		/// <summary>
		/// XHMTLフォーマットのHTML文字列
		/// </summary>
		/// <value></value>
		public abstract string XHTML { get; }

		/// <summary>
		/// オーバーライドされたメソッド
		/// </summary>
		/// <returns></returns>
		public abstract override string ToString();

		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		protected HtmlNode()
		{
			_parent = null;
		}

		#region public property

		/// <summary>
		///  親ノード
		/// </summary>
		/// <value></value>
		public HtmlElement Parent
		{
			get
			{
				return _parent;
			}
		}

		/// <summary>
		/// 同レベルの次のHtmlNode
		/// </summary>
		/// <value></value>
		public HtmlNode Next
		{
			get
			{
				// Index is -1 without a parent, so Parent is dereferenced only when the node is
				// attached.
				if ((Index != -1) && (Parent.Nodes.Count > (Index + 1)))
				{
					return Parent.Nodes[Index + 1];
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// 同レベルの前のHtmlNode
		/// </summary>
		/// <value></value>
		public HtmlNode Previous
		{
			get
			{
				// Index > 0 implies a parent. A first child or a detached node has no previous
				// sibling.
				if (Index > 0)
				{
					return Parent.Nodes[Index - 1];
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// 最初の子のHtmlNode
		/// </summary>
		/// <value></value>
		public HtmlNode FirstChild
		{
			get
			{
				if (this is HtmlElement && ((HtmlElement)this).Nodes.Count > 0)
				{
					return ((HtmlElement)this).Nodes[0];
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// 最後の子のノード
		/// </summary>
		/// <value></value>
		public HtmlNode LastChild
		{
			get
			{
				if (this is HtmlElement && ((HtmlElement)this).Nodes.Count > 0)
				{
					return ((HtmlElement)this).Nodes[((HtmlElement)this).Nodes.Count - 1];
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// 親ノードにある自分のインデックス
		/// </summary>
		/// <value></value>
		public int Index
		{
			get
			{
				if (_parent != null)
				{
					// This is a linear search on every call, so Next and Previous cost O(n). It
					// also returns -1 when the parent no longer lists this node.
					return _parent.Nodes.IndexOf(this);
				}
				else
				{
					return -1;
				}
			}
		}

		/// <summary>
		/// ルート要素
		/// </summary>
		/// <value></value>
		public bool IsRoot
		{
			get
			{
				return _parent == null;
			}
		}

		/// <summary>
		/// 子要素
		/// </summary> 
		/// <value></value>
		public bool IsChild
		{
			get
			{
				return _parent != null;
			}
		}

		/// <summary>
		/// 親要素
		/// </summary>
		/// <value></value>
		public bool IsParent
		{
			get
			{
				if (this is HtmlElement)
				{
					return ((HtmlElement)this).Nodes.Count > 0;
				}
				else
				{
					return false;
				}
			}
		}

		/// <summary>
		/// HtmlText要素
		/// </summary>
		/// <value></value>
		public bool IsText
		{
			get
			{
				return (this is HtmlText);
			}
		}

		/// <summary>
		/// HtmlElement要素
		/// </summary>
		/// <value></value>
		public bool IsElement
		{
			get
			{
				return (this is HtmlElement);
			}
		}

		#endregion

		#region public methods

		/// <summary>
		/// 親ノードから自分自身を取り除く
		/// </summary>
		public void Remove()
		{
			if (_parent != null)
			{
				// Index is evaluated before the node leaves the list.
				_parent.Nodes.RemoveAt(Index);
				SetParent(null);
			}
		}

		#endregion

		/// <summary>
		/// This is internal so that only this library's collections reparent nodes.
		/// </summary>
		internal void SetParent(HtmlElement parentNode)
		{
			_parent = parentNode;
		}
	}
}
