using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MelveNia.Net;
using Xunit;

namespace MelveNia.Tests
{
	/// <summary>
	/// The HTTP jobs, job control and settings of WebClientBase against an HttpListener on 127.0.0.1.
	/// </summary>
	public class NetTests : IDisposable
	{
		/// <summary>
		/// A caller's own client: WebClientBase's jobs are protected.
		/// </summary>
		class HttpClient : WebClientBase
		{
			public HttpClient() : base(6) { }
			/// <summary>
			/// The limit is above 1 so the queue test can lower MaxExecution to 1.
			/// </summary>
			public override int MaxExecutionLimit { get { return 8; } }
			public override int DefaultMaxRequest { get { return 2; } }
			public override int DefaultMaxTypeRequest { get { return 8; } }
			public override int DefaultTaskWaitTime { get { return 0; } }
			public override int DefaultRequestWaitTime { get { return 0; } }
			public override int DefaultInterval { get { return 0; } }
			public HttpConfigration Config { get { return SessionInfo.HttpConfig; } }
			public HttpDownloadTextResponse Text(string url, string param) { return HttpDownloadText(url, "", param, null); }
			public int TextAsync(string url, HttpDownloadTextCompletedEventHandler completed)
			{
				// The job runs on a clone of the session, which shares the cookies set by earlier
				// jobs.
				return HttpDownloadTextAsync(Invoker, SessionInfo.Clone(), url, "", "", null, completed);
			}
			public int StreamAsync(string url, Stream stream, int start, int length) { return HttpDownloadStreamAsync(url, "", "", stream, start, length, null); }
			public HttpDownloadFileResponse File(string url, string path, int start) { return HttpDownloadFile(url, "", "", path, start, 0, null); }
		}

