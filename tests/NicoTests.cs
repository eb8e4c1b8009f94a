using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using MelveNia.Net;
using MelveNia.NicoVideo;
using Xunit;

namespace MelveNia.Tests
{
	/// <summary>
	/// Starts the stand-in for the video site (stubs/nicosite.py), an HTTP proxy for the site's
	/// host names, and makes it the process's default proxy, which the client uses when no
	/// NetProxy is set. Loopback addresses bypass it.
	/// </summary>
	public class NicoSiteFixture : IDisposable
	{
		readonly Process _server;
		readonly IWebProxy _oldProxy = WebRequest.DefaultWebProxy;

		public NicoSiteFixture()
		{
			// The path is quoted in case it holds spaces. With --port 0 the script picks a port
			// and reports it on stdout.
			_server = Process.Start(new ProcessStartInfo("/usr/bin/python3", "\"" + Find("stubs/nicosite.py") + "\" --port 0")
			{
				UseShellExecute = false,
				RedirectStandardOutput = true
			});
			// The second space-separated word of the script's first output line is taken as the
			// port. The true flag bypasses the proxy for local addresses.
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + _server.StandardOutput.ReadLine().Split(' ')[1] + "/", true);
		}

		/// <summary>Finds a file of the checkout by walking up from the test assembly.</summary>
		public static string Find(string relative)
		{
			// Walks up from the test output directory and throws FileNotFoundException when no
			// ancestor holds the path.
			for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
			{
				string path = Path.Combine(dir.FullName, relative);
				if (File.Exists(path) || Directory.Exists(path))
					return path;
			}
			throw new FileNotFoundException(relative);
		}

