using System.Drawing;

namespace MelveNia.InteropServices {

	/// <summary>
	/// A Win32 rectangle given by its edges; Right and Bottom lie outside it.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public struct RECT {
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;

		public int X {
			get { return Left; }
		}

		public int Width {
			get { return Right - Left; }
		}

		public Rectangle ToRectangle() {
			return Rectangle.FromLTRB(Left, Top, Right, Bottom);
		}
	}
}
