using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ComentEditorSample;
using MelveNia.NicoVideo;
using Xunit;

namespace MelveNia.Tests
{
	/// <summary>
	/// The comment editor's jobs through Form1 (its handlers by reflection; its dialogs answered by a timer),
	/// and the comment-file model's rules.
	/// </summary>
	public class EditorTests : IDisposable
	{
		// Four ranges: thread 100 (normal and fork), 200 (optional), 300 (script).
		const string FileA = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<!-- QuataVanData=sm9 -->\n<packet>"
			+ "<thread resultcode=\"0\" thread=\"100\" last_res=\"10\"/>"
			+ "<chat thread=\"100\" no=\"2\" vpos=\"6100\" date=\"1262307600\" mail=\"184\" user_id=\"u2\">b</chat>"
			+ "<chat thread=\"100\" no=\"10\" vpos=\"150\" date=\"1262304000\" user_id=\"u10\">a</chat>"
			+ "<chat thread=\"100\" no=\"3\" vpos=\"30000\" date=\"1265000000\" user_id=\"u3\">c &amp; &lt;d&gt;</chat>"
			+ "<thread resultcode=\"0\" thread=\"100\" fork=\"1\" last_res=\"2\"/>"
			+ "<chat thread=\"100\" no=\"1\" vpos=\"0\" date=\"1262304000\" fork=\"1\">fork1</chat>"
			+ "<chat thread=\"100\" no=\"2\" vpos=\"10\" date=\"1262304001\" mail=\"ue\" fork=\"1\">fork2</chat>"
			+ "<thread resultcode=\"0\" thread=\"200\" last_res=\"2\"/>"
			+ "<chat thread=\"200\" no=\"1\" vpos=\"20\" date=\"1262304002\">opt1</chat>"
			+ "<chat thread=\"200\" no=\"2\" vpos=\"30\" date=\"1262304003\">opt2</chat>"
			+ "<thread resultcode=\"0\" thread=\"300\" last_res=\"2\"/>"
			+ "<chat thread=\"300\" no=\"1\" vpos=\"0\" date=\"1262304004\">＠デフォルト</chat>"
			+ "<chat thread=\"300\" no=\"2\" vpos=\"0\" date=\"1262304005\">＠逆</chat></packet>";
		// No 3 is also in FileA.
		const string FileB = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<!-- QuataVanData=sm9 -->\n<packet>"
			+ "<thread thread=\"100\"/><thread thread=\"200\"/>"
			+ "<chat thread=\"100\" no=\"3\" vpos=\"30000\" date=\"1265000000\" user_id=\"u3\">c &amp; &lt;d&gt;</chat>"
			+ "<chat thread=\"100\" no=\"4\" vpos=\"40000\" date=\"1266000000\">new4</chat>"
			+ "<chat thread=\"200\" no=\"3\" vpos=\"50\" date=\"1262304006\">opt3</chat></packet>";

		/// <summary>
		/// xUnit makes a new instance for each test, so every test gets its own directory and form.
		/// </summary>
		readonly string _dir = Path.Combine(Path.GetTempPath(), "editor-" + Guid.NewGuid().ToString("N"));
		readonly string _a, _b;
		readonly Form1 _form = new Form1();

		public EditorTests()
		{
			Directory.CreateDirectory(_dir);
			_a = Path.Combine(_dir, "sm9.xml");
			_b = Path.Combine(_dir, "more.xml");
			// The close tests compare the file's text with FileA exactly, so nothing else may
			// rewrite it.
			File.WriteAllText(_a, FileA);
			File.WriteAllText(_b, FileB);
			// The form is shown so its controls have handles before the handlers and list views
			// are used.
			_form.Show();
		}

		public void Dispose()
		{
			_form.Dispose();
			Directory.Delete(_dir, true);
		}

		T Field<T>(string name)
		{
			// GetField returns null for a renamed field, and this then throws
			// NullReferenceException.
			return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_form);
		}

