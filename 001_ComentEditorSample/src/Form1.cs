/*
 * Lets the user open a comment XML file into a NicoThread, view its four comment groups in four
 * list views, delete selected rows, merge more files into it and save the result. Loading, merging
 * and deleting all go through the one _thread object. SetThread rebuilds a list view from one of
 * its comment collections, so a list and the thread stay in step only because each change is
 * applied to both. _commentFile and _isEdit track the loaded path and unsaved changes. The
 * toolbar, drag-and-drop and closing handlers check _isEdit before discarding work, and Merge and
 * Save stay disabled until a file has loaded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

using MelveNia.Forms;
using MelveNia.NicoVideo;


namespace ComentEditorSample
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// The trailing space stays in the title, and an asterisk is appended to it while there are
		/// unsaved changes.
		/// </summary>
		const string WindowTitle
			= "API コメント編集機能の紹介 ";

		/// <summary>
		/// Path of the loaded comment file; null until a file loads and again after the new-file
		/// button, which also decides whether a drop loads or merges.
		/// </summary>
		string _commentFile;
		/// <summary>
		/// The thread that every list is built from and that deletions and merges are applied to;
		/// null until the first successful load.
		/// </summary>
		NicoThread _thread;
		/// <summary>
		/// Set by deletion and merge, cleared by load, save and new; drives the asterisk in the
		/// title and the discard prompts.
		/// </summary>
		bool _isEdit;


		public Form1()
		{
			InitializeComponent();
		}

		/*
			 * コントロールイベント
			 */
		#region Form1 イベント


		void Form1_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only a close started by the user prompts; closes for any other reason proceed
			// without asking.
			if (_isEdit && e.CloseReason == CloseReason.UserClosing)
			{
				DialogResult result = MessageBox.Show(this,
					"コメントが変更されています。保存しますか？",
					"終了", MessageBoxButtons.YesNoCancel);
				switch (result)
				{
					// Yes writes back to the loaded file path rather than asking for a new one,
					// then lets the close continue; No closes without saving.
					case DialogResult.Yes:
						// コメント保存
						// Xmlに付随するdocコメント用データ
						string doc = string.Format(
							"<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n"
								+ "<!-- QuataVanData={0} -->\n",
							_thread.VideoId);
						// Passes the normal, fork and optional groups as one flag set, UTF-8
						// without a byte order mark, and the header string built above.
						_thread.SaveThreadXml(
							NicoThreadType.Normal | NicoThreadType.Fork
							| NicoThreadType.Optional,
							_commentFile, new UTF8Encoding(false), doc, "");
						break;
					case DialogResult.Cancel:
						// Cancel keeps the window open with its edits intact.
						e.Cancel = true;
						break;
				}
			}
		}

		#endregion

		#region ツールバーイベント

		void NewFileButton_Click(object sender, EventArgs e)
		{
			// Asks only when there are unsaved changes; the && short-circuits, so no box appears
			// otherwise.
			if (_isEdit && MessageBox.Show(this,
				"コメントが変更されています。\n変更が失われますが"
					+ "よろしいですか？", "",
				MessageBoxButtons.OKCancel) == DialogResult.Cancel)
			{
				return;
			}
			// Clearing the path makes the next drop load instead of merge, and merge and save stay
			// disabled until another file loads.
			_commentFile = null;
			_isEdit = false;
			Text = WindowTitle;
			MergeButton.Enabled = false;
			SaveFileButton.Enabled = false;
			toolStripStatus.Text = "";
			toolStripFileName.Text = "";

			// ListViewアイテム削除
			listViewNormal.Items.Clear();
			listViewFork.Items.Clear();
			listViewOptional.Items.Clear();
			listViewNicos.Items.Clear();
		}

		void FileOpenButton_Click(object sender, EventArgs e)
		{
			if (_isEdit && MessageBox.Show(this,
				"コメントが変更されています。\n変更が失われますが"
					+ "よろしいですか？", "",
				MessageBoxButtons.OKCancel) == DialogResult.Cancel)
			{
				return;
			}
			// ファイル選択ダイアログ
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.InitialDirectory = Directory.GetCurrentDirectory();
			dlg.Filter = "コメントファイル(*.xml)|*.xml|すべてのファイル(*.*)|*.*";
			dlg.FilterIndex = 1;
			dlg.Title = "コメントファイルを選択してください";
			dlg.Multiselect = false;

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// The status line shows the four group counts, with thousand separators from N0.
				LoadCommentFile(dlg.FileName);
				toolStripStatus.Text = string.Format(
					"一般 {0:N0}  投稿者 {1:N0}  コミュ＆チャンネル {2:N0}  ニコスクリプト {3:N0}",
					_thread.CommentCount, _thread.ForkCount,
					_thread.OptionalCount, _thread.NicoScriptCount);
				toolStripFileName.Text = _commentFile;
			}
		}

		void MergeButton_Click(object sender, EventArgs e)
		{
			// ファイル選択ダイアログ
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.InitialDirectory = Directory.GetCurrentDirectory();
			dlg.Filter = "コメントファイル(*.xml)|*.xml|すべてのファイル(*.*)|*.*";
			dlg.FilterIndex = 1;
			dlg.Title = "マージするコメントファイルを選択してください";
			// Several files may be chosen; MergeCommentFile skips any whose name does not end in
			// .xml.
			dlg.Multiselect = true;

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				MergeCommentFile(dlg.FileNames);
				toolStripStatus.Text = string.Format(
					"一般 {0:N0}  投稿者 {1:N0}  コミュ＆チャンネル {2:N0}  ニコスクリプト {3:N0}",
					_thread.CommentCount, _thread.ForkCount,
					_thread.OptionalCount, _thread.NicoScriptCount);
			}
		}
		void SaveFileButton_Click(object sender, EventArgs e)
		{
			// 保存ファイル選択ダイアログ
			SaveFileDialog dlg = new SaveFileDialog();
			// Save is enabled only after a load, so _commentFile is set here and the dialog starts
			// at that file.
			dlg.InitialDirectory = Path.GetDirectoryName(_commentFile);
			dlg.FileName = Path.GetFileName(_commentFile);
			dlg.Filter = "コメントファイル(*.xml)|*.xml|すべてのファイル(*.*)|*.*";
			dlg.FilterIndex = 1;
			dlg.Title = "名前を付けて保存";

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// Xmlに付随するdocコメント用データ
				string doc = string.Format(
					"<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n"
						+ "<!-- QuataVanData={0} -->\n",
					_thread.VideoId);
				_thread.SaveThreadXml(
					NicoThreadType.Normal | NicoThreadType.Fork
					| NicoThreadType.Optional,
					dlg.FileName, new UTF8Encoding(false), doc, "");
				_isEdit = false;
				Text = WindowTitle;
			}
		}
		#endregion

		#region リストコントロールイベント

		void listViewNormal_KeyDown(object sender, KeyEventArgs e)
		{
			// The _thread check keeps Delete harmless before any file has been loaded.
			if (e.KeyCode == Keys.Delete && _thread != null)
			{
				// 削除
				CommentDelete(listViewNormal, _thread.CommentThread.Comments);
			}
		}

		void listViewFork_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete && _thread != null)
			{
				// 削除
				CommentDelete(listViewFork, _thread.ForkThread.Comments);
			}
		}

		void listViewOptional_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete && _thread != null)
			{
				// 削除
				CommentDelete(listViewOptional, _thread.OptionalThread.Comments);
			}
		}

		void listViewNicos_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete && _thread != null)
			{
				// 削除
				CommentDelete(listViewNicos, _thread.ScriptThread.Comments);
			}
		}

		// ---------------------------------------------------------

		void CommentDelete(ListView listView, NicoCommentEntries comments)
		{
			// When no row is selected nothing happens and the edit flag stays as it was.
			if (listView.SelectedItems.Count > 0)
			{
				this.Cursor = Cursors.WaitCursor;

				_isEdit = true;
				Text = WindowTitle + "*";

				listView.BeginUpdate();
				foreach (ListViewItem item in listView.SelectedItems)
				{
					// The first column holds the comment number written by SetThread; it is the
					// key used to remove the entry from the thread, so the thread and the list
					// lose the same comment.
					comments.Remove(int.Parse(item.Text));
					listView.Items.Remove(item);
				}
				listView.EndUpdate();

				this.Cursor = Cursors.Default;
			}
		}


		#endregion

		#region リストヘッダクリックイベント

		void listViewNormal_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			ListViewItemSort(listViewNormal, e);
		}
		void listViewFork_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			ListViewItemSort(listViewFork, e);
		}
		void listViewOptional_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			ListViewItemSort(listViewOptional, e);
		}
		void listViewNicos_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			ListViewItemSort(listViewNicos, e);
		}

		/// <summary>
		/// One sort state is shared by all four lists, and SetThread resets it to -1 whenever a
		/// list is rebuilt.
		/// </summary>
		int _sortColumn = -1;
		void ListViewItemSort(ListView listView, ColumnClickEventArgs e)
		{
			// ソートをクリア
			listView.ListViewItemSorter = null;
			// ソートを指定する列に合わせて設定する
			switch (e.Column)
			{
				case 0: // No
					// Clicking the column that was just sorted ascending gives descending; any
					// other column starts ascending.
					listView.ListViewItemSorter
						= new ListViewItemComparerAsInt(
						e.Column, _sortColumn == e.Column
						? SortOrder.Descending : SortOrder.Ascending);
					break;
				case 1: // 再生時
					listView.ListViewItemSorter
						= new ListViewItemComparerAsDateTime(
						e.Column, _sortColumn == e.Column
						? SortOrder.Descending : SortOrder.Ascending);
					break;
				case 2: // コマンド
					listView.ListViewItemSorter
						= new ListViewItemComparerAsString(
						e.Column, _sortColumn == e.Column
						? SortOrder.Descending : SortOrder.Ascending);
					break;
				case 3: // コメント
					listView.ListViewItemSorter
						= new ListViewItemComparerAsString(
						e.Column, _sortColumn == e.Column
						? SortOrder.Descending : SortOrder.Ascending);
					break;

				case 4: // 書込日時
					listView.ListViewItemSorter
						= new ListViewItemComparerAsDateTime(
						e.Column, _sortColumn == e.Column
						? SortOrder.Descending : SortOrder.Ascending);
					break;
				case 5: // ID
					listView.ListViewItemSorter
						= new ListViewItemComparerAsString(
						e.Column, _sortColumn == e.Column
						? SortOrder.Descending : SortOrder.Ascending);
					break;
			}
			// Trace: a click on column 2 with state -1 sorts ascending and sets 2; a second click
			// on 2 sorts descending and sets -1, so a third click is ascending again.
			_sortColumn = (_sortColumn == e.Column) ? -1 : e.Column;
		}
		#endregion

		#region コメントファイル ドラッグドロップ

		void listViewNormal_DragEnter(object sender, DragEventArgs e)
		{
			CommentFileDragEnter(e);
		}
		void listViewFork_DragEnter(object sender, DragEventArgs e)
		{
			CommentFileDragEnter(e);
		}
		void listViewOptional_DragEnter(object sender, DragEventArgs e)
		{
			CommentFileDragEnter(e);
		}
		void listViewNicos_DragEnter(object sender, DragEventArgs e)
		{
			CommentFileDragEnter(e);
		}

		void CommentFileDragEnter(DragEventArgs e)
		{
			// Only file drops are accepted; anything else shows the no-drop cursor.
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
				// With nothing loaded a drop can only load one file, so several files are refused
				// outright.
				if (_commentFile == null && files.Length > 1)
				{
					e.Effect = DragDropEffects.None;
				}
				else
				{
					foreach (string f in files)
					{
						// With ignoreCase true, .XML passes as well; a single non-matching name
						// rejects the whole drop.
						if (!f.EndsWith(".xml", true, null))
						{
							e.Effect = DragDropEffects.None;
							return;
						}
					}
					e.Effect = DragDropEffects.All;
				}
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		void listViewNormal_DragDrop(object sender, DragEventArgs e)
		{
			CommentFileDrop(listViewNormal, e);
		}
		void listViewFork_DragDrop(object sender, DragEventArgs e)
		{
			CommentFileDrop(listViewFork, e);
		}
		void listViewOptional_DragDrop(object sender, DragEventArgs e)
		{
			CommentFileDrop(listViewOptional, e);
		}
		void listViewNicos_DragDrop(object sender, DragEventArgs e)
		{
			CommentFileDrop(listViewNicos, e);
		}

		void CommentFileDrop(ListView listView, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
				// With nothing loaded, the first dropped file becomes the current file.
				if (_commentFile == null)
				{
					if (files[0].EndsWith(".xml", true, null))
					{
						LoadCommentFile(files[0]);
					}
				}
				else
				{
					// Yes merges every dropped file into the current thread, No replaces the
					// thread with the first file, and Cancel leaves it unchanged.
					DialogResult result = MessageBox.Show(this,
						"現在のコメントファイルに以下のファイルをマージしますか？\n"
							+ string.Join("\n", files),
						"コメントのマージ", MessageBoxButtons.YesNoCancel);
					switch (result)
					{
						case DialogResult.Yes:
							MergeCommentFile(files);
							break;
						case DialogResult.No:
							if (files[0].EndsWith(".xml", true, null))
							{
								LoadCommentFile(files[0]);
							}
							break;
					}
				}
				// ステータスバーの表示更新
				toolStripStatus.Text = string.Format(
					"一般 {0:N0}  投稿者 {1:N0}  コミュ＆チャンネル {2:N0}  ニコスクリプト {3:N0}",
					_thread.CommentCount, _thread.ForkCount,
					_thread.OptionalCount, _thread.NicoScriptCount);
				toolStripFileName.Text = _commentFile;
			}
		}

		#endregion

		/*
		 * メソッド
		 */
		#region コメントファイル読み込み、設定

		// ---------------------------------------------------------
		// コメントファイル読み込み

		void LoadCommentFile(string path)
		{
			// The wait cursor covers parsing and the filling of all four lists.
			this.Cursor = Cursors.WaitCursor;

			// ファイルから読み込み
			// The loaded thread replaces the old one outright, so unsaved edits are lost. Callers
			// that must protect them ask before calling. The path is recorded only once the file
			// has loaded, so a file that fails to load leaves the current one in place.
			_thread = new NicoThread(path);
			_commentFile = path;
			_isEdit = false;
			Text = WindowTitle;

			// ボタン使用可
			MergeButton.Enabled = true;
			SaveFileButton.Enabled = true;

			// 設定
			SetThread(listViewNormal, _thread.CommentThread.Comments);
			// Each group is shown in its own list, rebuilt from scratch.
			SetThread(listViewFork, _thread.ForkThread.Comments);
			SetThread(listViewOptional, _thread.OptionalThread.Comments);
			SetThread(listViewNicos, _thread.ScriptThread.Comments);

			this.Cursor = Cursors.Default;
		}

		// ---------------------------------------------------------
		// コメント追加読み込み
		void MergeCommentFile(string[] files)
		{
			this.Cursor = Cursors.WaitCursor;
			// Tracks whether any file passed the .xml check; if none did, the thread, the lists
			// and the edit flag stay as they were.
			bool merge = false;
			foreach (string f in files)
			{
				if (f.EndsWith(".xml", true, null))
				{
					// Each file is parsed into its own thread and merged into the current one in
					// the order given.
					_thread.Merge(new NicoThread(f));
					merge = true;
				}
			}
			if (merge)
			{
				_isEdit = true;
				Text = WindowTitle + "*";

				SetThread(listViewNormal, _thread.CommentThread.Comments);
				SetThread(listViewFork, _thread.ForkThread.Comments);
				SetThread(listViewOptional, _thread.OptionalThread.Comments);
				SetThread(listViewNicos, _thread.ScriptThread.Comments);
			}
			this.Cursor = Cursors.Default;
		}

		// ---------------------------------------------------------
		// コメント表示用コントロールにコメントを設定する

		void SetThread(ListView listView, NicoCommentEntries thread)
		{
			// 描画停止
			listView.BeginUpdate();
			// ListViewアイテム削除
			listView.Items.Clear();

			// ソートをクリア
			listView.ListViewItemSorter = null;
			// The sort state is reset because the new rows arrive in collection order.
			_sortColumn = -1;

			// ListViewに登録
			foreach (var pair in thread)
			{
				// Only the entry is used; the key of each pair plays no part in the row.
				NicoCommentEntry entry = pair.Value;
				// Columns follow the list headers: number, play time, command, text, post date,
				// user ID. Position is split as milliseconds: 125000 gives 125000/60000 = 2 and
				// 125000%60000/1000 = 5, shown as 02:05, and D2 only pads, so 125 minutes shows as
				// 125:00.
				string[] subitems = new string[]
				{
					entry.No.ToString(),
					string.Format("{0:D2}:{1:D2}",
						entry.Position / 60000 , entry.Position % 60000 / 1000),
					entry.Command,
					entry.Comment,
					entry.Date.ToString("MM/dd HH:mm"),
					entry.UserId
				};
				ListViewItem item = new ListViewItem(subitems);
				listView.Items.Add(item);
			}
			// 描画再開
			listView.EndUpdate();
		}

		#endregion

	}
}
