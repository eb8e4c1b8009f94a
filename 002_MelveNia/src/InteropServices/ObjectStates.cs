using System;

namespace MelveNia.InteropServices {

	/// <summary>Specifies a combination of system object states that can be used when using <see cref="MelveNia.Accessibility.AccessibleObject.State" />.</summary>
	[Flags]
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum ObjectStates : uint {
		/// <summary>The object is unavailable. A common example is a menu item that is currently grayed and therefore inactive.</summary>
		STATE_SYSTEM_UNAVAILABLE = 0x00000001,

		/// <summary>The object is selected.</summary>
		STATE_SYSTEM_SELECTED = 0x00000002,

		/// <summary>
		/// The object has the keyboard focus.
		/// <para>
		/// The STATE_SYSTEM_FOCUSED value indicates which object on the screen is receiving input.
		/// </para>
		/// </summary>
		STATE_SYSTEM_FOCUSED = 0x00000004,

		/// <summary>
		/// The object is pressed.
		/// <para>
		/// The STATE_SYSTEM_PRESSED value indicates that the object has been pressed, but not released.
		/// </para>
		/// </summary>
		STATE_SYSTEM_PRESSED = 0x00000008,

		/// <summary>
		/// The object is checked.
		/// <para>
		/// The STATE_SYSTEM_CHECKED value indicates a condition in which an object is currently checked.
		/// This state applies to check box controls and toggle buttons, when the object is in a checked
		/// condition.
		/// </para>
		/// </summary>
		STATE_SYSTEM_CHECKED = 0x00000010,

		/// <summary>The object has a mixed check box state.</summary>
		STATE_SYSTEM_MIXED = 0x00000020,

		/// <summary>
		/// The object is read-only.
		/// <para>
		/// The STATE_SYSTEM_READONLY value indicates that an object is read-only and cannot be modified.
		/// </para>
		/// </summary>
		STATE_SYSTEM_READONLY = 0x00000040,

		/// <summary>
		/// The object is hot.
		/// <para>
		/// The STATE_SYSTEM_HOTTRACKED value indicates that an object is being tracked. This state is
		/// typically indicated by a change of color or cursor.
		/// </para>
		/// </summary>
		STATE_SYSTEM_HOTTRACKED = 0x00000080,

		/// <summary>The object is currently the default.</summary>
		STATE_SYSTEM_DEFAULT = 0x00000100,

		/// <summary>The object is expanded.</summary>
		STATE_SYSTEM_EXPANDED = 0x00000200,

		/// <summary>The object is collapsed.</summary>
		STATE_SYSTEM_COLLAPSED = 0x00000400,

		/// <summary>
		/// The object is busy.
		/// <para>
		/// The STATE_SYSTEM_BUSY value indicates that the object is busy and unable to respond. For example,
		/// when a dialog box is open, it makes the parent window unresponsive.
		/// </para>
		/// </summary>
		STATE_SYSTEM_BUSY = 0x00000800,

		/// <summary>The object's state is floating.</summary>
		STATE_SYSTEM_FLOATING = 0x00001000,

		/// <summary>The object is marquee.</summary>
		STATE_SYSTEM_MARQUEED = 0x00002000,

		/// <summary>
		/// The object is animated.
		/// <para>
		/// The STATE_SYSTEM_ANIMATED value indicates that an object has one or more moving parts.
		/// </para>
		/// </summary>
		STATE_SYSTEM_ANIMATED = 0x00004000,

		/// <summary>The object is invisible.</summary>
		STATE_SYSTEM_INVISIBLE = 0x00008000,

		/// <summary>The object's state is offscreen.</summary>
		STATE_SYSTEM_OFFSCREEN = 0x00010000,

		/// <summary>The object's state is sizeable.</summary>
		STATE_SYSTEM_SIZEABLE = 0x00020000,

		/// <summary>The object is moveable.</summary>
		STATE_SYSTEM_MOVEABLE = 0x00040000,

		/// <summary>The object is selfvoicing.</summary>
		STATE_SYSTEM_SELFVOICING = 0x00080000,

		/// <summary>The object is focusable.</summary>
		STATE_SYSTEM_FOCUSABLE = 0x00100000,

		/// <summary>The object is selectable.</summary>
		STATE_SYSTEM_SELECTABLE = 0x00200000,

		/// <summary>The object is linked.</summary>
		STATE_SYSTEM_LINKED = 0x00400000,

		/// <summary>The object is traversed.</summary>
		STATE_SYSTEM_TRAVERSED = 0x00800000,

		/// <summary>
		/// The object is multi-selectable. The STATE_SYSTEM_MULTISELECTABLE value indicates that an object
		/// can accept multiple selected children. This state alerts the application that the user can
		/// select more than one item at a time.
		/// </summary>
		STATE_SYSTEM_MULTISELECTABLE = 0x01000000,

		/// <summary>The object is extended-selectable.</summary>
		STATE_SYSTEM_EXTSELECTABLE = 0x02000000,

		/// <summary>The alert state is low.</summary>
		STATE_SYSTEM_ALERT_LOW = 0x04000000,

		/// <summary>The alert state is medium.</summary>
		STATE_SYSTEM_ALERT_MEDIUM = 0x08000000,

		/// <summary>The alert state is high.</summary>
		STATE_SYSTEM_ALERT_HIGH = 0x10000000,

		/// <summary>All valid states.</summary>
		STATE_SYSTEM_VALID = 0x1FFFFFFF
	};
}
