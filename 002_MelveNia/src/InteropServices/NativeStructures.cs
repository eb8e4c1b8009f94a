/*
 * Defines two small value types. POINT is a mutable pair of int coordinates that converts to and
 * from System.Drawing Point and Size. FILETIME is a pair of unsigned 32-bit words. POINT's + and -
 * operators build a Point and convert it back through the implicit conversion, and its equality
 * compares both coordinates.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace MelveNia.InteropServices
{
	[
	Serializable(),
	ComVisible(false),
	HostProtection(SecurityAction.LinkDemand, SharedState = true)
	]
	public struct POINT
	{
		#region Constructors

		private int _x;
		private int _y;

		/// <summary>
		/// Unpacks a 32-bit value: the low 16 bits are sign-extended into X, and the arithmetic
		/// shift gives the high 16 bits, signed, as Y. Example: 0x0003FFFF gives X = -1, Y = 3.
		/// </summary>
		public POINT(int dword)
		{
			_x = (short)dword;
			_y = (dword >> 16);
		}

		public POINT(int x, int y)
		{
			_x = x;
			_y = y;
		}

		public POINT(Size size)
		{
			_x = size.Width;
			_y = size.Height;
		}

		public static POINT operator +(POINT point, Size size)
		{
			return (POINT)new Point(point._x + size.Width, point._y + size.Height);
		}

		public static POINT operator -(POINT point, Size size)
		{
			return (POINT)new Point(point._x - size.Width, point._y - size.Height);
		}

		public static bool operator ==(POINT a, POINT b)
		{
			return ((a._x == b._x) && (a._y == b._y));
		}

		public static bool operator !=(POINT a, POINT b)
		{
			return ((a._x != b._x) || (a._y != b._y));
		}

		public static implicit operator Point(POINT point)
		{
			return point.ToPoint();
		}

		public static implicit operator POINT(Point point)
		{
			return FromPoint(point);
		}

		/// <summary>
		/// Conversion to Size is explicit, while the reverse conversion from Size is implicit. Both
		/// directions map X to Width and Y to Height.
		/// </summary>
		public static explicit operator Size(POINT point)
		{
			return point.ToSize();
		}

		public static implicit operator POINT(Size point)
		{
			return FromSize(point);
		}

		public bool IsEmpty
		{
			get { return (_x == 0) && (_y == 0); }
		}

		#endregion

		#region Properties

		public int X
		{
			get { return _x; }
			set { _x = value; }
		}

		public int Y
		{
			get { return _y; }
			set { _y = value; }
		}

		#endregion

		#region Methods

		public static POINT FromPoint(Point point)
		{
			return new POINT(point.X, point.Y);
		}

		public static POINT FromSize(Size size)
		{
			return new POINT(size.Width, size.Height);
		}

		public Point ToPoint()
		{
			return new Point(_x, _y);
		}

		public Size ToSize()
		{
			return new Size(_x, _y);
		}

		public override bool Equals(Object obj)
		{
			if (obj is POINT)
			{
				POINT desired = (POINT)obj;
				return ((_x == desired._x) && (_y == desired._y));
			}
			return false;
		}

		public override string ToString()
		{
			return string.Format("X = {0} Y = {1}", _x, _y);
		}

		public override int GetHashCode()
		{
			return (_x ^ _y);
		}

		/// <summary>
		/// Changes this instance in place. Called on a struct copy, such as a value returned by a
		/// property, it changes only that copy.
		/// </summary>
		public void Offset(int x, int y)
		{
			_x += x;
			_y += y;
		}

        #endregion
    }
	
	[
	ComVisible(false),
	HostProtection(SecurityAction.LinkDemand, SharedState = true)
	]
	public struct FILETIME
    {
        /// <summary>
        /// Holds the low 32-bit word, with the high word in the next field. The constructor takes
        /// them in the same order, low first.
        /// </summary>
        public uint dwLowDateTime;
        public uint dwHighDateTime;

        public FILETIME(uint dwLow, uint dwHigh)
        {
            dwLowDateTime = dwLow;
            dwHighDateTime = dwHigh;
        }
    }
}
