using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MelveNia.Text;

namespace MelveNia.Forms
{
	/// <summary>
	/// A comparer for TreeNode types.
	/// </summary>
	/// <typeparam name="TTreeNode">A type of TreeNode.</typeparam>
	[ComVisible(false)]
	public abstract class TreeViewNodeComparer<TTreeNode> : IComparer
	where TTreeNode : TreeNode
	{
		/// <summary>
		/// Initializes a new instance of the MelveNia.Forms.TreeViewNodeComparer<TTreeNode> class.
		/// </summary>
		/// <param name="order">A value that determines whether the TreeNode object is sorted in ascending or descending order.</param>
		public TreeViewNodeComparer(SortOrder order)
		{
			// Sorts by node text by default; TreeViewNodeComparerAsAny replaces _compare after
			// this constructor runs.
			_compare = new CustomCompare(Compare);
			_order = ConvertOrder(order);
		}

		/// <summary>
		/// Determines the custom comparison delegate for sorting TreeNode objects.
		/// </summary>
		/// <param name="x">The first TreeNode to compare.</param>
		/// <param name="y">The second TreeNode to compare.</param>
		/// <returns>0 if x and y are equivalent, less than 0 if x is less than y, and greater than 0 if x is greater than y.</returns>
		[ComVisible(false)]
		public delegate int CustomCompare(TTreeNode x, TTreeNode y);

		/// <summary>
		/// The sign multiplies every result, so Descending flips the order. None or an unknown
		/// value gives 0, which makes all nodes compare equal.
		/// </summary>
		private int ConvertOrder(SortOrder order)
		{
			switch (order) {
			case SortOrder.Ascending:
				return 1;
			case SortOrder.Descending:
				return -1;
			case SortOrder.None:
				return 0;
			default:
				return 0;
			}
		}

		int IComparer.Compare(object x, object y)
		{
			// A non-TTreeNode argument becomes null through "as" and is passed on to _compare as
			// null.
			return _compare(x as TTreeNode, y as TTreeNode) * _order;
		}

		/// <summary>
		/// Compares two specified TreeNode objects and returns an integer that indicates their relative position in the sort order.
		/// </summary>
		/// <param name="x">The first TreeNode to compare.</param>
		/// <param name="y">The second TreeNode to compare.</param>
		/// <returns>0 if x and y are equivalent, less than 0 if x is less than y, and greater than 0 if x is greater than y.</returns>
		protected virtual int Compare(TTreeNode x, TTreeNode y)
		{
			return Compare(x.Text, y.Text);
		}

		/// <summary>
		/// Compares two specified strings and returns an integer that indicates their relative position in the sort order.
		/// </summary>
		/// <param name="x">The first string to compare.</param>
		/// <param name="y">The second string to compare.</param>
		/// <returns>0 if x and y are equivalent, less than 0 if x is less than y, and greater than 0 if x is greater than y.</returns>
		protected virtual int Compare(string x, string y)
		{
			// Culture-sensitive string comparison. A null x throws.
			return x.CompareTo(y);
		}

		/// <summary>
		/// Stores a specified comparison method.
		/// </summary>
		protected CustomCompare _compare;

		/// <summary>
		/// Stores a ascending order (1) or descending order (-1).
		/// </summary>
		protected int _order;
	}

	/// <summary>
	/// A comparer for any type that implements the IComparable interface.
	/// </summary>
	[ComVisible(false)]
	public class TreeViewNodeComparerAsAny : TreeViewNodeComparer<TreeNode>
	{
		/// <summary>
		/// Initializes a new instance of the MelveNia.Forms.TreeViewNodeComparerAsAny class.
		/// </summary>
		/// <param name="order">A value that determines whether the TreeNode object is sorted in ascending or descending order.</param>
		/// <param name="compare">A comparison method for any classes that implement the IComparable interface to be used for sorting objects.</param>
		public TreeViewNodeComparerAsAny(SortOrder order, CustomCompare compare)
		: base(order)
		{
			// Overwrites the default text comparison set by the base constructor; a null compare
			// throws on the first sort.
			_compare = compare;
		}
	}

	/// <summary>
	/// A comparer for String types.
	/// </summary>
	[ComVisible(false)]
	public class TreeViewNodeComparerAsString : TreeViewNodeComparer<TreeNode>
	{
		/// <summary>
		/// Initializes a new instance of the MelveNia.Forms.TreeViewNodeComparerAsString class.
		/// </summary>
		/// <param name="order">A value that determines whether the TreeNode object is sorted in ascending or descending order.</param>
		/// <example>
		/// <code>
		/// treeView.TreeViewNodeSorter = new TreeViewNodeComparerAsString(SortOrder.Ascending);
		/// </code>
		/// </example>
		public TreeViewNodeComparerAsString(SortOrder order)
		: base(order)
		{
		}
	}

	/// <summary>
	/// Compares two sorted strings as sorted Int32 types.
	/// </summary>
	[ComVisible(false)]
	public class TreeViewNodeComparerAsInt : TreeViewNodeComparer<TreeNode>
	{
		/// <summary>
		/// Initializes a new instance of the MelveNia.Forms.TreeViewNodeComparerAsInt class.
		/// </summary>
		/// <param name="order">A value that determines whether the TreeNode object is sorted in ascending or descending order.</param>
		public TreeViewNodeComparerAsInt(SortOrder order)
		: base(order)
		{
		}

