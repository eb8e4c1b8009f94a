using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MelveNia.Net;
using Xunit;

namespace MelveNia.Tests
{
	/// <summary>
	/// The FTP jobs of WebClientBase against pyftpdlib on 127.0.0.1 (Debian's python3-pyftpdlib), started per test.
	/// </summary>
	public class FtpTests : IDisposable
	{
		/// <summary>
		/// A caller's own client: WebClientBase's FTP jobs are protected.
		/// </summary>
		class FtpClient : WebClientBase
		{
			public FtpClient(string server) : base(6) { SessionInfo.FtpConfig.ServerName = server; }
			public override int MaxExecutionLimit { get { return 4; } }
			public override int DefaultMaxRequest { get { return 2; } }
			public override int DefaultMaxTypeRequest { get { return 2; } }
			public override int DefaultTaskWaitTime { get { return 0; } }
			public override int DefaultRequestWaitTime { get { return 0; } }
			public override int DefaultInterval { get { return 0; } }
			public FtpListDirectoryResponse List(string path, bool details) { return FtpListDirectory(path, details, null); }
			public FtpDownloadFileResponse Download(string local, string remote, long length = 0) { return FtpDownloadFile(local, remote, true, 0, length, null); }
			public int DownloadAsync(string local, string remote, long start) { return FtpDownloadFileAsync(local, remote, true, start, 0, null); }
			public FtpUploadFileResponse Upload(string local, string remote, bool createNew, long start) { return FtpUploadFile(local, remote, true, createNew, start, 0, null); }
		}

		/// <summary>
		/// Each test gets its own instance, and so its own directory and server, which lets tests
		/// run side by side without sharing files.
		/// </summary>
		readonly string _root = Path.Combine(Path.GetTempPath(), "ftptest-" + Guid.NewGuid().ToString("N"));
		readonly string _local;
		readonly Process _server;
		readonly FtpClient _client;
		/// <summary>
		/// The pattern repeats every 251 bytes, so a piece written at a wrong offset shows up as
		/// wrong bytes. For example, byte 6000 holds 6000 % 251 = 227.
		/// </summary>
		readonly byte[] _data = Enumerable.Range(0, 10000).Select(i => (byte)(i % 251)).ToArray();

