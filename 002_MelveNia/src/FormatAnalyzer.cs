using System;
using System.Runtime.InteropServices;
using System.Text;

namespace MelveNia
{
	/// <summary>
	/// ダウンロード中のデータの先頭からファイル分類を判定するオブジェクトを定義します。
	/// </summary>
	/// <remarks>
	/// データは届いた順に Analysis へ渡します。判定が確定すると IsCompleted が true になります。
	/// </remarks>
	[Guid("22708BD7-FBCB-4c1d-9BE5-C6F5A782801D")]
	public interface IFormatAnalyzer : ICloneable
	{
		/// <summary>判定が確定したかどうか</summary>
		[DispId(1)]
		bool IsCompleted { get; }

		/// <summary>これまでのデータから判定したファイル分類</summary>
		[DispId(2)]
		FormatType Format { get; }

		/// <summary>
		/// 受信したデータを判定に加えます。
		/// </summary>
		/// <param name="buffer">受信したデータ</param>
		/// <param name="count">buffer の有効なバイト数</param>
		/// <param name="position">buffer の先頭のファイル内の位置</param>
		[DispId(3)]
		void Analysis(ref byte[] buffer, int count, long position);
	}

	/// <summary>
	/// ファイルの先頭のシグネチャとテキストの内容からファイル分類を判定します。
	/// </summary>
	/// <remarks>
	/// 先頭の HeaderSize バイトまでを判定に使います。データが途中から届いた場合
	/// (レジューム) は判定できないため、その時点で確定します。
	/// </remarks>
	[ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IFormatAnalyzer))]
	public class FormatAnalyzer : IFormatAnalyzer
	{
		/// <summary>判定に使う先頭のバイト数</summary>
		public const int HeaderSize = 4096;

		private enum Result { No, Yes, Wait }

		private static readonly object[] Signatures = {
			0, "FLV", FormatType.FLV,
			0, "FWS", FormatType.SWF,
			0, "CWS", FormatType.SWF,
			0, "ZWS", FormatType.SWF,
			0, ".RMF", FormatType.RM,
			0, "MThd", FormatType.MIDI,
			0, "ID3", FormatType.MP3,
			0, "\xFF\xD8\xFF", FormatType.JPEG,
			0, "\0\0\0\x0CjP  \r\n\x87\n", FormatType.JPEG2000,
			0, "\xFF\x4F\xFF\x51", FormatType.JPEG2000,
			0, "GIF87a", FormatType.GIF,
			0, "GIF89a", FormatType.GIF,
			0, "\x89PNG\r\n\x1A\n", FormatType.PNG,
			0, "II*\0", FormatType.TIFF,
			0, "MM\0*", FormatType.TIFF,
			0, "%PDF-", FormatType.PDF,
			0, "MSCF", FormatType.CAB,
			0, "Rar!\x1A\x07", FormatType.RAR,
			4, "moov", FormatType.QT,
			4, "mdat", FormatType.QT,
			4, "wide", FormatType.QT,
		};

		private static readonly byte[] AsfHeader = { 0x30, 0x26, 0xB2, 0x75, 0x8E, 0x66, 0xCF, 0x11, 0xA6, 0xD9, 0x00, 0xAA, 0x00, 0x62, 0xCE, 0x6C };
		private static readonly byte[] AsfVideoMedia = { 0xC0, 0xEF, 0x19, 0xBC, 0x4D, 0x5B, 0xCF, 0x11, 0xA8, 0xFD, 0x00, 0x80, 0x5F, 0x5C, 0x44, 0x2B };
		private static readonly byte[] AsfAudioMedia = { 0x40, 0x9E, 0x69, 0xF8, 0x4D, 0x5B, 0xCF, 0x11, 0xA8, 0xFD, 0x00, 0x80, 0x5F, 0x5C, 0x44, 0x2B };
		private static readonly byte[] OleHeader = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };

		/// <summary>tar の "ustar" の位置</summary>
		private const int TarMagicOffset = 257;

		private byte[] _header = new byte[HeaderSize];
		private int _length;
		private FormatType _format;
		private bool _completed;

		/// <summary>
		/// 既定の判定オブジェクトを返します。呼び出すごとに新しいインスタンスです。
		/// </summary>
		public static IFormatAnalyzer DefaultAnalyzer
		{
			get { return new FormatAnalyzer(); }
		}

		/// <summary>判定が確定したかどうか</summary>
		public bool IsCompleted
		{
			get { return _completed; }
		}

		/// <summary>これまでのデータから判定したファイル分類</summary>
		public FormatType Format
		{
			get { return _format; }
		}

		/// <summary>
		/// 受信したデータを判定に加えます。
		/// </summary>
		/// <param name="buffer">受信したデータ</param>
		/// <param name="count">buffer の有効なバイト数</param>
		/// <param name="position">buffer の先頭のファイル内の位置</param>
		public void Analysis(ref byte[] buffer, int count, long position)
		{
			if (_completed)
				return;
			// Bytes before position never arrived (a resumed download), so the start is unknown.
			if (position > _length)
			{
				_completed = true;
				return;
			}
			int offset = (int)(_length - position);
			int copy = Math.Min(count - offset, HeaderSize - _length);
			if (copy > 0)
			{
				Buffer.BlockCopy(buffer, offset, _header, _length, copy);
				_length += copy;
			}
			_completed = Analyze() || _length == HeaderSize;
		}

		/// <summary>
		/// 判定の状態を含めた複製を返します。
		/// </summary>
		public object Clone()
		{
			FormatAnalyzer analyzer = (FormatAnalyzer)MemberwiseClone();
			analyzer._header = (byte[])_header.Clone();
			return analyzer;
		}

		/// <summary>
		/// Sets _format from the bytes so far; returns true once more bytes cannot change it.
		/// </summary>
		private bool Analyze()
		{
			bool wait = false;
			for (int i = 0; i < Signatures.Length; i += 3)
			{
				Result result = Compare((int)Signatures[i], (string)Signatures[i + 1]);
				if (result == Result.Yes)
				{
					_format = (FormatType)Signatures[i + 2];
					return true;
				}
				wait |= result == Result.Wait;
			}

			Result riff = Compare(0, "RIFF");
			if (riff == Result.Yes)
				return Decide(Compare(8, "WAVE"), FormatType.WAV, FormatType.Stream);
			Result ftyp = Compare(4, "ftyp");
			if (ftyp == Result.Yes)
				return Decide(Compare(8, "qt  "), FormatType.QT, FormatType.MPEG4);
			Result ogg = Compare(0, "OggS");
			if (ogg == Result.Yes)
			{
				Result theora = Compare(28, "\x80theora");
				if (theora != Result.No)
					return Decide(theora, FormatType.OGGT, FormatType.OGGV);
				return Decide(Compare(28, "\x01vorbis"), FormatType.OGGV, FormatType.Stream);
			}
			Result asf = Compare(0, AsfHeader);
			if (asf == Result.Yes)
				return AnalyzeAsf();
			Result zip = Compare(0, "PK\x03\x04");
			if (zip == Result.Yes)
				return AnalyzeZip();
			Result ole = Compare(0, OleHeader);
			if (ole == Result.Yes)
				return AnalyzeOle();
			Result mp3 = CompareMp3Sync();
			if (mp3 == Result.Yes)
			{
				_format = FormatType.MP3;
				return true;
			}
			Result lzh = CompareLzh();
			if (lzh == Result.Yes)
			{
				_format = FormatType.LZH;
				return true;
			}
			Result bmp = CompareBmp();
			if (bmp == Result.Yes)
			{
				_format = FormatType.BMP;
				return true;
			}
			if (wait || riff == Result.Wait || ftyp == Result.Wait || ogg == Result.Wait || asf == Result.Wait ||
				zip == Result.Wait || ole == Result.Wait || mp3 == Result.Wait || lzh == Result.Wait || bmp == Result.Wait)
			{
				_format = FormatType.None;
				return false;
			}

			// A tar header keeps its magic at 257; before that, a binary start stays a guess.
			if (Compare(TarMagicOffset, "ustar") == Result.Yes)
			{
				_format = FormatType.TAR;
				return true;
			}
			string text = GetText();
			if (text == null)
			{
				_format = FormatType.Stream;
				return _length >= TarMagicOffset + 5;
			}
			_format = GetTextFormat(text);
			return false;
		}

		private bool Decide(Result result, FormatType yes, FormatType no)
		{
			if (result == Result.Wait)
			{
				_format = FormatType.None;
				return false;
			}
			_format = (result == Result.Yes) ? yes : no;
			return true;
		}

		/// <summary>
		/// An ASF file with a video stream is WMV, one with audio only is WMA; the stream
		/// properties are inside the header object, whose size follows its GUID.
		/// </summary>
		private bool AnalyzeAsf()
		{
			if (IndexOf(AsfVideoMedia) != -1)
			{
				_format = FormatType.WMV;
				return true;
			}
			_format = (IndexOf(AsfAudioMedia) != -1) ? FormatType.WMA : FormatType.WMV;
			return _length >= 24 && _length >= BitConverter.ToInt64(_header, 16);
		}

		/// <summary>
		/// An Office Open XML file is a zip whose first entry is [Content_Types].xml; the folder of
		/// the other entries tells the application.
		/// </summary>
		private bool AnalyzeZip()
		{
			Result contentTypes = Compare(30, "[Content_Types].xml");
			if (contentTypes != Result.Yes)
				return Decide(contentTypes, FormatType.ZIP, FormatType.ZIP);
			_format = FormatType.ZIP;
			if (IndexOf(Encoding.ASCII.GetBytes("word/")) != -1)
				_format = FormatType.Word;
			else if (IndexOf(Encoding.ASCII.GetBytes("xl/")) != -1)
				_format = FormatType.Excel;
			else if (IndexOf(Encoding.ASCII.GetBytes("ppt/")) != -1)
				_format = FormatType.PowerPoint;
			return _format != FormatType.ZIP;
		}

		/// <summary>
		/// An OLE compound file (Office 97-2003) is told by the name of its main stream in the
		/// directory, when the directory lies within the bytes read.
		/// </summary>
		private bool AnalyzeOle()
		{
			_format = FormatType.Stream;
			if (IndexOf(Encoding.Unicode.GetBytes("WordDocument")) != -1)
				_format = FormatType.Word;
			else if (IndexOf(Encoding.Unicode.GetBytes("Workbook")) != -1 || IndexOf(Encoding.Unicode.GetBytes("Book\0")) != -1)
				_format = FormatType.Excel;
			else if (IndexOf(Encoding.Unicode.GetBytes("PowerPoint Document")) != -1)
				_format = FormatType.PowerPoint;
			return _format != FormatType.Stream;
		}

		/// <summary>
		/// MPEG audio frame header: 11 sync bits, then a version, layer, bitrate and sample rate
		/// that are not reserved. FF FE, a UTF-16 byte order mark, is kept out.
		/// </summary>
		private Result CompareMp3Sync()
		{
			if (_length > 0 && _header[0] != 0xFF)
				return Result.No;
			if (_length < 3)
				return Result.Wait;
			int b1 = _header[1];
			int b2 = _header[2];
			return (b1 != 0xFE && (b1 & 0xE0) == 0xE0 && (b1 & 0x18) != 0x08 && (b1 & 0x06) != 0 &&
				(b2 & 0xF0) != 0xF0 && (b2 & 0x0C) != 0x0C) ? Result.Yes : Result.No;
		}

		/// <summary>LHA: "-lh?-" or "-lz?-" after the 2-byte header size.</summary>
		private Result CompareLzh()
		{
			Result result = Compare(2, "-l");
			if (result != Result.Yes)
				return result;
			if (_length < 7)
				return Result.Wait;
			return ((_header[4] == 'h' || _header[4] == 'z') && _header[6] == '-') ? Result.Yes : Result.No;
		}

		/// <summary>"BM" followed by the file size and two reserved words that are zero.</summary>
		private Result CompareBmp()
		{
			Result result = Compare(0, "BM");
			if (result != Result.Yes)
				return result;
			for (int i = 6; i < 10; i++)
			{
				if (i >= _length)
					return Result.Wait;
				if (_header[i] != 0)
					return Result.No;
			}
			return Result.Yes;
		}

		/// <summary>
		/// Returns the bytes read as text (UTF-16 when it has a byte order mark, otherwise one
		/// char per byte, enough to look for ASCII markup), or null when they hold control codes.
		/// </summary>
		private string GetText()
		{
			if (_length >= 2 && _header[0] == 0xFF && _header[1] == 0xFE)
				return Encoding.Unicode.GetString(_header, 2, (_length - 2) & ~1);
			if (_length >= 2 && _header[0] == 0xFE && _header[1] == 0xFF)
				return Encoding.BigEndianUnicode.GetString(_header, 2, (_length - 2) & ~1);
			int start = (_length >= 3 && _header[0] == 0xEF && _header[1] == 0xBB && _header[2] == 0xBF) ? 3 : 0;
			StringBuilder builder = new StringBuilder(_length);
			for (int i = start; i < _length; i++)
			{
				byte b = _header[i];
				// Tab, line feed, form feed, carriage return and ESC (ISO-2022-JP) are allowed.
				if (b < 0x20 && b != 0x09 && b != 0x0A && b != 0x0C && b != 0x0D && b != 0x1B)
					return null;
				builder.Append((char)b);
			}
			return builder.ToString();
		}

		private static FormatType GetTextFormat(string text)
		{
			string lower = text.TrimStart().ToLowerInvariant();
			if (lower.StartsWith("<"))
			{
				bool xml = lower.StartsWith("<?xml");
				if (lower.Contains("<hdml"))
					return FormatType.HDML;
				if (lower.Contains("<!doctype html") || lower.Contains("<html") || lower.Contains("<head") || lower.Contains("<body"))
					return (xml || lower.Contains("xhtml")) ? FormatType.XHTML : FormatType.HTML;
				return FormatType.XML;
			}
			if (lower.StartsWith("@charset") || lower.StartsWith("@import") || lower.StartsWith("@media"))
				return FormatType.CSS;
			if (lower.StartsWith("function") || lower.StartsWith("(function") || lower.StartsWith("var ") || lower.StartsWith("//"))
				return FormatType.JS;
			if (IsTable(text, '\t'))
				return FormatType.TSV;
			if (IsTable(text, ','))
				return FormatType.CSV;
			return FormatType.Text;
		}

		/// <summary>
		/// True when at least two whole lines hold the same, non-zero number of separators.
		/// </summary>
		private static bool IsTable(string text, char separator)
		{
			string[] lines = text.Replace("\r\n", "\n").Split('\n');
			// The last element is a line still being received (or empty).
			int count = -1;
			for (int i = 0; i < lines.Length - 1; i++)
			{
				int n = lines[i].Split(separator).Length - 1;
				if (n == 0 || (count != -1 && n != count))
					return false;
				count = n;
			}
			return lines.Length > 2;
		}

		private Result Compare(int offset, string signature)
		{
			byte[] bytes = new byte[signature.Length];
			for (int i = 0; i < bytes.Length; i++)
				bytes[i] = (byte)signature[i];
			return Compare(offset, bytes);
		}

		private Result Compare(int offset, byte[] signature)
		{
			for (int i = 0; i < signature.Length; i++)
			{
				if (offset + i >= _length)
					return Result.Wait;
				if (_header[offset + i] != signature[i])
					return Result.No;
			}
			return Result.Yes;
		}

		private int IndexOf(byte[] value)
		{
			for (int i = 0; i + value.Length <= _length; i++)
			{
				int j = 0;
				while (j < value.Length && _header[i + j] == value[j])
					j++;
				if (j == value.Length)
					return i;
			}
			return -1;
		}
	}
}
