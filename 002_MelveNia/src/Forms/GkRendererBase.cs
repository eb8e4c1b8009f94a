using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace MelveNia.Forms
{
	/// <summary>
	/// Represents the base class for drawing GUI.
	/// </summary>
	[ComVisible(false)]
	public abstract class GkRendererBase
	{
		protected GkRendererBase()
		{
		}

		/// <summary>
		/// One static font is shared by all renderers and never disposed; callers must not dispose
		/// it.
		/// </summary>
		private static Font _marlett = new Font("Marlett", 8f);

		protected static Font Marlett {
			get {
				return _marlett;
			}
		}
	}
}
