using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace MelveNia.Forms
{
	/// <summary>
	/// Carries the index of the clicked column header of a GkListView.
	/// </summary>
	[
	ComVisible(false),
	HostProtection(SecurityAction.LinkDemand, SharedState = true)
	]
	public class GkColumnClickEventArgs : System.EventArgs
	{
		private int _column;

		public GkColumnClickEventArgs(int column)
		{
			_column = column;
		}

		public virtual int Column
		{
			get { return _column; }
		}
	}
}
