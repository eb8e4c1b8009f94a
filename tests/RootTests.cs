using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MelveNia.InteropServices;
using Xunit;

namespace MelveNia.Tests
{
	public class RootTests
	{
		private enum Shade
		{
			[Description("Red colour")]
			Red,
			Blue
		}

		// Feeds the bytes the way AsyncWebRequest does: a clone of the default analyzer, one
		// reused read buffer, the file position of each piece.
		private static IFormatAnalyzer Sniff(byte[] data, int piece, long start)
		{
			// A clone is used so feeding bytes never changes the shared default analyzer.
			IFormatAnalyzer analyzer = FormatAnalyzer.DefaultAnalyzer.Clone() as IFormatAnalyzer;
			byte[] buffer = new byte[piece];
			// Feeding stops as soon as the analyzer reports completion, as the caller it mirrors
			// does.
			for (int position = 0; position < data.Length && !analyzer.IsCompleted; position += piece)
			{
				int read = Math.Min(piece, data.Length - position);
				Array.Copy(data, position, buffer, 0, read);
				// The buffer is passed by ref and reused, and the position tells the analyzer
				// where the piece sits in the file.
				analyzer.Analysis(ref buffer, read, start + position);
			}
			return analyzer;
		}

		[Theory]
		[InlineData("464C5601050000000900", 1, 0, FormatType.FLV, true)]
		[InlineData("00000018667479706D703432000000006D703432", 3, 0, FormatType.MPEG4, true)]
		[InlineData("52494646240800005741564566", 5, 0, FormatType.WAV, true)]
		[InlineData("3C21444F43545950452068746D6C3E0A3C68746D6C3E", 4, 0, FormatType.HTML, false)]
		[InlineData("612C622C630A312C322C330A", 2, 0, FormatType.CSV, false)]
		[InlineData("FFFE20003C00680074006D006C003E00", 3, 0, FormatType.HTML, false)]
		[InlineData("464C5601050000000900", 4, 100, FormatType.None, true)]
		public void FormatAnalyzer_TellsKindFromFirstBytesInPieces(string hex, int piece, long start, FormatType format, bool completed)
		{
			// Two hex digits per byte.
			byte[] data = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
			IFormatAnalyzer analyzer = Sniff(data, piece, start);
			Assert.Equal(format, analyzer.Format);
			Assert.Equal(completed, analyzer.IsCompleted);
		}

		[Fact]
		public void VideoFileInfo_NamesMovesAndDeletesVideoWithCommentFile()
		{
			// Characters not allowed in file names become their full-width forms, and the id goes
			// in parentheses before the extension.
			string name = VideoFileInfo.GetFileName(VideoFileInfo.FileNameFormats[0], "sm9", "a/b: c?", ".flv");
			Assert.Equal("a／b： c？(sm9).flv", name);

			string from = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			string to = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(from);
			Directory.CreateDirectory(to);
			try
			{
				File.WriteAllText(Path.Combine(from, name), "video");
				File.WriteAllText(Path.Combine(from, "a／b： c？(sm9).xml"), "comments");
				File.WriteAllText(Path.Combine(from, "other(sm8).xml"), "comments");

				// Move also takes the comment file with the same base name, while other(sm8).xml
				// stays behind.
				VideoFileInfo.Move(Path.Combine(from, name), to);
				Assert.Equal(new[] { "a／b： c？(sm9).flv", "a／b： c？(sm9).xml" }, Directory.GetFiles(to).Select(Path.GetFileName).OrderBy(f => f));
				Assert.Single(Directory.GetFiles(from));

				VideoFileInfo.Delete(Path.Combine(to, name));
				Assert.Empty(Directory.GetFiles(to));
				// Deleting a file that no longer exists throws instead of passing silently.
				Assert.Throws<FileNotFoundException>(() => VideoFileInfo.Delete(Path.Combine(to, name)));
			}
			finally
			{
				Directory.Delete(from, true);
				Directory.Delete(to, true);
			}
		}

		[Fact]
		public void CallBackNativeWindow_HandsWindowMessagesToDelegate()
		{
			const int WM_WINDOWPOSCHANGED = 0x0047;
			List<int> messages = new List<int>();
			using (Form form = new Form())
			{
				form.Show();
				IntPtr handle = form.Handle;
				CallBackNativeWindow window = new CallBackNativeWindow((WndProcEventHandler baseWndProc, ref Message message) =>
				{
					// Only messages for the form's own handle are recorded.
					if (message.HWnd == handle)
						messages.Add(message.Msg);
					// false: CallBackNativeWindow runs the default procedure itself.
					return false;
				});
				window.AssignHandle(handle);
				// Resizing raises WM_WINDOWPOSCHANGED, and DoEvents pumps it through the hooked
				// procedure.
				form.Size = new Size(form.Width + 20, form.Height + 20);
				Application.DoEvents();
				// The handle is released before the form is disposed.
				window.ReleaseHandle();
			}
			Assert.Contains(WM_WINDOWPOSCHANGED, messages);
		}

		[Fact]
		public void ComponentHelper_ReadsResourcesEnumsAndMnemonics()
		{
			// The character after a single '&' is returned in upper case. A trailing '&' or an
			// escaped "&&" gives '\0'.
			Assert.Equal('F', ComponentHelper.GetMnemonic("&file"));
			Assert.Equal('\0', ComponentHelper.GetMnemonic("file&"));
			Assert.Equal('\0', ComponentHelper.GetMnemonic("a&&b"));
			Assert.Equal("Red colour", ComponentHelper.GetEnumFieldDescription(Shade.Red));
			Assert.Null(ComponentHelper.GetEnumFieldDescription(Shade.Blue));
			Assert.IsType<DescriptionAttribute>(Assert.Single(ComponentHelper.GetEnumFieldAttributes(Shade.Red)));
			Assert.NotNull(ComponentHelper.GetAttribute<FlagsAttribute>(typeof(FileAttributes)));

			Assembly drawing = typeof(Icon).Assembly;
			// An icon embedded in System.Drawing is used, so the tests need no resource of their
			// own.
			string name = drawing.GetManifestResourceNames().First(n => n.EndsWith(".ico", StringComparison.OrdinalIgnoreCase));
			using (Icon icon = ComponentHelper.GetResourceIcon(drawing, name))
				Assert.True(icon.Width > 0);
		}

		// W: the native calls themselves need Windows; these are the branches before them.
		[Fact]
		public void WindowsHelpers_CheckArgumentsAndPlatformBeforeNativeCall()
		{
			Assert.False(IntegrityLevelHelper.IsEnableProtectedMode());
			Assert.False(IntegrityLevelHelper.IsProtectedModeURL("http://localhost/"));

			ArgumentNullException e = Assert.Throws<ArgumentNullException>(() => MelveNia.InteropServices.ImageConverter.GetIPictureDispFromBitmap(null));
			Assert.Equal("binary", e.ParamName);
			// An empty image gives null rather than an exception.
			Assert.Null(MelveNia.InteropServices.ImageConverter.GetIPictureDispFromBitmap(new byte[0]));

			// A type without a ProgIdAttribute names no running object.
			Assert.Null(ROTHelper.GetActiveObject(typeof(RootTests)));
			Assert.Equal(CreationDispositionAPI.OPEN_ALWAYS, ApiHelper.EnumConvert(FileMode.OpenOrCreate));
			Assert.Equal(Keys.Shift | Keys.Control, MK.ToModifiers(MK.SHIFT | MK.CONTROL));
		}
	}
}
