using System.Drawing;

namespace ComentEditorSample.Properties
{
	/// <summary>
	/// ツールバーの画像です (空白の 16x16 の仮画像)。
	/// </summary>
	internal static class Resources
	{
		/// <summary>
		/// Each getter returns a new blank Bitmap on every call, and the caller owns and disposes
		/// it.
		/// </summary>
		internal static Bitmap NewDocument
		{
			get { return new Bitmap(16, 16); }
		}

		internal static Bitmap OpenFolder
		{
			get { return new Bitmap(16, 16); }
		}

		internal static Bitmap Merge
		{
			get { return new Bitmap(16, 16); }
		}

		internal static Bitmap Save
		{
			get { return new Bitmap(16, 16); }
		}
	}
}
