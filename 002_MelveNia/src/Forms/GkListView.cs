using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MelveNia.Forms {
	/// <summary>
	/// GkColumnHeader を配置できる ListView です。
	/// カラムの最小幅・最大幅・固定・クリック可否をユーザー操作に反映します。
	/// </summary>
	[global::System.Runtime.InteropServices.ComVisible(false)]
	public class GkListView : ListView {
		/// <summary>
		/// Set when the handle is first created; the columns are initialized from then on.
		/// </summary>
		bool _isInitialized;

		/// <summary>
		/// GkListView クラスの新しいインスタンスを初期化します。
		/// </summary>
		public GkListView() {
			// A handler rather than an override: Mono raises the event without calling
			// OnColumnWidthChanging.
			ColumnWidthChanging += LimitColumnWidth;
		}

		/// <summary>
		/// GkListView のハンドルが作成され、カラムが初期化されているかどうかを示す値を取得します。
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		public virtual bool IsInitialized {
			get { return _isInitialized; }
		}

		/// <summary>
		/// カラムヘッダ全体の表示領域をクライアント座標で取得します。
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		public virtual Rectangle ColumnHeaderBounds {
			get {
				if(View != View.Details || HeaderStyle == ColumnHeaderStyle.None) { return new Rectangle(); }
				// The header sits above the top row and scrolls with it, so the row gives its left
				// edge and height. With no rows the height is estimated from the font.
				ListViewItem top = Items.Count > 0 ? TopItem : null;
				if(top == null) { return new Rectangle(0, 0, ClientSize.Width, Font.Height + 5); }
				Rectangle row = top.Bounds;
				return new Rectangle(row.X, 0, ClientSize.Width - row.X, row.Top);
			}
		}

		/// <summary>
		/// GkColumnHeader を表示上の順番で取得します。
		/// </summary>
		/// <param name="visibleOnly">表示されているカラムだけを取得する場合は true。</param>
		/// <returns>表示上の順番に並んだ GkColumnHeader のリスト。</returns>
		public virtual List<GkColumnHeader> GetColumnsOfDisplayOrder(bool visibleOnly) {
			List<GkColumnHeader> columns = new List<GkColumnHeader>();
			foreach(GkColumnHeader column in GetColumnsOfRealOrder()) {
				if(!visibleOnly || column.Visible) { columns.Add(column); }
			}
			columns.Sort((x, y) => x.DisplayIndex.CompareTo(y.DisplayIndex));
			return columns;
		}

		/// <summary>
		/// GkColumnHeader をカラムコレクション上の順番で取得します。
		/// </summary>
		/// <returns>コレクション上の順番に並んだ GkColumnHeader。</returns>
		public virtual IEnumerable<GkColumnHeader> GetColumnsOfRealOrder() {
			// Plain ColumnHeaders are skipped.
			foreach(ColumnHeader column in Columns) {
				GkColumnHeader item = column as GkColumnHeader;
				if(item != null) { yield return item; }
			}
		}

		protected override void OnHandleCreated(EventArgs e) {
			base.OnHandleCreated(e);
			// The flag goes first: the columns apply their hidden state and sort arrow only once
			// their parent reports itself initialized.
			_isInitialized = true;
			foreach(GkColumnHeader column in GetColumnsOfRealOrder()) {
				column.InitializeComponent();
			}
		}

		protected override void OnColumnClick(ColumnClickEventArgs e) {
			GkColumnHeader column = Columns[e.Column] as GkColumnHeader;
			if(column != null && !column.Clickable) { return; }
			base.OnColumnClick(e);
		}

		void LimitColumnWidth(object sender, ColumnWidthChangingEventArgs e) {
			// Raised while the user drags a divider. A fixed (or hidden) column keeps its width;
			// others stop at MinWidth and, when it is above 0, MaxWidth.
			GkColumnHeader column = Columns[e.ColumnIndex] as GkColumnHeader;
			if(column != null) {
				int width = e.NewWidth;
				if(column.Fixed) { width = column.Width; }
				else {
					width = Math.Max(width, column.MinWidth);
					if(column.MaxWidth > 0) { width = Math.Min(width, column.MaxWidth); }
				}
				if(width != e.NewWidth) {
					e.Cancel = true;
					e.NewWidth = width;
					if(column.Width != width) { column.Width = width; }
				}
			}
		}
	}
}
