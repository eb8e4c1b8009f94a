using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace MelveNia.NicoVideo
{
	/// <summary>
	/// No をキーに No 順で並ぶ <see cref="NicoCommentEntries"/>, <see cref="NicoButtonEntries"/> の基底クラスです。
	/// </summary>
	/// <typeparam name="TEntry">要素の型</typeparam>
	[ComVisible(false)]
	public abstract class NicoEntries<TEntry> : IEnumerable<KeyValuePair<int, TEntry>>
	where TEntry : class
	{
		SortedList<int, TEntry> _entries = new SortedList<int, TEntry>();

		/// <summary>指定の No に対応する要素を取得します。</summary>
		/// <exception cref="ArgumentException">一致する要素なし</exception>
		public TEntry this[int no]
		{
			get
			{
				TEntry value;
				if (!_entries.TryGetValue(no, out value))
					throw new ArgumentException("No " + no + " is not found.", "no");
				return value;
			}
		}

		/// <summary>要素数</summary>
		public int Count
		{
			get { return _entries.Count; }
		}

		/// <summary>最も小さい No (要素がなければ 0)</summary>
		public int MinNo
		{
			get { return _entries.Count == 0 ? 0 : _entries.Keys[0]; }
		}

		/// <summary>最も大きい No (要素がなければ 0)</summary>
		public int MaxNo
		{
			get { return _entries.Count == 0 ? 0 : _entries.Keys[_entries.Count - 1]; }
		}

		/// <summary>先頭の要素 (要素がなければ null)</summary>
		public TEntry FirstComment
		{
			get { return _entries.Count == 0 ? null : _entries.Values[0]; }
		}

		/// <summary>最後の要素 (要素がなければ null)</summary>
		public TEntry LastComment
		{
			get { return _entries.Count == 0 ? null : _entries.Values[_entries.Count - 1]; }
		}

		/// <summary>要素を追加し、要素数を返します。</summary>
		/// <exception cref="ArgumentException">重複した No</exception>
		public int Add(int no, TEntry value)
		{
			_entries.Add(no, value);
			return _entries.Count;
		}

		/// <summary>指定のインデックスの要素を取得します。</summary>
		public TEntry GetValueOfIndex(int index)
		{
			return _entries.Values[index];
		}

		/// <summary>要素を削除します。</summary>
		public bool Remove(int no)
		{
			return _entries.Remove(no);
		}

		/// <summary>(No, 要素) の組を No 順に列挙します。</summary>
		public IEnumerator<KeyValuePair<int, TEntry>> GetEnumerator()
		{
			return _entries.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// その No がまだなければ要素を追加します (読み込みとマージでは重複を除きます)。
		/// </summary>
		internal void AddNew(int no, TEntry value)
		{
			if (!_entries.ContainsKey(no))
				_entries.Add(no, value);
		}
	}
}
