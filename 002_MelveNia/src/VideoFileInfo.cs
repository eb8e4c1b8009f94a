using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using MelveNia.InteropServices;

namespace MelveNia
{
	/// <summary>
	/// Nico GET で表示可能な動画ファイルの情報を表します。
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public abstract class VideoFileInfo
	{
		/// <summary>
		/// Nico GET で処理可能な動画ファイルの拡張子リストを表します。
		/// </summary>
		private static readonly Dictionary<string, int>
			_videoExtensions = new Dictionary<string, int>();

		/// <summary>
		/// 動画ファイルに関連する拡張子リストを表します。
		/// </summary>
		private static readonly Dictionary<string, int>
			_relatedExtensions = new Dictionary<string, int>();

		/// <summary>
		/// 動画ファイルの取り得る名前の形式リストを表します。
		/// </summary>
		private static readonly List<string>
			_fileNameFormats = new List<string>();


		/// <summary>
		/// VideoFileInfo クラスの静的メンバを初期化します。
		/// </summary>
		static VideoFileInfo()
		{
			// The static constructor loads the defaults, so the lists are filled before any member
			// is first used.
			ResetStaticValues();
		}

		/// <summary>
		/// VideoFileInfo クラスの新しいインスタンスを初期化します。
		/// </summary>
		protected VideoFileInfo()
		{
		}


		/// <summary>
		/// Nico GET で処理可能な動画ファイルの拡張子リストを取得します。
		/// </summary>
		public static Dictionary<string, int> VideoExtensions
		{
			// This returns the live dictionary, so keys added by callers change which files Move
			// and Delete look for. Only the keys are used here; the defaults all hold 0.
			get { return _videoExtensions; }
		}

		/// <summary>
		/// 動画ファイルに関連する拡張子リストを取得します。
		/// </summary>
		public static Dictionary<string, int> RelatedExtensions
		{
			get { return _relatedExtensions; }
		}

		/// <summary>
		/// 動画ファイルの取り得る名前の形式リストを取得します。
		/// </summary>
		public static List<string> FileNameFormats
		{
			get { return _fileNameFormats; }
		}

		/// <summary>
		/// ファイル名にビデオのタイトルを含める形式を文字列で取得します。
		/// </summary>
		public static string FileTitleFormat
		{
			get { return "<TITLE>"; }
		}

		/// <summary>
		/// ファイル名にビデオの ID を含める形式を文字列で取得します。
		/// </summary>
		public static string VideoIdFormat
		{
			get { return "<ID>"; }
		}

		/// <summary>
		/// ファイル名にファイルの拡張子を含める形式を文字列で取得します。
		/// </summary>
		public static string ExtensionFormat
		{
			get { return "<EXT>"; }
		}

		/// <summary>
		/// 情報ファイルが含まれるデータ ストリーム名を文字列で取得します。
		/// </summary>
		public static string ServiceNameStream
		{
			get { return ":$ServiceName"; }
		}

		/// <summary>
		/// 情報ファイルが含まれるデータ ストリーム名を文字列で取得します。
		/// </summary>
		public static string FileInfoStream
		{
			get { return ":$FileInfo"; }
		}

		/// <summary>
		/// サムネイルが含まれるデータ ストリーム名を文字列で取得します。
		/// </summary>
		public static string ThumbnailStream
		{
			get { return ":$Thumbnail"; }
		}


		/// <summary>
		/// 静的メンバの値を初期化します。
		/// </summary>
		public static void ResetStaticValues()
		{
			// Clearing first lets this be called again to restore the defaults; Add would
			// otherwise throw on the duplicate keys.
			_videoExtensions.Clear();
			_relatedExtensions.Clear();
			_fileNameFormats.Clear();
			_videoExtensions.Add(".mp4", 0);
			_videoExtensions.Add(".flv", 0);
			_videoExtensions.Add(".swf", 0);
			_videoExtensions.Add(".avi", 0);
			_videoExtensions.Add(".wmv", 0);
			_relatedExtensions.Add(".xml", 0);
			// The default pattern is "<TITLE>(<ID>).<EXT>".
			_fileNameFormats.Add(String.Format("{0}({1}).{2}", FileTitleFormat, VideoIdFormat, ExtensionFormat));
		}

		/// <summary>
		/// ファイルおよび関連ファイルを移動します。
		/// </summary>
		/// <param name="path">移動する動画ファイルへのパスを指定します。</param>
		/// <param name="directory">移動先のフォルダを指定します。</param>
		/// <exception cref="ArgumentNullException">path または directory が null です。</exception>
		/// <exception cref="ArgumentException">path または directory が空の文字列です。</exception>
		/// <exception cref="FileNotFoundException">ファイルが存在しません。</exception>
		/// <exception cref="IOException">
		/// これらの操作を実行しているときに入出力エラーが発生しました。
		/// 移動先フォルダにすでに同じ名前のファイルが存在する、またはバックアップ ファイルの作成に失敗した可能性があります。
		/// </exception>
		/// <exception cref="ArgumentException">path または directory が、ディレクトリまたは空の文字列です。</exception>
		/// <exception cref="PathTooLongException">path または directory が既定の最大長を超えています。</exception>
		/// <exception cref="DirectoryNotFoundException">ファイルまたは directory で指定されたパスが無効です。</exception>
		/// <exception cref="NotSupportedException">path または directory が無効な形式です。</exception>
		public static void Move(string path, string directory)
		{
			if (!File.Exists(path))
				throw new FileNotFoundException();
			string file = Path.GetFileNameWithoutExtension(path);
			// This is the full path without its extension, used as the prefix for sibling files
			// that share the base name.
			string parent = Path.Combine(Path.GetDirectoryName(path), file);
			string target = Path.Combine(directory, file);
			// The named file moves first. If File.Move throws, for example because the target
			// already exists, no sibling is moved.
			File.Move(path, target + Path.GetExtension(path));
			// Only the first video sibling found, in dictionary key order, is moved. The named
			// file has already left its folder, so it cannot match here.
			foreach (string extension in VideoExtensions.Keys)
				if (File.Exists(parent + extension))
				{
					File.Move(parent + extension, target + extension);
					break;
				}
			// Unlike video siblings, every related file that exists is moved.
			foreach (string extension in RelatedExtensions.Keys)
				if (File.Exists(parent + extension))
					File.Move(parent + extension, target + extension);
		}

		/// <summary>
		/// ファイルおよび関連ファイルを削除します。
		/// </summary>
		/// <param name="path">削除する動画ファイルへのパスを指定します。</param>
		/// <exception cref="ArgumentNullException">path が null です。</exception>
		/// <exception cref="ArgumentException">path が空の文字列です。</exception>
		/// <exception cref="FileNotFoundException">ファイルが存在しません。</exception>
		/// <exception cref="IOException">
		/// この操作を実行しているときに入出力エラーが発生しました。
		/// バックアップ ファイルの作成に失敗した可能性があります。
		/// </exception>
		/// <exception cref="UnauthorizedAccessException">
		/// 呼び出し元に、要求された DirectorySecurity を取得するのに必要なアクセス許可がありません。
		/// </exception>
		/// <exception cref="ArgumentException">path が、ディレクトリまたは空の文字列です。</exception>
		/// <exception cref="PathTooLongException">path が存在するファイルへのパスではありません。</exception>
		/// <exception cref="NotSupportedException">path は Nico GET で削除できない形式です。</exception>
		public static void Delete(string path)
		{
			if (!File.Exists(path))
				throw new FileNotFoundException();
			string file = Path.GetFileNameWithoutExtension(path);
			string parent = Path.Combine(Path.GetDirectoryName(path), file);
			// The named file is deleted before its siblings, so a failure here leaves all of them
			// in place.
			File.Delete(path);
			foreach (string extension in VideoExtensions.Keys)
				if (File.Exists(parent + extension))
				{
					// As in Move, only the first existing video sibling is deleted.
					File.Delete(parent + extension);
					break;
				}
			foreach (string extension in RelatedExtensions.Keys)
				if (File.Exists(parent + extension))
					File.Delete(parent + extension);
		}

		/// <summary>
		/// NicoVideo 動画ファイルのデフォルトの名前の形式を取得します。
		/// </summary>
		/// <param name="format">取得するファイル名の形式を string で指定します。</param>
		/// <param name="videoId">動画の ID を表す string を指定します。</param>
		/// <param name="title">動画のタイトルを表す string を指定します。</param>
		/// <param name="extension">拡張子を表す string を指定します。ピリオド "." で始まります。</param>
		/// <returns>NicoVideo動画ファイルのデフォルトの名前の形式。</returns>
		public static string GetFileName(string format, string videoId, string title, string extension)
		{
			// Spaces and periods are trimmed from both ends of the pattern, for example " <ID>. "
			// becomes "<ID>".
			string fileName = format.Trim(new char[] { ' ', '.' });
			if (fileName.IndexOf(FileTitleFormat) != -1)
				fileName = fileName.Replace(FileTitleFormat, PathHelper.ReplaceInvalidFileNameChars(title));
			if (fileName.IndexOf(VideoIdFormat) != -1)
				fileName = fileName.Replace(VideoIdFormat, PathHelper.ReplaceInvalidFileNameChars(videoId));
			// When the pattern has no <EXT> token, Path.ChangeExtension adds the extension or
			// replaces an existing one.
			// The pattern holds the period before <EXT>, so the extension's own period is dropped.
			if (fileName.IndexOf(ExtensionFormat) != -1)
				fileName = fileName.Replace(ExtensionFormat, extension.TrimStart('.'));
			else
				fileName = Path.ChangeExtension(fileName, extension);
			// Trimming again removes spaces or periods brought in by substitution, because Windows
			// does not accept file names that end with either.
			fileName = fileName.Trim(new char[] { ' ', '.' });
			return fileName;
		}

		/// <summary>
		/// NicoVideo 動画ファイルのデフォルトの名前の形式を表す文字列を取得します。
		/// </summary>
		/// <param name="format">取得するファイル名の形式を表す文字列を指定します。</param>
		/// <param name="videoId">動画の ID を表す string を指定します。</param>
		/// <param name="title">動画のタイトルを表す string を指定します。</param>
		/// <returns>NicoVideo動画ファイルのデフォルトの名前の形式を表す文字列。</returns>
		public static string GetTemporaryFileName(string format, string videoId, string title)
		{
			return GetFileName(format, videoId, title, "tmp");
		}

		/// <summary>
		/// ファイル情報ストリームがあるかどうかを調べます。
		/// </summary>
		/// <param name="path">ファイルに対するパスを指定します。</param>
		/// <returns>ファイル情報ストリームがある場合は true、見つからない場合は false。</returns>
		/// <exception cref="ArgumentNullException">path が null です。</exception>
		public static bool ExistsFileInfo(string path)
		{
			// The \\?\ prefix lifts the MAX_PATH limit and passes the ":$FileInfo" stream suffix
			// through unparsed. It only works with an absolute path.
			const string prefix = @"\\?\";
			string pathName = prefix + path;
			uint value = NativeMethods.GetFileAttributes(pathName + FileInfoStream);
			// GetFileAttributes returns 0xFFFFFFFF on any failure, so access denied is reported
			// the same as a missing stream.
			if (value == uint.MaxValue)
				return false;
			return true;
		}

		/// <summary>
		/// NTFS のサムネイルがあるかどうかを調べます。
		/// </summary>
		/// <param name="path">ファイルに対するパスを指定します。</param>
		/// <returns>サムネイルがある場合は true、見つからない場合は false。</returns>
		/// <exception cref="ArgumentNullException">path が null です。</exception>
		public static bool ExistsThumbnail(string path)
		{
			// This uses the same \\?\ prefix as ExistsFileInfo, so path must be absolute.
			const string prefix = @"\\?\";
			string pathName = prefix + path;
			uint value = NativeMethods.GetFileAttributes(pathName + ThumbnailStream);
			if (value == uint.MaxValue)
				return false;
			return true;
		}

		/// <summary>
		/// NTFS に保存されている画像を取得します。
		/// </summary>
		/// <param name="path">取得する画像が保存されているファイルパスを指定します。</param>
		/// <returns>NTFS に保存されている画像。</returns>
		/// <exception cref="ArgumentNullException">path が null です。</exception>
		/// <exception cref="ArgumentException">path が空の文字列です。</exception>
		/// <exception cref="FileNotFoundException">取得したい画像が見つからない場合にスローされます。</exception>
		/// <exception cref="IOException">
		/// path が存在しないパスを指定しています。
		/// -または -
		/// 現在のストリーム位置から書き込むのに十分なストレージがありません。
		/// -または -
		/// ファイルがマップされている場合は、マップされたビューのプラットフォーム固有のアドレス範囲に
		/// 対応する十分な仮想アドレス空間がありません。
		/// </exception>
		/// <exception cref="NotSupportedException">
		/// このストリームはファイル操作をサポートしません。
		/// </exception>
		/// <exception cref="ObjectDisposedException">メソッドはストリームを閉じた後で呼ばれています。</exception>
		/// <exception cref="PathTooLongException">
		/// 指定したパス、ファイル名、またはその両方がシステム定義の最大長を超えています。
		/// たとえば、Windows ベースのプラットフォームでは、パスの長さは 248 文字より
		/// も短くなければならず、ファイル名は 260 文字よりも短くなければなりません。
		/// </exception>
		/// <exception cref="SecurityException">
		/// 呼び出し側に、必要なアクセス許可がありません。
		/// </exception>
		/// <exception cref="UnauthorizedAccessException">
		/// 必要なアクセス許可がありません。
		/// </exception>
		public static Image GetThumbnailImage(string path)
		{
			// A missing thumbnail stream yields null rather than an exception.
			if (!ExistsThumbnail(path))
				return null;
			using (FileStream stream = StreamHelper.GetNtfsFileStream(path + ThumbnailStream, FileMode.Open, FileAccess.Read))
			{
				// The image reads its stream for as long as it lives, so it gets a copy in memory
				// that outlives the file stream.
				MemoryStream memory = new MemoryStream();
				stream.CopyTo(memory);
				Image image = Image.FromStream(memory);
				return image;
			}
		}

		/// <summary>
		/// 指定した大きさで NTFS に保存されている画像を取得します。
		/// </summary>
		/// <param name="path">取得するファイルパスを指定します。</param>
		/// <param name="size">取得する画像のサイズを指定します。</param>
		/// <returns>NTFS に保存されている画像。</returns>
		/// <exception cref="ArgumentNullException">path が null です。</exception>
		/// <exception cref="ArgumentException">path が空の文字列です。</exception>
		/// <exception cref="FileNotFoundException">取得したい画像が見つからない場合にスローされます。</exception>
		/// <exception cref="IOException">
		/// path が存在しないパスを指定しています。
		/// -または -
		/// 現在のストリーム位置から書き込むのに十分なストレージがありません。
		/// -または -
		/// ファイルがマップされている場合は、マップされたビューのプラットフォーム固有のアドレス範囲に
		/// 対応する十分な仮想アドレス空間がありません。
		/// </exception>
		/// <exception cref="NotSupportedException">
		/// このストリームはファイル操作をサポートしません。
		/// </exception>
		/// <exception cref="ObjectDisposedException">
		/// メソッドはストリームを閉じた後で呼ばれています。
		/// </exception>
		/// <exception cref="PathTooLongException">
		/// 指定したパス、ファイル名、またはその両方がシステム定義の最大長を超えています。
		/// たとえば、Windows ベースのプラットフォームでは、パスの長さは 248 文字より
		/// も短くなければならず、ファイル名は 260 文字よりも短くなければなりません。
		/// </exception>
		/// <exception cref="SecurityException">
		/// 呼び出し側に、必要なアクセス許可がありません。
		/// </exception>
		public static Image GetThumbnailImage(string path, Size size)
		{
			if (!ExistsThumbnail(path))
				return null;
			using (FileStream stream = StreamHelper.GetNtfsFileStream(path + ThumbnailStream, FileMode.Open, FileAccess.Read))
			{
				// The image reads its stream for as long as it lives, so it gets a copy in memory
				// that outlives the file stream.
				MemoryStream memory = new MemoryStream();
				stream.CopyTo(memory);
				Image image = Image.FromStream(memory);
				// The image is redrawn only when either dimension differs. Aspect ratio is not
				// kept, so a 160x120 image asked for at 100x100 is stretched.
				if ((image.Width != size.Width) || (image.Height != size.Height))
				{
					Bitmap newImage = new Bitmap(size.Width, size.Height);
					Graphics graphics = Graphics.FromImage(newImage);
					graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bicubic;
					graphics.DrawImage(image, 0, 0, size.Width, size.Height);
					graphics.Dispose();
					image.Dispose();
					// The resized bitmap is returned in place of the decoded one.
					image = newImage;
				}
				return image;
			}
		}
	}
}
