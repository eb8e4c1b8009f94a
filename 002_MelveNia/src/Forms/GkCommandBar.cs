using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MelveNia.InteropServices;

namespace MelveNia.Forms {
	#region GkCommandBar

	/// <summary>GkCommandItem をネイティブのツールバー (ToolbarWindow32) のボタンとして表示するコマンドバーです。</summary>
	/// <remarks>ボタンのコマンド ID は Items 上のインデックスと同じ値に保たれます。</remarks>
	[ComVisible( false )]
	public class GkCommandBar : Control {
		#region const

		// Toolbar styles and notifications (commctrl.h).
		private const int TBSTYLE_FLAT = 0x0800, TBSTYLE_LIST = 0x1000;
		private const int CCS_NORESIZE = 0x0004, CCS_NOPARENTALIGN = 0x0008, CCS_NODIVIDER = 0x0040;
		private const int TBSTYLE_EX_DRAWDDARROWS = 0x0001;
		private const int WM_REFLECT_NOTIFY = 0x204E, WM_REFLECT_COMMAND = 0x2111;
		private const int TBN_DROPDOWN = -710, TBN_HOTITEMCHANGE = -713, HICF_LEAVING = 0x0020;

		/// <summary>ボタンにイメージが無いことを示す iImage の値です。</summary>
		private const int I_IMAGENONE = -2;

		/// <summary>ボタンスタイル: 区切り、ドロップダウン付きボタン。</summary>
		internal const byte BTNS_SEP = 0x01, BTNS_DROPDOWN = 0x08;

		#endregion

		#region private Fields

		/// <summary>アイテムのコレクションを格納します。</summary>
		private GkCommandItemCollection _items;

		/// <summary>ボタンのイメージリストを格納します。</summary>
		private ImageList _imageList;

		/// <summary>Items の変更中は true です。その間のプロパティ変更では配置し直しません。</summary>
		private bool _changingItems;

		#endregion

		#region Constructor

		/// <summary>新しいインスタンスを初期化します。</summary>
		public GkCommandBar() {
			_items = new GkCommandItemCollection( this );
			// The native toolbar paints itself.
			SetStyle( ControlStyles.UserPaint, false );
		}

		#endregion

		#region Events

		/// <summary>アイテムがクリックされると発生します。</summary>
		[Category( "アクション" )]
		public event GkCommandBarItemEventHadler ItemClick;

		/// <summary>アイテムのヘルプテキストを表示する必要があるときに発生します。</summary>
		[Category( "アクション" )]
		public event GkCommandBarItemEventHadler ShowHelpText;

		/// <summary>アイテムのヘルプテキストをクリアする必要があるときに発生します。</summary>
		[Category( "アクション" )]
		public event GkCommandBarItemEventHadler HideHelpText;

		/// <summary>ボタンを描画するときに発生します。</summary>
		[Category( "表示" )]
		public event GkCommandItemCustomDrawEventHadler ItemCustomDraw;

		#endregion

		#region Properties

