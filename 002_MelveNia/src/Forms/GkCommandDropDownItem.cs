using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MelveNia.InteropServices;

namespace MelveNia.Forms {
	#region GkCommandDropDownItem

	/// <summary>ドロップダウン付きのボタンを表すコマンドアイテムです。
	/// ボタン部分のクリックで Click を発生させ、矢印部分で Items をメニューとして表示します。</summary>
	[ComVisible( false )]
	[ToolboxItem( false )]
	[DesignTimeVisible( false )]
	public class GkCommandDropDownItem : GkCommandItem {
		#region private Fields

		/// <summary>ドロップダウンに表示するアイテムを格納します。</summary>
		private GkCommandBar.GkCommandItemCollection _items;

		/// <summary>メニュー上でこのアイテムを表す ToolStripMenuItem を格納します。</summary>
		private ToolStripMenuItem _toolStripItem;

		/// <summary>表示中のドロップダウンを格納します。</summary>
		private ContextMenuStrip _dropDown;

		#endregion

		#region Constructor

		/// <summary>新しいインスタンスを初期化します。</summary>
		public GkCommandDropDownItem()
			: base() {
			// Each constructor makes a collection owned by this item, so child items have it as
			// their parent.
			_items = new GkCommandBar.GkCommandItemCollection( this );
		}

		/// <summary>指定した親、テキスト、イメージインデックスで新しいインスタンスを初期化します。</summary>
		public GkCommandDropDownItem( GkCommandBar.GkCommandItemCollection parent, string text, int imageIndex )
			: base( parent, text, imageIndex ) {
			_items = new GkCommandBar.GkCommandItemCollection( this );
		}

		/// <summary>指定した親、テキスト、イメージキーで新しいインスタンスを初期化します。</summary>
		public GkCommandDropDownItem( GkCommandBar.GkCommandItemCollection parent, string text, string imageKey )
			: base( parent, text, imageKey ) {
			_items = new GkCommandBar.GkCommandItemCollection( this );
		}

		#endregion

		#region Properties

