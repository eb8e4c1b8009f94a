/*
 * Internal event data that pairs a drop-down command item with a Point location and a Selection
 * flag. All three are fixed at construction and read back through virtual getters that subclasses
 * may override.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace MelveNia.Forms
{
	[
	ComVisible(false),
	HostProtection(SecurityAction.LinkDemand, SharedState = true)
	]
	internal class GkShowDropDownEventArgs : System.EventArgs
	{
		private GkCommandDropDownItem _item;
		private Point _location;
		private bool _selection;

		public GkShowDropDownEventArgs(GkCommandDropDownItem item, Point location, bool selection)
		{
			_item = item;
			_location = location;
			_selection = selection;
		}

		public virtual GkCommandDropDownItem CommandItem
		{
			get { return _item; }
		}

		public virtual Point Location
		{
			get { return _location; }
		}

		public virtual bool Selection
		{
			get { return _selection; }
		}
	}
}
