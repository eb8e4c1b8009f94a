namespace MelveNia.InteropServices {

	[System.Runtime.InteropServices.ComVisible(false)]
	public static class RebarNotify {
		/// <summary>
		/// Rebar notification codes count down from -831, so each code is FIRST minus an offset.
		/// </summary>
		private const int FIRST = -831;
		/// <summary>Notifies the rebar control's parent window that the control’s height has changed.</summary>
		public const int HEIGHTCHANGE = FIRST - 0;

		/// <summary>
		/// The offsets are not contiguous; 9 and 11 to 20 are not used here, so MINMAX is -852.
		/// </summary>
		public const int GETOBJECT = FIRST - 1;

		/// <summary>Notifies the rebar control's parent window that the rebar control’s layout has changed.</summary>
		public const int LAYOUTCHANGED = FIRST - 2;

		/// <summary>
		/// AUTOSIZE is FIRST - 3, which is -834.
		/// </summary>
		public const int AUTOSIZE = FIRST - 3;

		/// <summary>Notifies the rebar control's parent window that the user is dragging the splitter separating two bands.</summary>
		public const int BEGINDRAG = FIRST - 4;

		/// <summary>Notifies the rebar control's parent window that the user has stopped dragging a band.</summary>
		public const int ENDDRAG = FIRST - 5;

		/// <summary>Notifies the rebar control's parent window that a band is about to be deleted.</summary>
		public const int DELETINGBAND = FIRST - 6;

		/// <summary>Notifies the rebar control's parent window that a band has been deleted.</summary>
		public const int DELETEDBAND = FIRST - 7;
		/// <summary>
		/// CHILDSIZE is FIRST - 8, which is -839.
		/// </summary>
		public const int CHILDSIZE = FIRST - 8;

		/// <summary>Notifies the rebar control's parent window that the user has pressed the chevron. This notification is sent only for bands that have the RBBS_USECHEVRON style, and the band's cxHeader must be larger than the band’s cxMinChild value.</summary>
		public const int CHEVRONPUSHED = FIRST - 10;
		/// <summary>
		/// MINMAX is -852 and AUTOBREAK is -853.
		/// </summary>
		public const int MINMAX = FIRST - 21;
		public const int AUTOBREAK = FIRST - 22;
	}

}
