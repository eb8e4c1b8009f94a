using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace MelveNia.Forms
{
	/// <summary>
	/// Carries the column that was added to or removed from a GkListView and its index.
	/// </summary>
	[
	ComVisible(false),
	HostProtection(SecurityAction.LinkDemand, SharedState = true)
	]
	public class GkColumnCollectionEditEventArgs : System.EventArgs
	{
		private GkColumnHeader _column;
		private int _index;

		public GkColumnCollectionEditEventArgs(GkColumnHeader column, int index)
		{
			_column = column;
			_index = index;
		}

		public virtual GkColumnHeader Column
		{
			get { return _column; }
		}

		public virtual int Index
		{
			get { return _index; }
		}
	}
}
