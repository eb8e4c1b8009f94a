/*
 * Holds a Win32 COLORREF in four bytes, with _r, _g and _b overlaying the low three bytes of _rgb,
 * so the color can be read per channel or as one packed int and converted to and from
 * System.Drawing.Color.
 */
using System.Runtime.InteropServices;

namespace MelveNia.InteropServices
{
	[StructLayout( LayoutKind.Explicit, Size = 4 )]
	[ComVisible( false )]
	public struct COLORREF
	{
		[FieldOffset( 0 )]
		public byte _r;
		[FieldOffset( 1 )]
		public byte _g;
		[FieldOffset( 2 )]
		public byte _b;

		[FieldOffset( 0 )]
		public int _rgb;

		public COLORREF( byte r, byte g, byte b )
		{
			// Clearing _rgb first leaves byte 3 at zero before the channels are written.
			_rgb = 0;
			_r = r;
			_g = g;
			_b = b;
		}

		public COLORREF( int value )
		{
			_r = 0;
			_g = 0;
			_b = 0;
			_rgb = value & (int)0x00ffffff;
		}

		public byte R
		{
			get { return _r; }
			set { _r = value; }
		}

		public byte G
		{
			get { return _g; }
			set { _g = value; }
		}

		public byte B
		{
			get { return _b; }
			set { _b = value; }
		}

		public static COLORREF FromRectangle( System.Drawing.Color color )
		{
			return new COLORREF( color.R, color.G, color.B );
		}

		public System.Drawing.Color ToColor()
		{
			System.Drawing.Color color;

			color = System.Drawing.ColorTranslator.FromWin32( this._rgb );

			return color;
		}
	}
}
