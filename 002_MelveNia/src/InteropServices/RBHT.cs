using System;

namespace MelveNia.InteropServices {

	/// <summary>
	/// Hit-test result flags. CLIENT is 0x3, which is NOWHERE and CAPTION together, so test for it
	/// by equality and not as a bit.
	/// </summary>
	[Flags]
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum RBHT : uint {
		/// <summary>Not over a band.</summary>
		NOWHERE = 0x0001,

		/// <summary>In a band's caption area.</summary>
		CAPTION = 0x0002,

		/// <summary>In a band's client area.</summary>
		CLIENT = 0x0003,

		/// <summary>In a band's gripper.</summary>
		GRABBER = 0x0004,

		/// <summary>On a band that has a chevron.</summary>
		CHEVRON = 0x0008,

		/// <summary>In the band separator (splitter).</summary>
		SPLITTER = 0x0010

	}
}