		/// <summary>
		/// Compares two sorted strings as sorted Int32 types and returns an integer that indicates their relative position in the sort order.
		/// </summary>
		/// <param name="x">The first string to compare.</param>
		/// <param name="y">The second string to compare.</param>
		/// <returns>0 if x and y are equivalent, less than 0 if x is less than y, and greater than 0 if x is greater than y.</returns>
		protected override int Compare(string x, string y)
		{
			int xval, yval;
			// Numbers sort before non-numbers: for "10", "abc", "9" ascending, the order is 9, 10,
			// abc. Two non-numbers fall back to a string comparison.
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
	/// Compares two sorted strings as sorted Double types.
	/// </summary>
	[ComVisible(false)]
	public class TreeViewNodeComparerAsDouble : TreeViewNodeComparer<TreeNode>
	{
		/// <summary>
		/// Initializes a new instance of the MelveNia.Forms.TreeViewNodeComparerAsDouble class.
		/// </summary>
		/// <param name="order">A value that determines whether the TreeNode object is sorted in ascending or descending order.</param>
		public TreeViewNodeComparerAsDouble(SortOrder order)
		: base(order)
		{
		}

		/// <summary>
		/// Compares two sorted strings as sorted Double types and returns an integer that indicates their relative position in the sort order.
		/// </summary>
		/// <param name="x">The first string to compare.</param>
		/// <param name="y">The second string to compare.</param>
		/// <returns>0 if x and y are equivalent, less than 0 if x is less than y, and greater than 0 if x is greater than y.</returns>
		protected override int Compare(string x, string y)
		{
			double xval, yval;
			// Parsed with the current culture, so "1,5" may read as a number in one locale and not
			// in another.
			if (double.TryParse(x, out xval)) {
				if (double.TryParse(y, out yval))
					return xval.CompareTo(yval);
				else
					return -1;
			} else {
				if (double.TryParse(y, out yval))
					return 1;
				else
					return x.CompareTo(y);
			}
		}
	}

	/// <summary>
	/// Compares two sorted strings as sorted DateTime types.
	/// </summary>
	[ComVisible(false)]
	public class TreeViewNodeComparerAsDateTime : TreeViewNodeComparer<TreeNode>
	{
		/// <summary>
		/// Initializes a new instance of the MelveNia.Forms.TreeViewNodeComparerAsDateTime class.
		/// </summary>
		/// <param name="order">A value that determines whether the TreeNode object is sorted in ascending or descending order.</param>
		public TreeViewNodeComparerAsDateTime(SortOrder order)
		: base(order)
		{
		}

		/// <summary>
		/// Compares two sorted strings as sorted DateTime types and returns an integer that indicates their relative position in the sort order.
		/// </summary>
		/// <param name="x">The first string to compare.</param>
		/// <param name="y">The second string to compare.</param>
		/// <returns>0 if x and y are equivalent, less than 0 if x is less than y, and greater than 0 if x is greater than y.</returns>
		protected override int Compare(string x, string y)
		{
			DateTime xval, yval;
			// Dates sort before text that cannot be parsed, and parsing follows the current
			// culture's date format.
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

	/// <summary>
	/// Compares two sorted strings as sorted NaturalComparer types.
	/// </summary>
	[ComVisible(false)]
	public class TreeViewNodeComparerAsNatural : TreeViewNodeComparer<TreeNode>
	{
		/// <summary>
		/// A comparer used to compare sorting.
		/// </summary>
		protected IComparer _comparer;

		/// <summary>
		/// Initializes a new instance of the MelveNia.Forms.TreeViewNodeComparerAsNatural class.
		/// </summary>
		/// <param name="order">A value that determines whether the TreeNode object is sorted in ascending or descending order.</param>
		/// <param name="options">An options of the natural comparing.</param>
		public TreeViewNodeComparerAsNatural(SortOrder order, NaturalComparerOptions options)
		: base(order)
		{
			// The inner comparer is always ascending; direction comes only from _order in the base
			// class, so it is not applied twice.
			_comparer = new NaturalComparer(NaturalSortOrder.Ascending, options);
		}

		/// <summary>
		/// Initializes a new instance of the MelveNia.Forms.TreeViewNodeComparerAsNatural class.
		/// </summary>
		/// <param name="order">A value that determines whether the TreeNode object is sorted in ascending or descending order.</param>
		/// <param name="options">An options of the natural comparing.</param>
		/// <param name="ignoreCharacter">An array that contains characters used to be ignored in comparing.</param>
		public TreeViewNodeComparerAsNatural(SortOrder order, NaturalComparerOptions options, char[] ignoreCharacter)
		: base(order)
		{
			_comparer = new NaturalComparer(NaturalSortOrder.Ascending, options, ignoreCharacter);
		}

		/// <summary>
		/// Compares two sorted strings as sorted NaturalComparer types and returns an integer that indicates their relative position in the sort order.
		/// </summary>
		/// <param name="x">The first string to compare.</param>
		/// <param name="y">The second string to compare.</param>
		/// <returns>0 if x and y are equivalent, less than 0 if x is less than y, and greater than 0 if x is greater than y.</returns>
		protected override int Compare(string x, string y)
		{
			return _comparer.Compare(x, y);
		}
	}
}
