using MelveNia.Collections;
using MelveNia.NicoVideo;
namespace ComentEditorSample
{
    partial class Form1
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.listViewNormal = new System.Windows.Forms.ListView();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.NewFileButton = new System.Windows.Forms.ToolStripButton();
			this.FileOpenButton = new System.Windows.Forms.ToolStripButton();
			this.MergeButton = new System.Windows.Forms.ToolStripButton();
			this.SaveFileButton = new System.Windows.Forms.ToolStripButton();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.listViewFork = new System.Windows.Forms.ListView();
			this.listViewOptional = new System.Windows.Forms.ListView();
			this.listViewNicos = new System.Windows.Forms.ListView();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripFileName = new System.Windows.Forms.ToolStripStatusLabel();
			System.Windows.Forms.ColumnHeader columnHeader1 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader2 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader3 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader4 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader5 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader6 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader7 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader8 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader9 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader10 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader11 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader12 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader13 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader14 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader15 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader16 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.TabPage tabPageComment = new System.Windows.Forms.TabPage();
			System.Windows.Forms.ColumnHeader columnHeader18 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader21 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.TabPage tabPageFork = new System.Windows.Forms.TabPage();
			System.Windows.Forms.ColumnHeader columnHeader17 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader19 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.TabPage tabPageOptional = new System.Windows.Forms.TabPage();
			System.Windows.Forms.ColumnHeader columnHeader20 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader22 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.TabPage tabPageNicos = new System.Windows.Forms.TabPage();
			System.Windows.Forms.ColumnHeader columnHeader23 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader24 = new System.Windows.Forms.ColumnHeader();
			tabPageComment.SuspendLayout();
			tabPageFork.SuspendLayout();
			tabPageOptional.SuspendLayout();
			tabPageNicos.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// columnHeader1
			// 
			columnHeader1.Text = "No";
			columnHeader1.Width = 70;
			// 
			// columnHeader2
			// 
			columnHeader2.Text = "コマンド";
			columnHeader2.Width = 80;
			// 
			// columnHeader3
			// 
			columnHeader3.Text = "コメント";
			columnHeader3.Width = 400;
			// 
			// columnHeader4
			// 
			columnHeader4.Text = "ユーザーID";
			columnHeader4.Width = 120;
			// 
			// columnHeader5
			// 
			columnHeader5.Text = "No";
			columnHeader5.Width = 70;
			// 
			// columnHeader6
			// 
			columnHeader6.Text = "コマンド";
			columnHeader6.Width = 80;
			// 
			// columnHeader7
			// 
			columnHeader7.Text = "コメント";
			columnHeader7.Width = 400;
			// 
			// columnHeader8
			// 
			columnHeader8.Text = "ユーザーID";
			columnHeader8.Width = 120;
			// 
			// columnHeader9
			// 
			columnHeader9.Text = "No";
			columnHeader9.Width = 70;
			// 
			// columnHeader10
			// 
			columnHeader10.Text = "コマンド";
			columnHeader10.Width = 80;
			// 
			// columnHeader11
			// 
			columnHeader11.Text = "コメント";
			columnHeader11.Width = 400;
			// 
			// columnHeader12
			// 
			columnHeader12.Text = "ユーザーID";
			columnHeader12.Width = 120;
			// 
			// columnHeader13
			// 
			columnHeader13.Text = "No";
			columnHeader13.Width = 70;
			// 
			// columnHeader14
			// 
			columnHeader14.Text = "コマンド";
			columnHeader14.Width = 80;
			// 
			// columnHeader15
			// 
			columnHeader15.Text = "コメント";
			columnHeader15.Width = 400;
			// 
			// columnHeader16
			// 
			columnHeader16.Text = "ユーザーID";
			columnHeader16.Width = 120;
			// 
			// tabPageComment
			// 
			tabPageComment.Controls.Add(this.listViewNormal);
			tabPageComment.Location = new System.Drawing.Point(4, 25);
			tabPageComment.Name = "tabPageComment";
			tabPageComment.Size = new System.Drawing.Size(848, 551);
			tabPageComment.TabIndex = 0;
			tabPageComment.Text = "一般コメント";
			tabPageComment.UseVisualStyleBackColor = true;
			// 
			// listViewNormal
			// 
			this.listViewNormal.AllowDrop = true;
			this.listViewNormal.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader1,
            columnHeader18,
            columnHeader2,
            columnHeader3,
            columnHeader21,
            columnHeader4});
			this.listViewNormal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewNormal.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.listViewNormal.FullRowSelect = true;
			this.listViewNormal.GridLines = true;
			this.listViewNormal.Location = new System.Drawing.Point(0, 0);
			this.listViewNormal.Name = "listViewNormal";
			this.listViewNormal.Size = new System.Drawing.Size(848, 551);
			this.listViewNormal.TabIndex = 0;
			this.listViewNormal.UseCompatibleStateImageBehavior = false;
			this.listViewNormal.View = System.Windows.Forms.View.Details;
			this.listViewNormal.DragDrop += new System.Windows.Forms.DragEventHandler(this.listViewNormal_DragDrop);
			this.listViewNormal.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewNormal_ColumnClick);
			this.listViewNormal.DragEnter += new System.Windows.Forms.DragEventHandler(this.listViewNormal_DragEnter);
			this.listViewNormal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewNormal_KeyDown);
			// 
			// columnHeader18
			// 
			columnHeader18.Text = "再生時";
			columnHeader18.Width = 58;
			// 
			// columnHeader21
			// 
			columnHeader21.Text = "書込日時";
			columnHeader21.Width = 94;
			// 
			// tabPageFork
			// 
			tabPageFork.Controls.Add(this.listViewFork);
			tabPageFork.Location = new System.Drawing.Point(4, 25);
			tabPageFork.Name = "tabPageFork";
			tabPageFork.Size = new System.Drawing.Size(848, 551);
			tabPageFork.TabIndex = 1;
			tabPageFork.Text = "投稿者コメント";
			tabPageFork.UseVisualStyleBackColor = true;
			// 
			// listViewFork
			// 
			this.listViewFork.AllowDrop = true;
			this.listViewFork.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader5,
            columnHeader17,
            columnHeader6,
            columnHeader7,
            columnHeader19,
            columnHeader8});
			this.listViewFork.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewFork.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.listViewFork.FullRowSelect = true;
			this.listViewFork.GridLines = true;
			this.listViewFork.Location = new System.Drawing.Point(0, 0);
			this.listViewFork.Name = "listViewFork";
			this.listViewFork.Size = new System.Drawing.Size(848, 551);
			this.listViewFork.TabIndex = 0;
			this.listViewFork.UseCompatibleStateImageBehavior = false;
			this.listViewFork.View = System.Windows.Forms.View.Details;
			this.listViewFork.DragDrop += new System.Windows.Forms.DragEventHandler(this.listViewFork_DragDrop);
			this.listViewFork.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewFork_ColumnClick);
			this.listViewFork.DragEnter += new System.Windows.Forms.DragEventHandler(this.listViewFork_DragEnter);
			this.listViewFork.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewFork_KeyDown);
			// 
			// columnHeader17
			// 
			columnHeader17.Text = "再生時";
			columnHeader17.Width = 58;
			// 
			// columnHeader19
			// 
			columnHeader19.Text = "書込日時";
			columnHeader19.Width = 94;
			// 
			// tabPageOptional
			// 
			tabPageOptional.Controls.Add(this.listViewOptional);
			tabPageOptional.Location = new System.Drawing.Point(4, 25);
			tabPageOptional.Name = "tabPageOptional";
			tabPageOptional.Size = new System.Drawing.Size(848, 551);
			tabPageOptional.TabIndex = 2;
			tabPageOptional.Text = "コミュ&チャンネル";
			tabPageOptional.UseVisualStyleBackColor = true;
			// 
			// listViewOptional
			// 
			this.listViewOptional.AllowDrop = true;
			this.listViewOptional.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader9,
            columnHeader20,
            columnHeader10,
            columnHeader11,
            columnHeader22,
            columnHeader12});
			this.listViewOptional.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewOptional.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.listViewOptional.FullRowSelect = true;
			this.listViewOptional.GridLines = true;
			this.listViewOptional.Location = new System.Drawing.Point(0, 0);
			this.listViewOptional.Name = "listViewOptional";
			this.listViewOptional.Size = new System.Drawing.Size(848, 551);
			this.listViewOptional.TabIndex = 0;
			this.listViewOptional.UseCompatibleStateImageBehavior = false;
			this.listViewOptional.View = System.Windows.Forms.View.Details;
			this.listViewOptional.DragDrop += new System.Windows.Forms.DragEventHandler(this.listViewOptional_DragDrop);
			this.listViewOptional.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewOptional_ColumnClick);
			this.listViewOptional.DragEnter += new System.Windows.Forms.DragEventHandler(this.listViewOptional_DragEnter);
			this.listViewOptional.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewOptional_KeyDown);
			// 
			// columnHeader20
			// 
			columnHeader20.Text = "再生時";
			columnHeader20.Width = 58;
			// 
			// columnHeader22
			// 
			columnHeader22.Text = "書込日時";
			columnHeader22.Width = 94;
			// 
			// tabPageNicos
			// 
			tabPageNicos.Controls.Add(this.listViewNicos);
			tabPageNicos.Location = new System.Drawing.Point(4, 25);
			tabPageNicos.Name = "tabPageNicos";
			tabPageNicos.Size = new System.Drawing.Size(848, 551);
			tabPageNicos.TabIndex = 3;
			tabPageNicos.Text = "ニコスクリプト";
			tabPageNicos.UseVisualStyleBackColor = true;
			// 
			// listViewNicos
			// 
			this.listViewNicos.AllowDrop = true;
			this.listViewNicos.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader13,
            columnHeader23,
            columnHeader14,
            columnHeader15,
            columnHeader24,
            columnHeader16});
			this.listViewNicos.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewNicos.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.listViewNicos.FullRowSelect = true;
			this.listViewNicos.GridLines = true;
			this.listViewNicos.Location = new System.Drawing.Point(0, 0);
			this.listViewNicos.Name = "listViewNicos";
			this.listViewNicos.Size = new System.Drawing.Size(848, 551);
			this.listViewNicos.TabIndex = 0;
			this.listViewNicos.UseCompatibleStateImageBehavior = false;
			this.listViewNicos.View = System.Windows.Forms.View.Details;
			this.listViewNicos.DragDrop += new System.Windows.Forms.DragEventHandler(this.listViewNicos_DragDrop);
			this.listViewNicos.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewNicos_ColumnClick);
			this.listViewNicos.DragEnter += new System.Windows.Forms.DragEventHandler(this.listViewNicos_DragEnter);
			this.listViewNicos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewNicos_KeyDown);
			// 
			// columnHeader23
			// 
			columnHeader23.Text = "再生時";
			columnHeader23.Width = 58;
			// 
			// columnHeader24
			// 
			columnHeader24.Text = "書込日時";
			columnHeader24.Width = 94;
			// 
			// toolStrip1
			// 
			this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewFileButton,
            this.FileOpenButton,
            this.MergeButton,
            this.SaveFileButton});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Padding = new System.Windows.Forms.Padding(6, 0, 1, 0);
			this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.toolStrip1.Size = new System.Drawing.Size(856, 25);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// NewFileButton
			// 
			this.NewFileButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.NewFileButton.Image = global::ComentEditorSample.Properties.Resources.NewDocument;
			this.NewFileButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.NewFileButton.Name = "NewFileButton";
			this.NewFileButton.Size = new System.Drawing.Size(23, 22);
			this.NewFileButton.Text = "クリア";
			this.NewFileButton.Click += new System.EventHandler(this.NewFileButton_Click);
			// 
			// FileOpenButton
			// 
			this.FileOpenButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.FileOpenButton.Image = global::ComentEditorSample.Properties.Resources.OpenFolder;
			this.FileOpenButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.FileOpenButton.Name = "FileOpenButton";
			this.FileOpenButton.Size = new System.Drawing.Size(23, 22);
			this.FileOpenButton.Text = "開く(&O)";
			this.FileOpenButton.Click += new System.EventHandler(this.FileOpenButton_Click);
			// 
			// MergeButton
			// 
			this.MergeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.MergeButton.Enabled = false;
			this.MergeButton.Image = global::ComentEditorSample.Properties.Resources.Merge;
			this.MergeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.MergeButton.Name = "MergeButton";
			this.MergeButton.Size = new System.Drawing.Size(23, 22);
			this.MergeButton.Text = "マージ";
			this.MergeButton.Click += new System.EventHandler(this.MergeButton_Click);
			// 
			// SaveFileButton
			// 
			this.SaveFileButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.SaveFileButton.Enabled = false;
			this.SaveFileButton.Image = global::ComentEditorSample.Properties.Resources.Save;
			this.SaveFileButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.SaveFileButton.Name = "SaveFileButton";
			this.SaveFileButton.Size = new System.Drawing.Size(23, 22);
			this.SaveFileButton.Text = "保存";
			this.SaveFileButton.Click += new System.EventHandler(this.SaveFileButton_Click);
			// 
			// tabControl
			// 
			this.tabControl.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.tabControl.Controls.Add(tabPageComment);
			this.tabControl.Controls.Add(tabPageFork);
			this.tabControl.Controls.Add(tabPageOptional);
			this.tabControl.Controls.Add(tabPageNicos);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.tabControl.Location = new System.Drawing.Point(0, 25);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(856, 580);
			this.tabControl.TabIndex = 1;
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatus,
            this.toolStripFileName});
			this.statusStrip1.Location = new System.Drawing.Point(0, 605);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(856, 22);
			this.statusStrip1.TabIndex = 4;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatus
			// 
			this.toolStripStatus.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.toolStripStatus.Name = "toolStripStatus";
			this.toolStripStatus.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
			this.toolStripStatus.Size = new System.Drawing.Size(10, 17);
			// 
			// toolStripFileName
			// 
			this.toolStripFileName.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
			this.toolStripFileName.BorderStyle = System.Windows.Forms.Border3DStyle.Adjust;
			this.toolStripFileName.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.toolStripFileName.Name = "toolStripFileName";
			this.toolStripFileName.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.toolStripFileName.Size = new System.Drawing.Size(831, 17);
			this.toolStripFileName.Spring = true;
			this.toolStripFileName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(856, 627);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.DoubleBuffered = true;
			this.Name = "Form1";
			this.Text = "API コメント編集機能の紹介";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
			tabPageComment.ResumeLayout(false);
			tabPageFork.ResumeLayout(false);
			tabPageOptional.ResumeLayout(false);
			tabPageNicos.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.tabControl.ResumeLayout(false);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.ListView listViewNormal;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton FileOpenButton;
		private System.Windows.Forms.ToolStripButton SaveFileButton;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.ListView listViewFork;
		private System.Windows.Forms.ListView listViewOptional;
		private System.Windows.Forms.ListView listViewNicos;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatus;
		private System.Windows.Forms.ToolStripButton NewFileButton;
		private System.Windows.Forms.ToolStripButton MergeButton;
		private System.Windows.Forms.ToolStripStatusLabel toolStripFileName;
	}
}