		/// <summary>ドロップダウンに表示するアイテムのコレクションを取得します。</summary>
		[Category( "動作" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public virtual GkCommandBar.GkCommandItemCollection Items {
			get { return _items; }
		}

		/// <summary>ドロップダウンが表示されているかどうかを取得します。</summary>
		[Browsable( false )]
		public virtual bool DroppedDown {
			// False before the first drop-down opens, and after a menu has closed.
			get { return _dropDown != null && _dropDown.Visible; }
		}

		/// <summary>バーのハンドルが作成されていれば初期化済みです。</summary>
		protected override bool IsInitialized {
			get { return Container != null && Container.IsHandleCreated; }
		}

		#endregion

		#region DropDown

		/// <summary>Items をメニューとして指定位置に表示します。</summary>
		internal virtual void ShowDropDown( GkShowDropDownEventArgs e ) {
			// With no items, no menu is built and nothing is shown.
			if( Items.Count == 0 )
				return;
			// A new strip is built on each open. DropDownClosed frees it together with the entries
			// built for it.
			_dropDown = new ContextMenuStrip();
			foreach( GkCommandItem item in Items ) {
				// Each child builds its own entry, so DestroyToolStripItem must follow for every
				// child once the menu closes.
				_dropDown.Items.Add( item.CreateToolStripItem() );
			}
			_dropDown.Closed += DropDownClosed;
			_dropDown.Show( e.Location );
			// Index 0 exists because Items was checked as non-empty and each item adds one entry.
			if( e.Selection )
				_dropDown.Items[0].Select();
			// Repaints the button, so DrawItem can pick the dropped-down state.
			if( Container != null )
				Container.Invalidate();
		}

		private void DropDownClosed( object sender, ToolStripDropDownClosedEventArgs e ) {
			ContextMenuStrip dropDown = (ContextMenuStrip) sender;
			// A clicked item runs its Click before the menu closes; the menu and its items are
			// freed after the close has finished.
			dropDown.BeginInvoke( (MethodInvoker) delegate {
				foreach( GkCommandItem item in Items ) {
					item.DestroyToolStripItem();
				}
				dropDown.Dispose();
				// A newer drop-down may already be stored by the time this runs. Only the menu
				// being freed is cleared from the field.
				if( _dropDown == dropDown )
					_dropDown = null;
			} );
			// Repaints at once, because DroppedDown reads false once the menu is hidden.
			if( Container != null )
				Container.Invalidate();
		}

		#endregion

		#region GkCommandItem

		internal override ToolStripItem CreateToolStripItem() {
			_toolStripItem = new ToolStripMenuItem( Text, Image );
			_toolStripItem.Enabled = Enabled;
			_toolStripItem.Visible = Visible;
			_toolStripItem.ToolTipText = ToolTipText;
			_toolStripItem.ShortcutKeyDisplayString = GetHotkeyText();
			foreach( GkCommandItem item in Items ) {
				// A child drop-down item builds its own entries here, so nesting becomes nested
				// submenus.
				_toolStripItem.DropDownItems.Add( item.CreateToolStripItem() );
			}
			// An item with a submenu only opens it.
			if( Items.Count == 0 )
				_toolStripItem.Click += delegate { PerformClick(); };
			// The help text follows the mouse over the menu entry as it does over the button.
			_toolStripItem.MouseEnter += delegate { PerformShowHelpText(); };
			_toolStripItem.MouseLeave += delegate { PerformHideHelpText(); };
			return _toolStripItem;
		}

		internal override void DestroyToolStripItem() {
			if( _toolStripItem != null ) {
				// Children release their entries first, so a hosted control is taken off its strip
				// before this entry is disposed with its submenu.
				foreach( GkCommandItem item in Items ) {
					item.DestroyToolStripItem();
				}
				_toolStripItem.Dispose();
				_toolStripItem = null;
			}
		}

		/// <summary>ツールバーにドロップダウン付きボタンを挿入します。</summary>
		protected internal override void CreateCommandBarItem() {
			if( !IsCommandBarChild )
				return;
			// Inserted with width 0. The update that follows sets the text, image, state and
			// width.
			Container.InsertButton( this, GkCommandBar.BTNS_DROPDOWN, 0 );
			UpdateCommandBarItem();
		}

		/// <summary>ボタンのテキスト、イメージ、状態、幅を更新します。</summary>
		protected internal override void UpdateCommandBarItem() {
			if( _toolStripItem != null ) {
				_toolStripItem.Text = Text;
				_toolStripItem.Image = Image;
				_toolStripItem.Enabled = Enabled;
				_toolStripItem.Visible = Visible;
			}
			if( !IsCommandBarChild )
				return;
			Container.UpdateButton( this, GetCommandBarItemInfo( TBIF.TEXT | TBIF.IMAGE | TBIF.STATE ) );
			UpdateItemWidth();
		}

		/// <summary>GkDropDownRenderer で測ったボタンの大きさを返します。</summary>
		protected internal override Size GetCustomDrawRect() {
			Image image = Image;
			// Needs Container. A Graphics is created for each measurement and disposed afterwards.
			using( Graphics g = Container.CreateGraphics() ) {
				return GkDropDownRenderer.MeasureItem( g, Padding, false, TextVisible ? Text : null, Container.Font, image, image != null ? image.Size : Size.Empty );
			}
		}

		/// <summary>GkDropDownRenderer でボタンを描画し、既定の描画を省きます。</summary>
		protected internal override void DrawItem( GkCommandItemCustomDrawEventArgs e ) {
			// Only the item prepaint stage draws. Other stages leave Result unchanged.
			if( e.DrawStage != CDDS.ITEMPREPAINT )
				return;
			// Precedence is disabled, then dropped down, then pressed, then hot.
			GkDropDownItemState state = GkDropDownItemState.Normal;
			if( !Enabled )
				state = GkDropDownItemState.Disabled;
			else if( DroppedDown )
				state = GkDropDownItemState.DroppedDown;
			else if( ( e.State & CDIS.SELECTED ) == CDIS.SELECTED )
				state = GkDropDownItemState.Pressed;
			else if( ( e.State & CDIS.HOT ) == CDIS.HOT )
				state = GkDropDownItemState.Hot;
			Image image = Image;
			GkDropDownRenderer.DrawButton( e.Graphics, e.Bounds, Padding, Container.BackColor, false,
				TextVisible ? Text : null, Container.Font, Container.ForeColor,
				image, image != null ? image.Size : Size.Empty, ( e.State & CDIS.FOCUS ) == CDIS.FOCUS, state );
			// Stops the toolbar from painting its own button over this drawing.
			e.Result = GkCommandItemCustomDrawResult.SkipDefault;
		}

		#endregion
	}

	#endregion
}