		static readonly Encoding Sjis = Encoding.GetEncoding("shift_jis");
		readonly byte[] _data = Enumerable.Range(0, 10000).Select(i => (byte)(i % 251)).ToArray();
		readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "nettest-" + Guid.NewGuid().ToString("N"))).FullName;
		readonly HttpListener _listener = new HttpListener();
		readonly HttpClient _client = new HttpClient();
		readonly ManualResetEvent _release = new ManualResetEvent(false);
		readonly string _url;
		/// <summary>
		/// These count the /slow requests in service at one time and the highest such count.
		/// </summary>
		int _running, _maxRunning;

		public NetTests()
		{
			_url = "http://127.0.0.1:" + FreePort() + "/";
			_listener.Prefixes.Add(_url);
			// Only /secret demands Basic authentication, so the listener hands over the
			// credentials the client sent there.
			_listener.AuthenticationSchemeSelectorDelegate = r => r.Url.AbsolutePath == "/secret" ? AuthenticationSchemes.Basic : AuthenticationSchemes.Anonymous;
			_listener.Start();
			_listener.BeginGetContext(OnContext, null);
		}

		public void Dispose()
		{
			// Hung handlers are released first so their threads end before the listener closes.
			_release.Set();
			_client.Dispose();
			_listener.Close();
			Directory.Delete(_dir, true);
		}

		/// <summary>
		/// Every job opens an AsyncOperation on the caller's context, and a synchronous job never
		/// completes it; xunit's context would wait for it at the end of the test.
		/// </summary>
		static void NoTestContext()
		{
			SynchronizationContext.SetSynchronizationContext(null);
		}

		static int FreePort()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		void OnContext(IAsyncResult ar)
		{
			HttpListenerContext context;
			// The next accept is queued before serving. After Close, EndGetContext throws and the
			// loop stops.
			try { context = _listener.EndGetContext(ar); _listener.BeginGetContext(OnContext, null); }
			catch (Exception) { return; }
			// Serving on the thread pool keeps /slow and /hang from blocking other requests, so
			// concurrency at /slow can be measured.
			ThreadPool.QueueUserWorkItem(_ => Serve(context));
		}

		/// <summary>
		/// The site: a login form that redirects and sets a session cookie, a page in Shift_JIS that
		/// greets the session's user, a relative redirect, a binary resource that honours Range, a
		/// page behind Basic authentication, a slow page and a hung one.
		/// </summary>
		void Serve(HttpListenerContext context)
		{
			HttpListenerRequest req = context.Request;
			HttpListenerResponse res = context.Response;
			byte[] body = new byte[0];
			switch (req.Url.AbsolutePath)
			{
				case "/login":
					string form = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
					res.StatusCode = 302;
					res.RedirectLocation = "/home";
					// Everything after the first '=' becomes the cookie value, escaped so
					// non-ASCII text fits in a header.
					res.Headers.Add("Set-Cookie", "sid=" + Uri.EscapeDataString(form.Substring(form.IndexOf('=') + 1)) + "; path=/");
					break;
				case "/home":
					Cookie sid = req.Cookies["sid"];
					res.ContentType = "text/plain; charset=shift_jis";
					// A Shift_JIS body checks that the client decodes with DownloadEncoder.
					body = Sjis.GetBytes("user:" + (sid == null ? "" : Uri.UnescapeDataString(sid.Value)) + "\r\nend");
					break;
				case "/data":
					int start = 0, end = _data.Length - 1;
					string range = req.Headers["Range"];
					if (range != null)
					{
						// Substring(6) skips "bytes=". "bytes=4000-" keeps end at 9999, and
						// "bytes=100-149" sets end to 149.
						string[] r = range.Substring(6).Split('-');
						start = int.Parse(r[0]);
						if (r[1] != "") end = int.Parse(r[1]);
						res.StatusCode = 206;
						res.Headers.Add("Content-Range", "bytes " + start + "-" + end + "/" + _data.Length);
					}
					// Both filename and filename* are sent. The download test expects the name
					// from filename*.
					res.Headers.Add("Content-Disposition", "attachment; filename=\"plain.bin\"; filename*=UTF-8''%E5%8B%95%E7%94%BB%20A.bin; size=10000");
					res.Headers.Add("Set-Cookie", "seen=1; path=/");
					// The range is inclusive: 100-149 gives 149 - 100 + 1 = 50 bytes.
					body = _data.Skip(start).Take(end - start + 1).ToArray();
					break;
				case "/dir/redir-rel":
					res.StatusCode = 302;
					res.RedirectLocation = "target";
					break;
				case "/dir/target":
					body = Encoding.UTF8.GetBytes("target");
					break;
				case "/slow":
					int now = Interlocked.Increment(ref _running);
					// A lock keeps the compare-and-store of the maximum atomic.
					lock (_listener) _maxRunning = Math.Max(_maxRunning, now);
					Thread.Sleep(150);
					Interlocked.Decrement(ref _running);
					body = Encoding.UTF8.GetBytes("slow");
					break;
				case "/secret":
					var user = (HttpListenerBasicIdentity)context.User.Identity;
					body = Encoding.UTF8.GetBytes(user.Name + ":" + user.Password);
					break;
				case "/hang":
					// The request hangs until the client gives up, Dispose sets _release, or 10 s
					// pass.
					_release.WaitOne(10000);
					break;
				default:
					res.StatusCode = 404;
					break;
			}
			// A length is set even for empty bodies, such as redirects and 404s, so each response
			// ends.
			res.ContentLength64 = body.Length;
			// The client may have cancelled or closed the connection, so write errors are ignored.
			try { res.OutputStream.Write(body, 0, body.Length); res.Close(); }
			catch (Exception) { }
		}

		[Fact]
		public void DownloadTextPostsFollowsRedirectAndSendsCookieBack()
		{
			NoTestContext();
			_client.Config.DownloadEncoder = Sjis;
			_client.Config.UploadEncoder = Encoding.UTF8;

			HttpDownloadTextResponse login = _client.Text(_url + "login", "name=テスト");
			Assert.Null(login.Error);
			Assert.Equal(_url + "home", login.ResponseUri.AbsoluteUri);
			Assert.Equal(new[] { "user:テスト", "end" }, login.Contents.Text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
			// A relative Location is resolved against the redirecting URL.
			Assert.Equal("target", _client.Text(_url + "dir/redir-rel", "").Contents.Text.TrimEnd());

			// A later job runs on another clone of the session, which shares the cookie the server set.
			var done = new ManualResetEvent(false);
			HttpDownloadTextCompletedEventArgs args = null;
			_client.TextAsync(_url + "home", (sender, e) => { args = e; done.Set(); });
			Assert.True(done.WaitOne(10000));
			Assert.Null(args.Error);
			Assert.StartsWith("user:テスト", args.Contents.Text);
		}

		[Fact]
		public void DownloadStreamAndFileTakeARangeAndResume()
		{
			NoTestContext();
			var events = new ConcurrentQueue<string>();
			var done = new ManualResetEvent(false);
			var stream = new MemoryStream();
			_client.HttpDownloadStreamBegin += (s, e) => events.Enqueue("begin " + e.Contents.Size);
			_client.HttpDownloadStreamProgress += (s, e) => events.Enqueue("progress " + e.Contents.Download);
			_client.HttpDownloadStreamCompleted += (s, e) => { events.Enqueue("completed " + e.Contents.Download); done.Set(); };
			_client.StreamAsync(_url + "data", stream, 100, 50);
			Assert.True(done.WaitOne(10000));
			// The stream is written at the file position, so bytes 100 to 149 land at offsets 100
			// to 149. Begin and completion report start + length = 150.
			Assert.Equal(_data.Skip(100).Take(50), stream.ToArray().Skip(100));
			Assert.Equal("begin 150", events.First());
			Assert.Contains("progress 150", events);
			Assert.Equal("completed 150", events.Last());

			string path = Path.Combine(_dir, "data.bin");
			File.WriteAllBytes(path, _data.Take(4000).ToArray());
			int progress = 0;
			_client.HttpDownloadFileProgress += (s, e) => progress++;
			HttpDownloadFileResponse res = _client.File(_url + "data", path, 4000);
			Assert.Null(res.Error);
			// Resuming from 4000 sends a Range request, which the site answers with 206.
			Assert.Equal(HttpStatusCode.PartialContent, res.StatusCode);
			Assert.Equal(_data, File.ReadAllBytes(path));
			Assert.True(progress > 0);
			Assert.Equal(10000, res.Contents.DownloadedSize);
		}

		[Fact]
		public void QueuedJobsKeepMaxExecutionAndFailuresAndCancelsComplete()
		{
			NoTestContext();
			// One job at a time, so the four /slow jobs must never overlap and _maxRunning stays
			// 1.
			_client.MaxExecution = 1;
			int exceptions = 0;
			// Only the 404 counts as a task exception. Cancels and disposal must not add to it.
			_client.TaskException += (s, e) => Interlocked.Increment(ref exceptions);
			var failed = new ManualResetEvent(false);
			Exception error = null;
			_client.TextAsync(_url + "missing", (s, e) => { error = e.Error; failed.Set(); });
			Assert.True(failed.WaitOne(10000));
			Assert.Equal(1, exceptions);
			Assert.Equal(WebExceptionStatus.ProtocolError, Assert.IsType<WebException>(error).Status);

			var slow = new CountdownEvent(4);
			for (int i = 0; i < 4; i++)
				_client.TextAsync(_url + "slow", (s, e) => slow.Signal());
			Assert.True(slow.Wait(10000));
			Assert.Equal(1, _maxRunning);

			var cancelled = new CountdownEvent(3);
			// With one slot, the first /hang runs and the other two wait in the queue. Cancel
			// stops the running one and CancelAll the queued ones, and all three still complete as
			// cancelled.
			int first = _client.TextAsync(_url + "hang", (s, e) => { if (e.Cancelled) cancelled.Signal(); });
			_client.TextAsync(_url + "hang", (s, e) => { if (e.Cancelled) cancelled.Signal(); });
			_client.TextAsync(_url + "hang", (s, e) => { if (e.Cancelled) cancelled.Signal(); });
			// This gives the first job time to reach the server before it is cancelled.
			Thread.Sleep(300);
			Assert.True(_client.Cancel(first));
			_client.CancelAll();
			Assert.True(cancelled.Wait(5000));
			Assert.Equal(1, exceptions);
			Assert.Equal(0, _client.Requests);

			// A job still running when the client is disposed ends without an error.
			var ended = new ManualResetEvent(false);
			_client.TextAsync(_url + "slow", (s, e) => ended.Set());
			// This lets the job start before disposal.
			Thread.Sleep(50);
			_client.Dispose();
			Assert.True(ended.WaitOne(5000));
			Assert.Equal(1, exceptions);
		}

		[Fact]
		public void SettingsReachTheRequestAndResponsePartsReadBack()
		{
			NoTestContext();
			// A tiny proxy: it answers every request itself with the request line it was sent.
			var proxy = new TcpListener(IPAddress.Loopback, 0);
			proxy.Start();
			string seen = null;
			proxy.BeginAcceptTcpClient(ar =>
			{
				using (TcpClient c = proxy.EndAcceptTcpClient(ar))
				{
					var reader = new StreamReader(c.GetStream(), Encoding.ASCII);
					seen = reader.ReadLine();
					// Reads headers up to the blank line that ends them, keeping the request line
					// and User-Agent.
					for (string line = seen; !string.IsNullOrEmpty(line); line = reader.ReadLine())
						if (line.StartsWith("User-Agent:")) seen += " | " + line;
					byte[] text = Encoding.UTF8.GetBytes(seen);
					byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + text.Length + "\r\nConnection: close\r\n\r\n");
					c.GetStream().Write(head, 0, head.Length);
					c.GetStream().Write(text, 0, text.Length);
				}
			}, null);
			// The .invalid host never resolves, so the reply can only come from the proxy. A
			// proxied request line carries the absolute URI.
			_client.Config.NetProxy = new NetProxy("127.0.0.1:" + ((IPEndPoint)proxy.LocalEndpoint).Port);
			_client.Config.UserAgent = "MelveNiaTest/1.0";
			HttpDownloadTextResponse res = _client.Text("http://www.example.invalid/page", "");
			proxy.Stop();
			Assert.Null(res.Error);
			Assert.Equal("GET http://www.example.invalid/page HTTP/1.1 | User-Agent: MelveNiaTest/1.0", res.Contents.Text.TrimEnd());

			// Cleared so the following loopback requests do not go to the stopped proxy.
			_client.Config.NetProxy = null;
			_client.Config.Credential = new NetCredential("alice", "pw", "");
			Assert.Equal("alice:pw", _client.Text(_url + "secret", "").Contents.Text.TrimEnd());

			// The Begin handler names the file after Content-Disposition.
			_client.HttpDownloadFileBegin += (s, e) => e.Contents.FullPath = Path.Combine(_dir, e.Response.ContentDisposition.Filename);
			IHttpDownloadFileResponse file = _client.File(_url + "data", Path.Combine(_dir, "x"), 0);
			Assert.Equal(_data, File.ReadAllBytes(Path.Combine(_dir, "動画 A.bin")));
			Assert.Equal("attachment", file.ContentDisposition.DispositionType);
			Assert.Equal(10000, file.ContentDisposition.Size);
			// filename* continuations and encoded words are decoded; a quoted ';' stays in the name.
			Assert.Equal("動画.bin", new ContentDisposition("attachment; filename*0*=UTF-8''%E5%8B%95; filename*1*=%E7%94%BB.bin").Filename);
			Assert.Equal("動画.bin", new ContentDisposition("attachment; filename=\"=?UTF-8?B?5YuV55S7LmJpbg==?=\"").Filename);
			var plain = new ContentDisposition("attachment; filename=\"plain.bin\"; size=20000");
			Assert.Equal("plain.bin", plain.Filename);
			Assert.Equal(20000, plain.Size);
			// A ';' inside quotes is part of the value, not a parameter separator.
			Assert.Equal("a;b.txt", new ContentDisposition("inline; filename=\"a;b.txt\"").Filename);
			Assert.Equal("10000", file.Headers.GetValue("Content-Length"));
			Assert.Equal("seen", file.Cookies.Cast<WebCookie>().Single().Name);
		}
	}
}
