using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MelveNia.Forms {
	#region GkCommandContainerItem

	/// <summary>コントロールを内蔵するコマンドアイテムの基底クラスです。ツールバー上では区切りボタンの位置にコントロールを配置します。</summary>
	[ComVisible( false )]
	[ToolboxItem( false )]
	[DesignTimeVisible( false )]
	public abstract class GkCommandContainerItem : GkCommandItem {
		#region private Fields

		/// <summary>内蔵するコントロールを格納します。</summary>
		private Control _control;

		/// <summary>ドロップダウン上で内蔵コントロールを包む ToolStripControlHost を格納します。</summary>
		private ToolStripControlHost _toolStripItem;

		#endregion

		#region Constructor

		/// <summary>指定した親とコントロールで新しいインスタンスを初期化します。</summary>
		protected GkCommandContainerItem( GkCommandBar.GkCommandItemCollection parent, Control control )
			: base( parent ) {
			// The control may be null. Every later use checks for it, and the button then reserves
			// only the padding.
			_control = control;
		}

		/// <summary>指定した親、コントロール、テキストで新しいインスタンスを初期化します。</summary>
		protected GkCommandContainerItem( GkCommandBar.GkCommandItemCollection parent, Control control, string text )
			: base( parent, text, -1 ) {
			_control = control;
		}

		/// <summary>指定した親、コントロール、テキスト、ホットキー、イメージインデックスで新しいインスタンスを初期化します。</summary>
		protected GkCommandContainerItem( GkCommandBar.GkCommandItemCollection parent, Control control, string text, Keys hotkey, int imageIndex )
			: base( parent, text, imageIndex ) {
			_control = control;
			// Set here because the base constructor takes no hotkey.
			Hotkey = hotkey;
		}

		/// <summary>指定した親、コントロール、テキスト、ホットキー、イメージキーで新しいインスタンスを初期化します。</summary>
		protected GkCommandContainerItem( GkCommandBar.GkCommandItemCollection parent, Control control, string text, Keys hotkey, string imageKey )
			: base( parent, text, imageKey ) {
			_control = control;
			Hotkey = hotkey;
		}

		#endregion

		#region Properties

		/// <summary>内蔵するコントロールを取得します。</summary>
		[Browsable( false )]
		protected internal virtual Control InnerControl {
			get { return _control; }
		}

		/// <summary>コンテナーかどうかを取得します。</summary>
		[Browsable( false )]
		public override bool IsContainer {
			get { return true; }
		}

		/// <summary>バーのハンドルが作成されていれば初期化済みです。</summary>
		protected override bool IsInitialized {
			// Only true once the bar has a window handle, so buttons are not inserted or updated
			// before that.
			get { return Container != null && Container.IsHandleCreated; }
		}

		#endregion

		#region GkCommandItem

		internal override ToolStripItem CreateToolStripItem() {
			// A new host is built on each call and replaces the stored one; DestroyToolStripItem
			// clears it again. It wraps the same control the bar shows, and a control has only one
			// parent at a time.
			_toolStripItem = new ToolStripControlHost( _control );
			_toolStripItem.Enabled = Enabled;
			_toolStripItem.Visible = Visible;
			return _toolStripItem;
		}

		internal override void DestroyToolStripItem() {
			if( _toolStripItem != null ) {
				// Taking the host off its strip hands the control back without disposing it.
				if( _toolStripItem.Owner != null )
					_toolStripItem.Owner.Items.Remove( _toolStripItem );
				_toolStripItem = null;
			}
		}

		/// <summary>ツールバーに区切りボタンを挿入し、その上にコントロールを配置します。</summary>
		protected internal override void CreateCommandBarItem() {
			if( !IsCommandBarChild )
				return;
			// A separator button reserves a slot as wide as the control plus padding, and the
			// control is laid over that slot.
			Container.InsertButton( this, GkCommandBar.BTNS_SEP, GetCustomDrawRect().Width );
			// The Contains check keeps a re-created button from adding the control to the bar a
			// second time.
			if( _control != null && !Container.Controls.Contains( _control ) )
				Container.Controls.Add( _control );
			UpdateCommandBarItem();
		}

		/// <summary>ボタンの状態と幅を更新し、コントロールをボタンの領域に合わせます。</summary>
		protected internal override void UpdateCommandBarItem() {
			// The enabled state reaches the control and its menu host even when the item is not on
			// the bar.
			if( _control != null )
				_control.Enabled = Enabled;
			if( _toolStripItem != null ) {
				_toolStripItem.Enabled = Enabled;
				_toolStripItem.Visible = Visible;
			}
			if( !IsCommandBarChild )
				return;
			Container.UpdateButton( this, GetCommandBarItemInfo( MelveNia.InteropServices.TBIF.STATE ) );
			UpdateItemWidth();
			if( _control != null ) {
				// Centered vertically inside the padded button area.
				Rectangle bounds = InnerBounds;
				_control.Visible = Visible;
				// Integer halving rounds down. For example, area height 23 and control height 20
				// give Y + 1.
				_control.SetBounds( bounds.X, bounds.Y + ( bounds.Height - _control.Height ) / 2, bounds.Width, _control.Height );
			}
		}

		/// <summary>コントロールの大きさに余白を加えた大きさを返します。</summary>
		protected internal override Size GetCustomDrawRect() {
			if( _control == null )
				return new Size( Padding.Horizontal, Padding.Vertical );
			// For example, a 100 by 20 control with padding 2 on every side gives 104 by 24.
			return new Size( _control.Width + Padding.Horizontal, _control.Height + Padding.Vertical );
		}

		#endregion
	}

	#endregion
}