		public FtpTests()
		{
			Directory.CreateDirectory(Path.Combine(_root, "srv", "sub"));
			_local = Directory.CreateDirectory(Path.Combine(_root, "local")).FullName;
			File.WriteAllBytes(Path.Combine(_root, "srv", "data.bin"), _data);
			File.WriteAllText(Path.Combine(_root, "srv", "old.txt"), "old");
			// A date this old makes the listing show a year instead of a time of day, so the
			// details test compares the date only.
			File.SetLastWriteTimeUtc(Path.Combine(_root, "srv", "old.txt"), new DateTime(2020, 1, 2, 3, 4, 0, DateTimeKind.Utc));

			// Binding to port 0 and releasing it picks a free port. Another process could take it
			// before the server binds.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			// -w lets the server accept uploads, and -d makes the fresh srv directory the FTP
			// root.
			_server = Process.Start(new ProcessStartInfo("/usr/bin/python3",
				"-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -d " + Path.Combine(_root, "srv"))
				{ UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
			// The redirected output is drained so the server never blocks on a full pipe.
			_server.BeginErrorReadLine();
			_server.BeginOutputReadLine();
			// Polls until the server accepts a connection, rethrowing after about 100 tries of 100
			// ms each.
			for (int i = 0; ; i++)
			{
				try { new TcpClient("127.0.0.1", port).Close(); break; }
				catch (SocketException) { if (i > 100) throw; Thread.Sleep(100); }
			}
			_client = new FtpClient("127.0.0.1:" + port);
		}

		public void Dispose()
		{
			_client.Dispose();
			// The server is stopped before its directory is deleted.
			_server.Kill();
			_server.WaitForExit();
			Directory.Delete(_root, true);
		}

		[Fact]
		public void ListDirectoryNamesAndDetails()
		{
			// xunit's context counts AsyncOperations and waits for them after the test; a sync
			// request never completes the one it makes (harmless under WinForms or no context).
			SynchronizationContext.SetSynchronizationContext(null);
			var names = _client.List("/", false);
			Assert.Null(names.Error);
			Assert.Equal(new[] { "data.bin", "old.txt", "sub" }, names.Contents.Entries.Select(e => e.Name).OrderBy(n => n));

			var details = _client.List("/", true).Contents.Entries.ToDictionary(e => e.Name);
			Assert.Equal(3, details.Count);
			Assert.Equal(10000, details["data.bin"].Size);
			Assert.StartsWith("-rw", details["data.bin"].Attribute);
			Assert.StartsWith("d", details["sub"].Attribute);
			Assert.Equal(new DateTime(2020, 1, 2), details["old.txt"].Timestamp);
			// A recent file is listed with a time of day. One day either side absorbs the server's
			// time zone.
			Assert.InRange(details["data.bin"].Timestamp, DateTime.UtcNow.AddDays(-1), DateTime.UtcNow.AddDays(1));
		}

		[Fact]
		public void DownloadFileAndResume()
		{
			SynchronizationContext.SetSynchronizationContext(null);
			string whole = Path.Combine(_local, "whole.bin");
			var res = _client.Download(whole, "data.bin");
			Assert.Null(res.Error);
			Assert.Equal(_data, File.ReadAllBytes(whole));
			// A length that is not a multiple of the read block takes just that many bytes.
			Assert.Null(_client.Download(whole, "data.bin", 5000).Error);
			Assert.Equal(_data.Take(5000), File.ReadAllBytes(whole));
			// A missing remote file comes back as an error in the response, not as a thrown
			// exception.
			Assert.IsType<FtpDownloadFileException>(_client.Download(whole + "2", "missing.bin").Error);

			// Resumed, async: the local file holds the first 6000 bytes.
			string part = Path.Combine(_local, "part.bin");
			File.WriteAllBytes(part, _data.Take(6000).ToArray());
			long begun = -1, progress = -1;
			FtpDownloadFileCompletedEventArgs done = null;
			var finished = new ManualResetEvent(false);
			// Handlers are attached before the job starts so the Begin event cannot be missed.
			_client.FtpDownloadFileBegin += (s, e) => begun = e.Contents.Resume;
			_client.FtpDownloadFileProgress += (s, e) => progress = e.Contents.Download;
			_client.FtpDownloadFileCompleted += (s, e) => { done = e; finished.Set(); };
			_client.DownloadAsync(part, "/data.bin", 6000);
			Assert.True(finished.WaitOne(10000));
			Assert.Null(done.Error);
			Assert.Equal(6000, begun);
			// Progress counts the resumed bytes too: 6000 already held plus 4000 fetched gives
			// 10000.
			Assert.Equal(10000, progress);
			Assert.Equal(_data, File.ReadAllBytes(part));
		}

		[Fact]
		public void UploadFileCreateAndAppend()
		{
			SynchronizationContext.SetSynchronizationContext(null);
			string local = Path.Combine(_local, "up.bin");
			File.WriteAllBytes(local, _data);
			var res = _client.Upload(local, "sub/up.bin", true, 0);
			Assert.Null(res.Error);
			Assert.Equal(_data, File.ReadAllBytes(Path.Combine(_root, "srv", "sub", "up.bin")));

			// Append the rest to a remote file that holds the first 6000 bytes.
			string remote = Path.Combine(_root, "srv", "part.bin");
			File.WriteAllBytes(remote, _data.Take(6000).ToArray());
			// With createNew false, the bytes from offset 6000 of the local file are appended, and
			// the remote file ends at 10000 bytes.
			res = _client.Upload(local, "part.bin", false, 6000);
			Assert.Null(res.Error);
			Assert.Equal(10000, res.Contents.Upload);
			Assert.Equal(_data, File.ReadAllBytes(remote));
		}
	}
}
