/*
 * Decodes the MK_ key-state bits carried by Win32 mouse messages into Windows Forms enums:
 * ToMouseButtons reads the button bits and ToModifiers reads the Shift and Control bits, so both
 * can be applied to the same value.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MelveNia.InteropServices
{
	[ComVisible( false )]
	public static class MK
	{
		public const int LBUTTON  = 0x0001;
		public const int RBUTTON  = 0x0002;
		public const int SHIFT    = 0x0004;
		public const int CONTROL  = 0x0008;
		public const int MBUTTON  = 0x0010;
		public const int XBUTTON1 = 0x0020;
		public const int XBUTTON2 = 0x0040;

		/// <summary>
		/// Each set bit adds its button, so mk = 0x0011 gives Left | Middle; the SHIFT and CONTROL
		/// bits are ignored here.
		/// </summary>
		public static MouseButtons ToMouseButtons( int mk )
		{
			MouseButtons buttons;

			buttons = MouseButtons.None;

			if( (mk & LBUTTON) != 0 )
			{
				buttons |=  MouseButtons.Left;
			}

			if( (mk & RBUTTON) != 0 )
			{
				buttons |=  MouseButtons.Right;
			}

			if( (mk & MBUTTON) != 0 )
			{
				buttons |=  MouseButtons.Middle;
			}

			if( (mk & XBUTTON1) != 0 )
			{
				buttons |=  MouseButtons.XButton1;
			}

			if( (mk & XBUTTON2) != 0 )
			{
				buttons |=  MouseButtons.XButton2;
			}

			return buttons;
		}

		/// <summary>
		/// Returns the Shift and Control modifier flags, which combine by OR.
		/// </summary>
		public static Keys ToModifiers( int mk )
		{
			Keys modifiers;

			modifiers = Keys.None;

			if( (mk & SHIFT) != 0 )
			{
				modifiers |= Keys.Shift;
			}

			if( (mk & CONTROL) != 0 )
			{
				modifiers |= Keys.Control;
			}

			return modifiers;
		}
	}
}
