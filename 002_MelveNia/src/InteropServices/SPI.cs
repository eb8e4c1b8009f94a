namespace MelveNia.InteropServices {
	/// <summary>
	/// SystemParametersInfo actions used here.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum SPI : uint {
		SPI_GETFOREGROUNDLOCKTIMEOUT = 0x2000,
		SPI_SETFOREGROUNDLOCKTIMEOUT = 0x2001
	}
}
