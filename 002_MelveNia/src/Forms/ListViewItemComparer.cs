using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MelveNia.Forms
{
	/// <summary>
	/// A comparer for ListViewItem types that compares the text of one column.
	/// </summary>
	/// <typeparam name="TListViewItem">A type of ListViewItem.</typeparam>
	[ComVisible(false)]
	public abstract class ListViewItemComparer<TListViewItem> : IComparer
	where TListViewItem : ListViewItem
	{
		/// <summary>
		/// Initializes a new instance of the MelveNia.Forms.ListViewItemComparer<TListViewItem> class.
		/// </summary>
		/// <param name="column">The index of the column whose text is compared.</param>
		/// <param name="order">A value that determines whether the ListViewItem object is sorted in ascending or descending order.</param>
		public ListViewItemComparer(int column, SortOrder order)
		{
			_column = column;
			_order = ConvertOrder(order);
		}

		private int ConvertOrder(SortOrder order)
		{
			switch (order) {
			case SortOrder.Ascending:
				return 1;
			case SortOrder.Descending:
				return -1;
			default:
				return 0;
			}
		}

		int IComparer.Compare(object x, object y)
		{
			return Compare(x as TListViewItem, y as TListViewItem) * _order;
		}

		/// <summary>
		/// Compares the column text of two specified ListViewItem objects; a missing column counts as "".
		/// </summary>
		/// <param name="x">The first ListViewItem to compare.</param>
		/// <param name="y">The second ListViewItem to compare.</param>
		/// <returns>0 if x and y are equivalent, less than 0 if x is less than y, and greater than 0 if x is greater than y.</returns>
		protected virtual int Compare(TListViewItem x, TListViewItem y)
		{
			return Compare(GetText(x), GetText(y));
		}

		private string GetText(TListViewItem item)
		{
			return _column < item.SubItems.Count ? item.SubItems[_column].Text : "";
		}

		/// <summary>
		/// Compares two specified strings and returns an integer that indicates their relative position in the sort order.
		/// </summary>
		/// <param name="x">The first string to compare.</param>
		/// <param name="y">The second string to compare.</param>
		/// <returns>0 if x and y are equivalent, less than 0 if x is less than y, and greater than 0 if x is greater than y.</returns>
		protected virtual int Compare(string x, string y)
		{
			return x.CompareTo(y);
		}

		/// <summary>
		/// Stores the index of the compared column.
		/// </summary>
		protected int _column;

		/// <summary>
		/// Stores a ascending order (1) or descending order (-1).
		/// </summary>
		protected int _order;
	}

	/// <summary>
	/// A comparer for String types.
	/// </summary>
	[ComVisible(false)]
	public class ListViewItemComparerAsString : ListViewItemComparer<ListViewItem>
	{
		/// <summary>
		/// Initializes a new instance of the MelveNia.Forms.ListViewItemComparerAsString class.
		/// </summary>
		/// <param name="column">The index of the column whose text is compared.</param>
		/// <param name="order">A value that determines whether the ListViewItem object is sorted in ascending or descending order.</param>
		public ListViewItemComparerAsString(int column, SortOrder order)
		: base(column, order)
		{
		}
	}

	/// <summary>
	/// Compares column texts as Int32 types.
	/// </summary>
	[ComVisible(false)]
	public class ListViewItemComparerAsInt : ListViewItemComparer<ListViewItem>
	{
		/// <summary>
		/// Initializes a new instance of the MelveNia.Forms.ListViewItemComparerAsInt class.
		/// </summary>
		/// <param name="column">The index of the column whose text is compared.</param>
		/// <param name="order">A value that determines whether the ListViewItem object is sorted in ascending or descending order.</param>
		public ListViewItemComparerAsInt(int column, SortOrder order)
		: base(column, order)
		{
		}

		/// <summary>
		/// Compares two strings as Int32 types; numbers sort before other text.
		/// </summary>
		/// <param name="x">The first string to compare.</param>
		/// <param name="y">The second string to compare.</param>
		/// <returns>0 if x and y are equivalent, less than 0 if x is less than y, and greater than 0 if x is greater than y.</returns>
		protected override int Compare(string x, string y)
		{
			int xval, yval;
			if (int.TryParse(x, out xval)) {
				if (int.TryParse(y, out yval))
					return xval.CompareTo(yval);
				else
					return -1;
			} else {
				if (int.TryParse(y, out yval))
					return 1;
				else
					return x.CompareTo(y);
			}
		}
	}

	/// <summary>
	/// Compares column texts as DateTime types.
	/// </summary>
	[ComVisible(false)]
	public class ListViewItemComparerAsDateTime : ListViewItemComparer<ListViewItem>
	{
		/// <summary>
		/// Initializes a new instance of the MelveNia.Forms.ListViewItemComparerAsDateTime class.
		/// </summary>
		/// <param name="column">The index of the column whose text is compared.</param>
		/// <param name="order">A value that determines whether the ListViewItem object is sorted in ascending or descending order.</param>
		public ListViewItemComparerAsDateTime(int column, SortOrder order)
		: base(column, order)
		{
		}

		/// <summary>
		/// Compares two strings as DateTime types; dates sort before other text.
		/// </summary>
		/// <param name="x">The first string to compare.</param>
		/// <param name="y">The second string to compare.</param>
		/// <returns>0 if x and y are equivalent, less than 0 if x is less than y, and greater than 0 if x is greater than y.</returns>
		protected override int Compare(string x, string y)
		{
			DateTime xval, yval;
			if (DateTime.TryParse(x, out xval)) {
				if (DateTime.TryParse(y, out yval))
					return xval.CompareTo(yval);
				else
					return -1;
			} else {
				if (DateTime.TryParse(y, out yval))
					return 1;
				else
					return x.CompareTo(y);
			}
		}
	}
}
