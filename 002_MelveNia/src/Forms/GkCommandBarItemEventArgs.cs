/*
 * Carries a command bar and one of its command items to event handlers. Both are set once in the
 * constructor and exposed through read-only virtual properties.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace MelveNia.Forms
{
	[
	ComVisible(false),
	HostProtection(SecurityAction.LinkDemand, SharedState = true)
	]
	public class GkCommandBarItemEventArgs : System.EventArgs
	{
		private GkCommandBar _bar;
		private GkCommandItem _item;

		public GkCommandBarItemEventArgs(GkCommandBar bar, GkCommandItem item)
		{
			_bar = bar;
			_item = item;
		}

		public virtual GkCommandBar CommandBar
		{
			get { return _bar; }
		}

		public virtual GkCommandItem CommandItem
		{
			get { return _item; }
		}
	}
}
