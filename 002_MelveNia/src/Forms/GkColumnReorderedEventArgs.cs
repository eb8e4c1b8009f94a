using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace MelveNia.Forms
{
	/// <summary>
	/// Carries the old and new display index of a column header being moved; setting Cancel keeps it in place.
	/// </summary>
	[
	ComVisible(false),
	HostProtection(SecurityAction.LinkDemand, SharedState = true)
	]
	public class GkColumnReorderedEventArgs : System.ComponentModel.CancelEventArgs
	{
		private int _oldDisplayIndex;
		private int _newDisplayIndex;
		private GkColumnHeader _header;

		public GkColumnReorderedEventArgs(int oldDisplayIndex, int newDisplayIndex, GkColumnHeader header)
		{
			_oldDisplayIndex = oldDisplayIndex;
			_newDisplayIndex = newDisplayIndex;
			_header = header;
		}

		public virtual int OldDisplayIndex
		{
			get { return _oldDisplayIndex; }
		}

		public virtual int NewDisplayIndex
		{
			get { return _newDisplayIndex; }
		}

		public virtual GkColumnHeader Header
		{
			get { return _header; }
		}
	}
}
