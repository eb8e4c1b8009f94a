/*
 * Converts System.IO file enums into the native flag enums used for opening files, and wraps
 * native window calls that change window styles, push a window to the foreground, read a DLL
 * version and unpack mouse coordinates. The style helpers each read the current value, merge or
 * clear bits, write it back and then call SetWindowPos. Every method is static and keeps no state
 * between calls.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace MelveNia.InteropServices
{
	[ComVisible( false )]
	public sealed class ApiHelper
	{
		/// <summary>
		/// Builds the mask from NONE; FileAccess.Read alone gives READ, and FileAccess.ReadWrite
		/// gives READ | WRITE.
		/// </summary>
		public static FileAccessAPI EnumConvert( System.IO.FileAccess access )
		{
			FileAccessAPI rights;

			rights = FileAccessAPI.NONE;

			if( (access & FileAccess.Read) == FileAccess.Read )
			{
				rights |= FileAccessAPI.READ;
			}

			if( (access & FileAccess.Write) == FileAccess.Write )
			{
				rights |= FileAccessAPI.WRITE;
			}

			if( (access & FileAccess.ReadWrite) == FileAccess.ReadWrite )
			{
				rights |= FileAccessAPI.READ | FileAccessAPI.WRITE;
			}

			return rights;
		}

		/// <summary>
		/// Each share flag adds its native counterpart, so FileShare.Read | FileShare.Delete yields
		/// READ | DELETE, and FileShare.None yields NONE.
		/// </summary>
		public static FileShareAPI EnumConvert( System.IO.FileShare share )
		{
			FileShareAPI type;

			type = FileShareAPI.NONE;

			if( (share & FileShare.Read) == FileShare.Read )
			{
				type |= FileShareAPI.READ;
			}

			if( (share & FileShare.Write) == FileShare.Write )
			{
				type |= FileShareAPI.WRITE;
			}

			if( (share & FileShare.ReadWrite) == FileShare.ReadWrite )
			{
				type |= FileShareAPI.READ | FileShareAPI.WRITE;
			}

			if( (share & FileShare.Delete) == FileShare.Delete )
			{
				type |= FileShareAPI.DELETE;
			}

			// Any value carrying Inheritable throws, even when its other flags have already
			// mapped.
			if( (share & FileShare.Inheritable) == FileShare.Inheritable )
			{
				throw new NotSupportedException();
			}

			return type;
		}

		/// <summary>
		/// OpenOrCreate maps to OPEN_ALWAYS, so an existing file is opened as is. Append throws
		/// NotSupportedException and any undefined value throws ArgumentException.
		/// </summary>
		public static CreationDispositionAPI EnumConvert( System.IO.FileMode mode )
		{
			switch( mode )
			{
				case FileMode.CreateNew    : return CreationDispositionAPI.CREATE_NEW;
				case FileMode.Create       : return CreationDispositionAPI.CREATE_ALWAYS;
				case FileMode.Open         : return CreationDispositionAPI.OPEN_EXISTING;
				case FileMode.OpenOrCreate : return CreationDispositionAPI.OPEN_ALWAYS;
				case FileMode.Truncate     : return CreationDispositionAPI.TRUNCATE_EXISTING;
				case FileMode.Append       : throw new NotSupportedException();
			}

			throw new ArgumentException();
		}

		/// <summary>
		/// Each tested FileOptions flag adds one native flag; FileOptions.None gives NONE.
		/// </summary>
		public static FlagsAndAttributesAPI EnumConvert( System.IO.FileOptions options )
		{
			FlagsAndAttributesAPI access;

			access = FlagsAndAttributesAPI.NONE;

			if( ( options & FileOptions.Asynchronous ) == FileOptions.Asynchronous )
			{
				access |= FlagsAndAttributesAPI.FLAG_OVERLAPPED;
			}

			if( ( options & FileOptions.DeleteOnClose ) == FileOptions.DeleteOnClose )
			{
				access |= FlagsAndAttributesAPI.FLAG_DELETE_ON_CLOSE;
			}

			if( ( options & FileOptions.Encrypted ) == FileOptions.Encrypted )
			{
				access |= FlagsAndAttributesAPI.ATTRIBUTE_ENCRYPTED;
			}

			if( ( options & FileOptions.RandomAccess ) == FileOptions.RandomAccess )
			{
				access |= FlagsAndAttributesAPI.FLAG_RANDOM_ACCESS;
			}

			if( ( options & FileOptions.SequentialScan ) == FileOptions.SequentialScan )
			{
				access |= FlagsAndAttributesAPI.FLAG_SEQUENTIAL_SCAN;
			}

			if( ( options & FileOptions.WriteThrough ) == FileOptions.WriteThrough )
			{
				access |= FlagsAndAttributesAPI.FLAG_WRITE_THROUGH;
			}

			return access;
		}

		public static void AddWindowStyle( IntPtr handle, uint style )
		{
			// ORing with the current style keeps every bit that is already set.
			style |= (uint)NativeMethods.GetWindowLong( handle, GWL.STYLE );
			NativeMethods.SetWindowLong( handle, GWL.STYLE, style );

			// Frame-related style changes take effect only after SetWindowPos with DRAWFRAME;
			// NOMOVE, NOSIZE and NOZORDER keep the position, size and Z order, so the zero
			// arguments are ignored.
			NativeMethods.SetWindowPos( handle, IntPtr.Zero, 0, 0, 0, 0,
				SetWindowPosFlags.NOMOVE |
				SetWindowPosFlags.NOSIZE |
				SetWindowPosFlags.NOZORDER |
				SetWindowPosFlags.DRAWFRAME );
		}

		public static void RemoveWindowStyle( IntPtr handle, uint style )
		{
			// uint.MaxValue ^ style is the complement of style, so the AND clears only the
			// requested bits: for style 0x00C00000 the mask is 0xFF3FFFFF.
			style = ((uint.MaxValue ^ style) & (uint)NativeMethods.GetWindowLong( handle, GWL.STYLE ));
			NativeMethods.SetWindowLong( handle, GWL.STYLE, style );

			NativeMethods.SetWindowPos( handle, IntPtr.Zero, 0, 0, 0, 0,
				SetWindowPosFlags.NOMOVE |
				SetWindowPosFlags.NOSIZE |
				SetWindowPosFlags.NOZORDER |
				SetWindowPosFlags.DRAWFRAME );
		}

		public static void AddWindowStyleEx( IntPtr handle, uint style )
		{
			style |= (uint)NativeMethods.GetWindowLong( handle, GWL.EXSTYLE );
			NativeMethods.SetWindowLong( handle, GWL.EXSTYLE, style );

			NativeMethods.SetWindowPos( handle, IntPtr.Zero, 0, 0, 0, 0,
				SetWindowPosFlags.NOMOVE |
				SetWindowPosFlags.NOSIZE |
				SetWindowPosFlags.NOZORDER |
				SetWindowPosFlags.DRAWFRAME );
		}

		public static void RemoveWindowStyleEx( IntPtr handle, uint style )
		{
			style = ((uint.MaxValue ^ style) & (uint)NativeMethods.GetWindowLong( handle, GWL.EXSTYLE ));
			NativeMethods.SetWindowLong( handle, GWL.EXSTYLE, style );

			NativeMethods.SetWindowPos( handle, IntPtr.Zero, 0, 0, 0, 0,
				SetWindowPosFlags.NOMOVE |
				SetWindowPosFlags.NOSIZE |
				SetWindowPosFlags.NOZORDER |
				SetWindowPosFlags.DRAWFRAME );
		}

		/// <summary>
		/// Calls SetForegroundWindow only when another thread owns the foreground window.
		/// </summary>
		public static void ForceActiveWindow( IntPtr handle )
		{
			IntPtr process;
			IntPtr thread;

			process = NativeMethods.GetForegroundWindow();
			// The value stored here is the thread id of the foreground window, because
			// GetWindowThreadProcessId returns the thread id.
			process = NativeMethods.GetWindowThreadProcessId( process, IntPtr.Zero );
			thread  = NativeMethods.GetCurrentThreadId();

			if( process != thread ) 
			{
				uint timeout = 0;
				// Input is attached to the foreground thread before SetForegroundWindow and
				// detached after it, so the change is requested while both threads share input
				// state.
				NativeMethods.AttachThreadInput( thread, process, true );
				NativeMethods.SystemParametersInfo( SPI.SPI_GETFOREGROUNDLOCKTIMEOUT, 0, ref timeout, SPIF.None);
				NativeMethods.SystemParametersInfo( SPI.SPI_SETFOREGROUNDLOCKTIMEOUT, 0, ref timeout, SPIF.None);
				NativeMethods.SetForegroundWindow( handle );
				NativeMethods.SystemParametersInfo( SPI.SPI_SETFOREGROUNDLOCKTIMEOUT, 0, ref timeout, SPIF.None);
				NativeMethods.AttachThreadInput( thread, process, false);
			}
		}

		public static DLLVERSIONINFO GetVersionComctl32()
		{
			DLLVERSIONINFO info;

			info        = new DLLVERSIONINFO();
			// DllGetVersion reads cbSize to learn which structure size was passed, so it must be
			// set before the call.
			info.cbSize = Marshal.SizeOf( typeof( DLLVERSIONINFO ) );

			NativeMethods.DllGetVersion( ref info );

			return info;
		}

		public static Point LParamToPoint( IntPtr lParam )
		{
			Point point;

			point = new Point();

			// X is the low 16 bits and Y the high 16 bits, so 0x00C80064 gives X = 100 and Y =
			// 200; both fall in 0..65535.
			point.X = ((int)lParam & 0xFFFF);
			point.Y = ((int)lParam >> 16) & 0xFFFF;

			return point;
		}
	}
}