		/// <summary>アイテムのコレクションを取得します。</summary>
		[Category( "動作" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public virtual GkCommandItemCollection Items {
			get { return _items; }
		}

		/// <summary>ボタンのイメージリストを取得/設定します。</summary>
		[Category( "表示" )]
		[DefaultValue( null )]
		public virtual ImageList ImageList {
			get { return _imageList; }
			set {
				_imageList = value;
				if( IsHandleCreated ) {
					// Without a handle only the field is kept, and OnHandleCreated sends it later.
					NativeMethods.SendMessage( Handle, TbMsgs.TB_SETIMAGELIST, 0, value != null ? value.Handle : IntPtr.Zero );
				}
				foreach( GkCommandItem item in Items ) {
					item.UpdateImageList();
					item.UpdateCommandBarItem();
				}
			}
		}

		protected override CreateParams CreateParams {
			get {
				INITCOMMONCONTROLSEX icc = new INITCOMMONCONTROLSEX();
				icc.dwSize = Marshal.SizeOf( typeof( INITCOMMONCONTROLSEX ) );
				icc.dwICC = InitCommonControls.BAR;
				// Registers the toolbar window class before a window of that class is created.
				// This runs each time CreateParams is read.
				NativeMethods.InitCommonControlsEx( ref icc );
				CreateParams cp = base.CreateParams;
				cp.ClassName = CommonControlClassName.ToolBar;
				// The bar keeps the size WinForms gives it (Dock, Height).
				cp.Style |= TBSTYLE_FLAT | TBSTYLE_LIST | CCS_NORESIZE | CCS_NOPARENTALIGN | CCS_NODIVIDER;
				return cp;
			}
		}

		protected override Size DefaultSize {
			// CCS_NORESIZE keeps whatever size WinForms sets, starting from this one.
			get { return new Size( 200, 26 ); }
		}

		#endregion

		#region Native toolbar

		protected override void OnHandleCreated( EventArgs e ) {
			base.OnHandleCreated( e );
			// The toolbar needs the TBBUTTON size before any button is inserted.
			NativeMethods.SendMessage( Handle, TbMsgs.TB_BUTTONSTRUCTSIZE, Marshal.SizeOf( typeof( TBBUTTON ) ), 0 );
			// Dropdown buttons then draw their split arrow and send TBN_DROPDOWN.
			NativeMethods.SendMessage( Handle, TbMsgs.TB_SETEXTENDEDSTYLE, 0, TBSTYLE_EX_DRAWDDARROWS );
			if( _imageList != null ) {
				NativeMethods.SendMessage( Handle, TbMsgs.TB_SETIMAGELIST, 0, _imageList.Handle );
			}
			// Each item puts its own button on the toolbar.
			foreach( GkCommandItem item in Items ) {
				// A new handle has no buttons, so they are rebuilt in Items order each time.
				item.CreateCommandBarItem();
			}
		}

		/// <summary>アイテムのボタンを Items 上の位置に挿入します。</summary>
		/// <param name="item">ボタンを挿入するアイテム</param>
		/// <param name="style">ボタンスタイル (BTNS_*)</param>
		/// <param name="width">区切り (BTNS_SEP) の幅</param>
		internal void InsertButton( GkCommandItem item, byte style, int width ) {
			TBBUTTON button = new TBBUTTON();
			// A separator's iBitmap holds its width.
			button.iBitmap = style == BTNS_SEP ? width : I_IMAGENONE;
			// Inserting shifts the buttons after it while they keep their old ids, hence
			// RenumberButtons afterwards.
			button.idCommand = item.Index;
			button.fsState = GetButtonState( item, ToolButtonState.NONE );
			button.fsStyle = style;
			// No string; the text is set through TB_SETBUTTONINFO.
			button.iString = (IntPtr) ( -1 );
			NativeMethods.SendMessage( Handle, TbMsgs.TB_INSERTBUTTON, item.Index, ref button );
			RenumberButtons();
		}

		/// <summary>アイテムの状態・イメージを TBBUTTONINFO に加えてボタンを更新します。</summary>
		/// <param name="item">更新するアイテム</param>
		/// <param name="bi">アイテムが用意した TBBUTTONINFO</param>
		internal void UpdateButton( GkCommandItem item, TBBUTTONINFO bi ) {
			// STATE is always sent so Enabled and Visible stay in step with the item.
			bi.dwMask |= TBIF.STATE;
			bi.fsState = GetButtonState( item, bi.fsState );
			if( ( bi.dwMask & TBIF.IMAGE ) == TBIF.IMAGE ) {
				bi.iImage = item.ImageIndex >= 0 ? item.ImageIndex : I_IMAGENONE;
			}
			if( ( bi.dwMask & TBIF.TEXT ) == TBIF.TEXT && !item.TextVisible ) {
				// This method owns pszText and frees it on both paths, so callers must not use it
				// afterwards.
				bi.pszText.Dispose();
				bi.pszText = SafeAllocHGlobalHandle.InvalidHandle;
				bi.cchText = 0;
			}
			NativeMethods.SendMessage( Handle, TbMsgs.TB_SETBUTTONINFO, item.Index, ref bi );
			// The toolbar keeps its own copy of the text.
			bi.pszText.Dispose();
		}

		/// <summary>指定した位置のボタンを削除します。</summary>
		internal void DeleteButton( int index, GkCommandItem item ) {
			// Called while the item is still in the collection. Its hosted control goes with the
			// button.
			NativeMethods.SendMessage( Handle, TbMsgs.TB_DELETEBUTTON, index, 0 );
			GkCommandContainerItem container = item as GkCommandContainerItem;
			if( container != null && container.InnerControl != null ) {
				Controls.Remove( container.InnerControl );
			}
			RenumberButtons();
		}

		/// <summary>ボタンのコマンド ID をボタンの位置にそろえます。</summary>
		private void RenumberButtons() {
			// Command id equal to position is what GetItem relies on for clicks, hot items,
			// drop-downs and drawing.
			int count = NativeMethods.SendMessage( Handle, TbMsgs.TB_BUTTONCOUNT, 0, 0 );
			for( int i = 0; i < count; i++ ) {
				NativeMethods.SendMessage( Handle, TbMsgs.TB_SETCMDID, i, i );
			}
		}

		/// <summary>内蔵コントロールをボタンの位置に合わせます。</summary>
		internal void LayoutContainers() {
			foreach( GkCommandItem item in Items ) {
				if( item is GkCommandContainerItem ) {
					item.UpdateCommandBarItem();
				}
			}
		}

		/// <summary>Enabled/Visible をボタンの状態フラグに反映します。</summary>
		private static ToolButtonState GetButtonState( GkCommandItem item, ToolButtonState state ) {
			// Only these two bits are replaced, and any other state bits passed in are kept.
			state &= ~( ToolButtonState.ENABLED | ToolButtonState.HIDDEN );
			if( item.Enabled )
				state |= ToolButtonState.ENABLED;
			if( !item.Visible )
				state |= ToolButtonState.HIDDEN;
			return state;
		}

		/// <summary>コマンド ID (= インデックス) からアイテムを取得します。</summary>
		private GkCommandItem GetItem( int id ) {
			// Negative or too large ids give null.
			return ( id >= 0 && id < Items.Count ) ? Items[id] : null;
		}

		protected override void OnResize( EventArgs e ) {
			base.OnResize( e );
			// Hosted controls are placed again to match the buttons after a resize.
			if( IsHandleCreated )
				LayoutContainers();
		}

		/// <summary>
		/// Clicks and notifications from the toolbar arrive here reflected by WinForms.
		/// </summary>
		protected override void WndProc( ref Message m ) {
			switch( m.Msg ) {
			case WM_REFLECT_COMMAND: {
					// A button click; the low word of wParam is the command id.
					GkCommandItem item = GetItem( (int) ( (long) m.WParam & 0xFFFF ) );
					if( item != null )
						item.PerformClick();
					return;
				}
			case WM_REFLECT_NOTIFY:
				if( WmNotify( ref m ) )
					return;
				break;
			}
			base.WndProc( ref m );
		}

		/// <summary>ツールバーの通知を処理します。処理した場合は true を返します。</summary>
		private bool WmNotify( ref Message m ) {
			// Only the header is read first, and the full structure is read once the code is
			// known.
			NMHDR hdr = (NMHDR) Marshal.PtrToStructure( m.LParam, typeof( NMHDR ) );
			switch( hdr.code ) {
			case NotifyMessage.CUSTOMDRAW:
				m.Result = (IntPtr) (long) CustomDraw( (NMCUSTOMDRAW) Marshal.PtrToStructure( m.LParam, typeof( NMCUSTOMDRAW ) ) );
				return true;
			case TBN_HOTITEMCHANGE: {
					// NMTBHOTITEM: idOld, idNew and dwFlags follow the header.
					int offset = Marshal.SizeOf( typeof( NMHDR ) );
					GkCommandItem oldItem = GetItem( Marshal.ReadInt32( m.LParam, offset ) );
					GkCommandItem newItem = GetItem( Marshal.ReadInt32( m.LParam, offset + 4 ) );
					int flags = Marshal.ReadInt32( m.LParam, offset + 8 );
					if( oldItem != null )
						oldItem.PerformHideHelpText();
					// With HICF_LEAVING set the pointer is leaving the bar, so no new help text is
					// shown.
					if( newItem != null && ( flags & HICF_LEAVING ) == 0 )
						newItem.PerformShowHelpText();
					m.Result = IntPtr.Zero;
					return true;
				}
			case TBN_DROPDOWN: {
					NMTOOLBAR nm = (NMTOOLBAR) Marshal.PtrToStructure( m.LParam, typeof( NMTOOLBAR ) );
					GkCommandDropDownItem item = GetItem( nm.iItem ) as GkCommandDropDownItem;
					if( item != null ) {
						Rectangle bounds = item.Bounds;
						// The drop-down opens at the button's lower-left corner, in screen
						// coordinates.
						item.ShowDropDown( new GkShowDropDownEventArgs( item, PointToScreen( new Point( bounds.Left, bounds.Bottom ) ), false ) );
					}
					// TBDDRET_DEFAULT
					m.Result = IntPtr.Zero;
					return true;
				}
			}
			return false;
		}

		/// <summary>NM_CUSTOMDRAW を処理し、CDRF_* の戻り値を返します。</summary>
		private CDRF CustomDraw( NMCUSTOMDRAW cd ) {
			switch( cd.dwDrawStage ) {
			case CDDS.PREPAINT:
				// Without this the toolbar sends no per-button notifications.
				return CDRF.NOTIFYITEMDRAW;
			case CDDS.ITEMPREPAINT:
			case CDDS.ITEMPOSTPAINT: {
					// dwItemSpec is the button's command id.
					GkCommandItem item = GetItem( (int)cd.dwItemSpec );
					if( item == null )
						return CDRF.DODEFAULT;
					GkCommandItemCustomDrawEventArgs e;
					// The Graphics lives only for the handlers. After the block e is read only for
					// Result.
					using( Graphics g = Graphics.FromHdc( cd.hdc ) ) {
						e = new GkCommandItemCustomDrawEventArgs( g, cd.rc.ToRectangle(), item, cd.uItemState, cd.dwDrawStage );
						item.DrawItem( e );
						OnItemCustomDraw( e );
					}
					// The post-paint stage ends with default handling whatever the handler asked.
					if( cd.dwDrawStage == CDDS.ITEMPOSTPAINT )
						return CDRF.DODEFAULT;
					// CustonDraw draws over the default drawing, at the post-paint stage.
					switch( e.Result ) {
					case GkCommandItemCustomDrawResult.SkipDefault:
						return CDRF.SKIPDEFAULT;
					case GkCommandItemCustomDrawResult.CustonDraw:
						return CDRF.NOTIFYPOSTPAINT;
					}
					return CDRF.DODEFAULT;
				}
			}
			return CDRF.DODEFAULT;
		}

		#endregion

		#region Notify

		/// <summary>アイテムのプロパティが変更されたときにアイテムから呼ばれます。</summary>
		internal void NotifyPropertyChanged( GkCommandItem item, PropertyChangedEventArgs e ) {
			// A changed width moves the buttons after it, and the hosted controls with them.
			if( IsHandleCreated && !_changingItems ) {
				// Skipped while Items is changing, because InsertItem lays out once when it is
				// done.
				LayoutContainers();
				Invalidate();
			}
		}

		/// <summary>アイテムがクリックされたときにアイテムから呼ばれます。</summary>
		internal void NotifyItemClick( GkCommandItem item, EventArgs e ) {
			OnItemClick( new GkCommandBarItemEventArgs( this, item ) );
		}

		/// <summary>アイテムのヘルプテキストを表示するときにアイテムから呼ばれます。</summary>
		internal void NotifyShowHelpText( GkCommandItem item, EventArgs e ) {
			OnShowHelpText( new GkCommandBarItemEventArgs( this, item ) );
		}

		/// <summary>アイテムのヘルプテキストを消去するときにアイテムから呼ばれます。</summary>
		internal void NotifyHideHelpText( GkCommandItem item, EventArgs e ) {
			OnHideHelpText( new GkCommandBarItemEventArgs( this, item ) );
		}

		/// <summary>ItemClick イベントを発生させます。</summary>
		protected virtual void OnItemClick( GkCommandBarItemEventArgs e ) {
			if( ItemClick != null )
				ItemClick( this, e );
		}

		/// <summary>ShowHelpText イベントを発生させます。</summary>
		protected virtual void OnShowHelpText( GkCommandBarItemEventArgs e ) {
			if( ShowHelpText != null )
				ShowHelpText( this, e );
		}

		/// <summary>HideHelpText イベントを発生させます。</summary>
		protected virtual void OnHideHelpText( GkCommandBarItemEventArgs e ) {
			if( HideHelpText != null )
				HideHelpText( this, e );
		}

		/// <summary>ItemCustomDraw イベントを発生させます。</summary>
		protected virtual void OnItemCustomDraw( GkCommandItemCustomDrawEventArgs e ) {
			if( ItemCustomDraw != null )
				ItemCustomDraw( this, e );
		}

		#endregion

		#region GkCommandItemCollection

		/// <summary>GkCommandBar またはドロップダウンアイテムが持つ GkCommandItem のコレクションです。</summary>
		[ComVisible( false )]
		public class GkCommandItemCollection : Collection<GkCommandItem> {
			/// <summary>バーの直下のコレクションのとき、そのバーを格納します。</summary>
			private GkCommandBar _bar;

			/// <summary>ドロップダウンのコレクションのとき、その持ち主のアイテムを格納します。</summary>
			private GkCommandItem _owner;

			/// <summary>バーの直下のコレクションを初期化します。</summary>
			public GkCommandItemCollection( GkCommandBar bar ) {
				_bar = bar;
			}

			/// <summary>アイテムが持つ (ドロップダウンの) コレクションを初期化します。</summary>
			internal GkCommandItemCollection( GkCommandItem owner ) {
				_owner = owner;
			}

			/// <summary>コレクションが属する GkCommandBar を取得します。</summary>
			public virtual GkCommandBar Parent {
				get {
					if( _bar != null )
						return _bar;
					// A drop-down collection belongs to the bar of its owner, or to none.
					return ( _owner != null ) ? _owner.Container : null;
				}
			}

			protected override void InsertItem( int index, GkCommandItem item ) {
				if( _bar != null )
					_bar._changingItems = true;
				try {
					// The item is in the collection and has its Parent before its button is
					// created.
					base.InsertItem( index, item );
					item.Parent = this;
					if( _bar != null && _bar.IsHandleCreated ) {
						item.CreateCommandBarItem();
					}
				}
				finally {
					if( _bar != null )
						_bar._changingItems = false;
				}
				if( _bar != null && _bar.IsHandleCreated ) {
					_bar.LayoutContainers();
				}
				if( _owner != null ) {
					// Drop-down collections make no buttons, and the owner refreshes its own
					// button instead.
					_owner.UpdateCommandBarItem();
				}
			}

			protected override void RemoveItem( int index ) {
				GkCommandItem item = this[index];
				if( _bar != null && _bar.IsHandleCreated ) {
					// The button is deleted while the item is still at index.
					_bar.DeleteButton( index, item );
				}
				base.RemoveItem( index );
				item.Parent = null;
				if( _bar != null && _bar.IsHandleCreated ) {
					_bar.LayoutContainers();
				}
				if( _owner != null ) {
					_owner.UpdateCommandBarItem();
				}
			}

			protected override void SetItem( int index, GkCommandItem item ) {
				// Replacing goes through remove and insert, so the old button is deleted and ids
				// are renumbered.
				RemoveItem( index );
				InsertItem( index, item );
			}

			protected override void ClearItems() {
				// Removing from the end keeps earlier indices fixed. Each item is detached and its
				// button deleted.
				while( Count > 0 ) {
					RemoveItem( Count - 1 );
				}
			}
		}

		#endregion
	}

	#endregion
}