		void Call(string name, params object[] args)
		{
			// Invoke wraps a handler's exception in TargetInvocationException.
			typeof(Form1).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_form, args);
		}

		void Click(string handler)
		{
			// Handlers get a null sender, so they must not depend on it.
			Call(handler, null, EventArgs.Empty);
		}

		ListView Normal
		{
			get { return Field<ListView>("listViewNormal"); }
		}

		static string[] Column(ListView list, int column)
		{
			return list.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
		}

		int[] Counts()
		{
			// The order is normal, fork, optional, script, and every count array in the asserts
			// follows it.
			return new[] { "listViewNormal", "listViewFork", "listViewOptional", "listViewNicos" }
				.Select(n => Field<ListView>(n).Items.Count).ToArray();
		}

		static DragEventArgs DragArgs(params string[] files)
		{
			// Effect starts as None, so what Enter reads back is only what the handler set.
			return new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
		}

		DragDropEffects Enter(params string[] files)
		{
			DragEventArgs e = DragArgs(files);
			Call("listViewFork_DragEnter", null, e);
			return e.Effect;
		}

		void Drop(params string[] files)
		{
			Call("listViewOptional_DragDrop", null, DragArgs(files));
		}

		void DeleteFirstRow()
		{
			Normal.Items[0].Selected = true;
			// Rows are in number order, so this deletes No 2.
			Call("listViewNormal_KeyDown", null, new KeyEventArgs(Keys.Delete));
		}

		/// <summary>
		/// While it lives, answers each modal dialog: a message box with answer; a file dialog by typing
		/// file into its name box and accepting it.
		/// </summary>
		static IDisposable Answer(DialogResult answer, string file = null)
		{
			// A Windows Forms timer ticks on the UI message loop, and that loop keeps running
			// while a modal dialog is open. This is what lets it answer dialogs opened inside the
			// using.
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate {
				// ToArray takes a snapshot, because closing a dialog changes OpenForms.
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray()) {
					// A form with an editable combo box is taken to be a file dialog. Any other
					// modal form is treated as a message box.
					ComboBox name = Controls(f).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
					if (name == null) {
						f.DialogResult = answer;
					} else {
						name.Text = file;
						((Button)f.AcceptButton).PerformClick();
					}
				}
			};
			timer.Start();
			// Disposing the timer at the end of the using stops it, so later dialogs are not
			// answered.
			return timer;
		}

		static IEnumerable<Control> Controls(Control parent)
		{
			// Depth first, with each parent before its children.
			return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
		}

		[Fact]
		public void StartShowsToolbarTabsAndStatusBar()
		{
			Assert.Equal(4, Field<ToolStrip>("toolStrip1").Items.Count);
			Assert.Equal(4, Field<TabControl>("tabControl").TabPages.Count);
			Assert.Equal(2, Field<StatusStrip>("statusStrip1").Items.Count);
			Assert.False(Field<ToolStripButton>("MergeButton").Enabled);
		}

		[Fact]
		public void OpenFillsTheFourListsAndStatusBar()
		{
			using (Answer(DialogResult.OK, _a))
				Click("FileOpenButton_Click");

			// vpos is in hundredths of a second, so 6100 shows 01:01 and 30000 shows 05:00. Rows
			// sort by number, so 10 comes last.
			Assert.Equal(new[] { 3, 2, 2, 2 }, Counts());
			Assert.Equal(new[] { "2", "3", "10" }, Column(Normal, 0));
			Assert.Equal(new[] { "01:01", "05:00", "00:01" }, Column(Normal, 1));
			Assert.Equal("c & <d>", Normal.Items[1].SubItems[3].Text);
			Assert.Equal("一般 3  投稿者 2  コミュ＆チャンネル 2  ニコスクリプト 2", Field<ToolStripStatusLabel>("toolStripStatus").Text);
			Assert.Equal(_a, Field<ToolStripStatusLabel>("toolStripFileName").Text);
			Assert.True(Field<ToolStripButton>("MergeButton").Enabled && Field<ToolStripButton>("SaveFileButton").Enabled);
		}

		[Fact]
		public void DropLoadsThenAsksToMergeReplaceOrKeep()
		{
			string text = Path.Combine(_dir, "notes.txt");
			// Any non-XML file is refused. Two files are refused until a file is loaded.
			Assert.Equal(DragDropEffects.None, Enter(text));
			Assert.Equal(DragDropEffects.None, Enter(_a, _b));
			Drop(_a);
			Assert.Equal(new[] { 3, 2, 2, 2 }, Counts());
			Assert.Equal(_a, Field<ToolStripStatusLabel>("toolStripFileName").Text);
			Assert.Equal(DragDropEffects.All, Enter(_a, _b));
			Assert.Equal(DragDropEffects.None, Enter(_b, text));

			using (Answer(DialogResult.Cancel))
				Drop(_b);
			Assert.Equal(new[] { 3, 2, 2, 2 }, Counts());
			using (Answer(DialogResult.Yes))
				Drop(_b);
			// FileB adds No 4 to normal and No 3 to optional. Its normal No 3 is already present.
			Assert.Equal(new[] { 4, 2, 3, 2 }, Counts());
			// A trailing * in the title marks unsaved changes. Replacing the comments clears it.
			Assert.EndsWith("*", _form.Text);
			using (Answer(DialogResult.No))
				Drop(_a);
			Assert.Equal(new[] { 3, 2, 2, 2 }, Counts());
			Assert.False(_form.Text.EndsWith("*"));
		}

		[Fact]
		public void MergeJoinsFilesWithoutDuplicates()
		{
			Call("LoadCommentFile", _a);
			using (Answer(DialogResult.OK, _b))
				Click("MergeButton_Click");

			Assert.Equal(new[] { "2", "3", "4", "10" }, Column(Normal, 0));
			Assert.Equal(new[] { 4, 2, 3, 2 }, Counts());
			Assert.StartsWith("一般 4  投稿者 2  コミュ＆チャンネル 3", Field<ToolStripStatusLabel>("toolStripStatus").Text);
			Assert.EndsWith("*", _form.Text);
		}

		[Fact]
		public void DeleteKeyRemovesSelectedRowsFromListAndThread()
		{
			Call("LoadCommentFile", _a);
			Normal.Items[0].Selected = true;
			Normal.Items[2].Selected = true;
			Call("listViewNormal_KeyDown", null, new KeyEventArgs(Keys.Delete));

			Assert.Equal(new[] { "3" }, Column(Normal, 0));
			NicoThread thread = Field<NicoThread>("_thread");
			// Deleting also removes the rows from _thread, not just from the list.
			Assert.Equal(new[] { 3 }, thread.CommentThread.Comments.Select(p => p.Key).ToArray());
			Assert.EndsWith("*", _form.Text);
		}

		[Fact]
		public void ColumnClickSortsByKindAndSecondClickReverses()
		{
			Call("LoadCommentFile", _a);
			Action<int> click = c => Call("listViewNormal_ColumnClick", null, new ColumnClickEventArgs(c));

			// A second click on the same column reverses it, and a click on another column sorts
			// it ascending.
			click(4);
			Assert.Equal(new[] { "10", "2", "3" }, Column(Normal, 0));
			click(4);
			Assert.Equal(new[] { "3", "2", "10" }, Column(Normal, 0));
			click(0);
			Assert.Equal(new[] { "2", "3", "10" }, Column(Normal, 0));
			click(0);
			Assert.Equal(new[] { "10", "3", "2" }, Column(Normal, 0));
			click(1);
			Assert.Equal(new[] { "10", "2", "3" }, Column(Normal, 0));
			click(3);
			Assert.Equal(new[] { "a", "b", "c & <d>" }, Column(Normal, 3));
		}

		[Fact]
		public void SaveAsWritesXmlThatOpensToTheSameComments()
		{
			string saved = Path.Combine(_dir, "saved.xml");
			Call("LoadCommentFile", _a);
			DeleteFirstRow();
			using (Answer(DialogResult.OK, saved))
				Click("SaveFileButton_Click");

			byte[] bytes = File.ReadAllBytes(saved);
			// The first byte is '<', so no byte order mark is written.
			Assert.Equal((byte)'<', bytes[0]);
			Assert.StartsWith("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<!-- QuataVanData=sm9 -->\n<packet>", Encoding.UTF8.GetString(bytes));
			Assert.False(_form.Text.EndsWith("*"));
			string[][] before = { Column(Normal, 0), Column(Normal, 1), Column(Normal, 3), Column(Normal, 4) };
			Call("LoadCommentFile", saved);
			Assert.Equal(before, new[] { Column(Normal, 0), Column(Normal, 1), Column(Normal, 3), Column(Normal, 4) });
			// The program saves normal, fork and optional comments, not the script.
			Assert.Equal(new[] { 2, 2, 2, 0 }, Counts());
		}

		[Fact]
		public void ClearAsksFirstWhenEditedThenEmptiesTheLists()
		{
			Call("LoadCommentFile", _a);
			DeleteFirstRow();
			using (Answer(DialogResult.Cancel))
				Click("NewFileButton_Click");
			// Cancel keeps the edited lists, which still hold 2 normal rows after the delete.
			Assert.Equal(new[] { 2, 2, 2, 2 }, Counts());
			using (Answer(DialogResult.OK))
				Click("NewFileButton_Click");
			Assert.Equal(new[] { 0, 0, 0, 0 }, Counts());
			Assert.False(Field<ToolStripButton>("SaveFileButton").Enabled);
		}

		[Fact]
		public void CloseWithChangesCancelStaysYesSavesToLoadedPath()
		{
			Call("LoadCommentFile", _a);
			DeleteFirstRow();
			using (Answer(DialogResult.Cancel))
				_form.Close();
			Assert.True(_form.Visible);
			// Cancel keeps the form open and leaves the file untouched.
			Assert.Equal(FileA, File.ReadAllText(_a));
			using (Answer(DialogResult.Yes))
				_form.Close();
			Assert.False(_form.Visible);
			NicoThread thread = new NicoThread(_a);
			// Yes saved to the loaded path, and No 2 is gone.
			Assert.Equal(new[] { 3, 10 }, thread.CommentThread.Comments.Select(p => p.Key).ToArray());
		}

		[Fact]
		public void CloseWithChangesNoLeavesTheFile()
		{
			Call("LoadCommentFile", _a);
			DeleteFirstRow();
			using (Answer(DialogResult.No))
				_form.Close();
			Assert.False(_form.Visible);
			Assert.Equal(FileA, File.ReadAllText(_a));
		}

		[Fact]
		public void RangeComesFromThreadAndForkAgainstTheKnownIds()
		{
			// No headers: fork chats go to the fork range, new thread ids fill normal, optional, script in turn.
			NicoThread thread = new NicoThread();
			thread.LoadXml("<packet><chat thread=\"7\" no=\"1\" fork=\"1\">f</chat><chat thread=\"5\" no=\"1\">n</chat>"
				+ "<chat thread=\"6\" no=\"1\">o</chat><chat thread=\"8\" no=\"1\">s</chat><chat thread=\"5\" no=\"2\">n2</chat></packet>");
			Assert.Equal(new[] { 2, 1, 1, 1 }, new[] { thread.CommentCount, thread.ForkCount, thread.OptionalCount, thread.NicoScriptCount });
			// The fork chat with id 7 came first but did not take the normal slot, so 5, 6 and 8
			// went to normal, optional and script.
			Assert.Equal("8", thread.ScriptThread.Comments[1].ThreadId);

			// An id set beforehand steers its chats there even when others are missing.
			thread = new NicoThread();
			thread.NicoScriptId = "9";
			thread.LoadXml("<packet><thread thread=\"9\"/><chat thread=\"9\" no=\"1\">s</chat><thread thread=\"5\"/><chat thread=\"5\" no=\"1\">n</chat></packet>");
			Assert.Equal(new[] { 1, 0, 0, 1 }, new[] { thread.CommentCount, thread.ForkCount, thread.OptionalCount, thread.NicoScriptCount });
			// Script already held 9, so 5 became the normal ThreadId.
			Assert.Equal("5", thread.ThreadId);
		}

		[Fact]
		public void SaveThenLoadKeepsEveryRangeAndAttribute()
		{
			NicoThread thread = new NicoThread();
			// This gives chat No 10 the extra attributes and a newline, &amp; and &quot; in its
			// text.
			thread.LoadXml(FileA.Replace(">a<", " premium=\"1\" anonymity=\"1\" deleted=\"2\">a\nline&amp;&quot;<"));
			string path = Path.Combine(_dir, "all.xml");
			// UTF8Encoding(false) writes no byte order mark. The header sets VideoId to sm1 on
			// load, and the footer goes after </packet>.
			thread.SaveThreadXml(NicoThreadType.All, path, new UTF8Encoding(false), "<!-- QuataVanData=sm1 -->", "<!-- end -->");

			NicoThread loaded = new NicoThread(path);
			Assert.Equal("sm1", loaded.VideoId);
			Func<NicoThread, string[]> xml = t => new[] { t.CommentThread, t.ForkThread, t.OptionalThread, t.ScriptThread }
				.SelectMany(r => r.Buttons.Select(p => p.Value.GetXmlString()).Concat(r.Comments.Select(p => p.Value.GetXmlString()))).ToArray();
			Assert.Equal(xml(thread), xml(loaded));
			Assert.Equal(2, loaded.ForkThread.Buttons[1].Count);
			NicoCommentEntry a = loaded.CommentThread.Comments[10];
			Assert.Equal("a\nline&\"", a.Comment);
			Assert.True(a.IsPremium && a.Anonymous && !a.IsFork);
			// Position is ten times vpos (150 gives 1500). Date 1262304000 is read as 2010-01-01
			// 00:00 UTC and given in local time.
			Assert.Equal(new object[] { 1500, 2, "u10", new DateTime(2010, 1, 1, 0, 0, 0, DateTimeKind.Utc).ToLocalTime() },
				new object[] { a.Position, a.Deleted, a.UserId, a.Date });
			Assert.True(loaded.ForkThread.Comments[2].IsFork);
			Assert.EndsWith("</packet><!-- end -->", File.ReadAllText(path));
		}
	}
}