		public void Dispose()
		{
			// The earlier default proxy is restored so later tests do not route through a stopped
			// server.
			WebRequest.DefaultWebProxy = _oldProxy;
			_server.Kill();
			_server.Dispose();
		}
	}

	/// <summary>
	/// Classes in this collection share one site process and do not run in parallel with each
	/// other.
	/// </summary>
	[CollectionDefinition("NicoSite")]
	public class NicoSiteCollection : ICollectionFixture<NicoSiteFixture>
	{
	}

	/// <summary>
	/// The video site's API client (NicoApiClient) against the stand-in site.
	/// </summary>
	[Collection("NicoSite")]
	public class NicoTests
	{
		const string MessageServer = "http://msg.nicovideo.jp/10/api/";
		readonly NicoApiClient _client = (NicoApiClient)new NicoApiClientFactory().Create();

		/// <summary>
		/// A synchronous job opens an AsyncOperation on the caller's context and never completes it;
		/// xunit's context would wait for it at the end of the test.
		/// </summary>
		static void NoTestContext()
		{
			SynchronizationContext.SetSynchronizationContext(null);
		}

		static void AssertSm9(WatchInfoContents info)
		{
			Assert.Equal("sm9", info.VideoId);
			Assert.Equal("Stand-in video あ \"one\"", info.Title);
			Assert.Equal("1173108780", info.ThreadId);
			Assert.Equal(1234, info.ViewCount);
			Assert.Equal(56, info.MylistCount);
			Assert.Equal(TimeSpan.FromSeconds(320), info.Length);
			Assert.Equal(new[] { "tag-a:False", "tag-b:False", "locked-1:True" },
				info.Tags[LocaleCode.Japan].Cast<NicoTag>().Select(t => t.Name + ":" + t.Locked));
		}

		[Fact]
		public void WatchInfo_SyncAsyncAndUnknownVideo()
		{
			NoTestContext();
			WatchInfoResponse sync = _client.WatchInfo("sm9");
			Assert.Null(sync.Error);
			AssertSm9(sync.Contents);
			Assert.False(sync.LoggedIn);

			WatchInfoCompletedEventArgs done = null;
			var signal = new ManualResetEvent(false);
			// The handler is removed in finally so it cannot fire for later jobs, even after a
			// failed assertion.
			WatchInfoCompletedEventHandler handler = (s, e) => { done = e; signal.Set(); };
			_client.WatchInfoCompleted += handler;
			try
			{
				int taskId = _client.WatchInfoAsync("sm9");
				Assert.True(signal.WaitOne(20000));
				Assert.Equal(taskId, done.Response.TaskId);
				AssertSm9(done.Contents);

				signal.Reset();
				_client.WatchInfoAsync("sm404");
				Assert.True(signal.WaitOne(20000));
				Assert.IsType<WatchInfoException>(done.Error);
			}
			finally
			{
				_client.WatchInfoCompleted -= handler;
			}
			Assert.IsType<WatchInfoException>(_client.WatchInfo("sm404").Error);
		}

		[Fact]
		public void GetComment_SyncAsyncWithEvents()
		{
			NoTestContext();
			string events = "";
			GetCommentBeginEventHandler begin = (s, e) =>
			{
				// What SetFileInfo does from a saved file: the ids are filled in before the fetch.
				((GetCommentRequest.InternalContents)e.Contents).OptionalId = "1173108781";
				events += "B";
			};
			GetCommentProgressEventHandler progress = (s, e) => events += "P";
			GetCommentCompletedEventArgs done = null;
			var signal = new ManualResetEvent(false);
			GetCommentCompletedEventHandler completed = (s, e) => { events += "C"; done = e; signal.Set(); };
			_client.GetCommentBegin += begin;
			_client.GetCommentProgress += progress;
			_client.GetCommentCompleted += completed;
			try
			{
				// A negative count asks for the newest comments. With All, one progress event is
				// raised per thread fetched: comment, fork, optional and script.
				GetCommentResponse sync = _client.GetComment("sm9", "1173108780", "", "1173108782", MessageServer, NicoThreadType.All, -1000);
				Assert.Null(sync.Error);
				Assert.Equal("BPPPPC", events);
				NicoThread thread = sync.Contents.Thread;
				Assert.Equal(new[] { "first", "second & <more>", "third" }, thread.CommentThread.Comments.Select(p => p.Value.Comment));
				Assert.Equal("owner says hi", thread.ForkThread.Comments.Single().Value.Comment);
				Assert.Equal("optional one", thread.OptionalThread.Comments.Single().Value.Comment);
				Assert.Equal("@script", thread.ScriptThread.Comments.Single().Value.Comment);

				events = "";
				signal.Reset();
				// -2 takes the last two comments, numbers 2 and 3, and Comment fetches a single
				// thread, so one P.
				_client.GetCommentAsync("sm9", "1173108780", "", "", MessageServer, NicoThreadType.Comment, -2);
				Assert.True(signal.WaitOne(20000));
				Assert.Equal("BPC", events);
				Assert.Equal(new[] { 2, 3 }, done.Contents.Thread.CommentThread.Comments.Select(p => p.Value.No));

				// An unknown thread still fills Contents, carrying the site's error code next to
				// the exception.
				GetCommentResponse unknown = _client.GetComment("sm9", "42", "", "", MessageServer, NicoThreadType.Comment, -1000);
				Assert.IsType<GetCommentException>(unknown.Error);
				Assert.Equal("1", unknown.Contents.ErrorCode);
			}
			finally
			{
				_client.GetCommentBegin -= begin;
				_client.GetCommentProgress -= progress;
				_client.GetCommentCompleted -= completed;
			}
		}

		[Fact]
		public void DownloadTextAndFile()
		{
			NoTestContext();
			HttpDownloadTextResponse text = _client.DownloadText("http://www.nicovideo.jp/files/a.txt", "", "");
			Assert.Null(text.Error);
			Assert.StartsWith("file a.txt", text.Contents.Text);

			string path = Path.Combine(Path.GetTempPath(), "nico-" + Guid.NewGuid().ToString("N") + ".txt");
			string events = "";
			HttpDownloadFileBeginEventHandler begin = (s, e) => events += "B";
			HttpDownloadFileCompletedEventHandler completed = (s, e) => events += "C";
			_client.DownloadFileBegin += begin;
			_client.DownloadFileCompleted += completed;
			try
			{
				HttpDownloadFileResponse file = _client.DownloadFile("http://www.nicovideo.jp/files/b.txt", "", "", path, 0, 0);
				Assert.Null(file.Error);
				Assert.Equal("file b.txt\nline 2\n", File.ReadAllText(path));
				Assert.Equal("BC", events);
			}
			finally
			{
				_client.DownloadFileBegin -= begin;
				_client.DownloadFileCompleted -= completed;
				File.Delete(path);
			}
		}

		[Fact]
		public void WatchPageParsedOffline()
		{
			var info = new WatchInfoContents(File.ReadAllText(NicoSiteFixture.Find("data/nico-watch-sm9.html")), LocaleCode.Japan);
			AssertSm9(info);
			Assert.Equal(LocaleCode.Taiwan, info.LocaleCode);
			Assert.True(info.IsOwnerThread);
			Assert.Equal(new DateTime(2007, 3, 6, 0, 33, 0), info.FirstRetrieve);
			// AccessTime is in local time, so it is compared after conversion to UTC.
			Assert.Equal(new DateTime(2007, 3, 5, 15, 33, 20, DateTimeKind.Utc), info.AccessTime.ToUniversalTime());
			Assert.Equal("form-sm9", info.CsrfToken);
			Assert.Equal(new[] { "1:Favourites", "2:Later" }, Enumerable.Range(0, info.Mylists.Count).Select(i => info.Mylists[i].MylistId + ":" + info.Mylists[i].MylistName));
		}
	}
}
