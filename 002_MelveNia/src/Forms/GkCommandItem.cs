/*
 * Base component for one item on a GkCommandBar toolbar. It keeps the item's layout, enabled and
 * visible flags, text, image, hotkey, tooltip and help text, and tag in fields, and pushes width
 * changes to the native toolbar through toolbar window messages sent to the container's handle.
 * Each public setter goes through a virtual SetX method, which normalizes the value, skips
 * unchanged values, stores it, then re-applies width (UpdateItemWidth) or asks the subclass to
 * refresh (UpdateCommandBarItem), and finally raises OnXChanged, which funnels into
 * OnPropertyChanged. The item finds its toolbar through _parent.Parent, so the parent must be set
 * before ImageList, geometry or width queries give real answers. Notifications and the Click and
 * help-text events fire only once the subclass reports IsInitialized, and the container is told
 * before event subscribers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MelveNia.Forms {
	#region GkCommandItem

	/// <summary>表示レイアウトプロパティ、外的イベントリソース、ユーザーデータ保持能力等のビジュアルデザインと動作についてのプロパティを提供するGkCommandBarのアイテムの基底クラスです。</summary>
	[ComVisible( false )]
	[ToolboxItem( false )]
	[DesignTimeVisible( false )]
	public abstract class GkCommandItem : Component, IMessageFilter, INotifyPropertyChanged {
		#region private Fields

		/// <summary>親を格納します。</summary>
		private GkCommandBar.GkCommandItemCollection _parent;

		/// <summary>ResizeMode=WidthRateのとき有効です。横幅の比率を格納します。</summary>
		private int _widthRatio;

		/// <summary>自動リサイズの方法を格納します。</summary>
		private GkCommandItemResizeMode _resizeMode;

		/// <summary>ResizeMode=Auto,WidthRateのとき有効です。ボタンの最小幅を格納します。</summary>
		private int _minWidth;

		/// <summary>ResizeMode=Fixedのとき有効です。ボタンの固定幅を格納します。</summary>
		private int _fixedWidth;

		/// <summary>各サイドのスペースを格納します。</summary>
		private Padding _padding;

		/// <summary>有効フラグを格納します。</summary>
		private bool _enabled;

		/// <summary>表示/非表示フラグを格納します。</summary>
		private bool _visible;

		/// <summary>表示文字列を格納します。</summary>
		private string _text;

		/// <summary>文字列の表示フラグを格納します。</summary>
		private bool _textVisible;

		/// <summary>表示するイメージを格納します。</summary>
		private Image _image;

		/// <summary>参照するイメージインデックスを格納します。</summary>
		private int _imageIndex;

		/// <summary>参照するイメージリストキーを格納します。</summary>
		private string _imageKey;

		/// <summary>コマンドホットキーを格納します。</summary>
		private Keys _hotkey;

		/// <summary>ツールチップに表示するテキストを格納します。</summary>
		private string _toolTipText;

		/// <summary>ステータスバーに表示するテキストを格納します。</summary>
		private string _helpText;

		/// <summary>ユーザーデータを格納します。</summary>
		private object _tag;

		/// <summary>PropertyChanged イベントハンドラ</summary>
		private PropertyChangedEventHandler PropertyChangedEvent;

		/// <summary>Click イベントハンドラ</summary>
		private EventHandler ClickEvent;

		/// <summary>ShowHelpText イベントハンドラ</summary>
		private EventHandler ShowHelpTextEvent;

		/// <summary>HideHelpText イベントハンドラ</summary>
		private EventHandler HideHelpTextEvent;
		#endregion

		#region protected Methods
		/// <summary>初期化されているかどうか</summary>
		protected abstract bool IsInitialized { get; }

		/// <summary>ラップしたToolStripのインスタンスを生成します。</summary>
		internal abstract ToolStripItem CreateToolStripItem();

		/// <summary>ラップしたToolStripのインスタンスを破棄します。</summary>
		internal abstract void DestroyToolStripItem();

		/// <summary>オブジェクトの生成</summary>
		protected internal abstract void CreateCommandBarItem();

		/// <summary>オブジェクトの更新</summary>
		protected internal abstract void UpdateCommandBarItem();
		#endregion

		#region Constructor & Destructor

		/// <summary>新しいインスタンスを初期化します。</summary>
		protected GkCommandItem() {
			// Every field is seeded from the virtual Default* properties, so a subclass that
			// overrides one changes both the initial value and what the matching ShouldSerialize*
			// method treats as the default.
			_parent = null;
			_resizeMode = DefaultResizeMode;
			_widthRatio = DefaultWidthRatio;
			_minWidth = DefaultMinWidth;
			_fixedWidth = DefaultFixedWidth;
			_padding = DefaultPadding;
			_enabled = DefaultEnabled;
			_visible = DefaultVisible;
			// DefaultText returns the runtime type's name, so a new item shows its concrete class
			// name. The null guard keeps the rule, also kept by every text setter, that _text is
			// never null while the item is alive.
			_text = DefaultText ?? "";
			_textVisible = DefaultTextVisible;
			_image = null;
			// An index of -1 together with an empty key means no image-list entry is referenced.
			_imageIndex = -1;
			_imageKey = "";
			_hotkey = DefaultHotkey;
			_toolTipText = DefaultToolTipText;
			_helpText = DefaultHelpText;
		}

		/// <summary>指定した親に関連付ける新しいインスタンスを初期化します。</summary>
		/// <param name="parent">親に指定するGkCommandBar.CommandItemCollectionです。</param>
		protected GkCommandItem( GkCommandBar.GkCommandItemCollection parent )
			: this() {
			// Only the parent is taken here; everything else keeps the defaults set by the chained
			// constructor.
			_parent = parent;
		}

		/// <summary>指定した親に関連付ける新しいインスタンスを初期化します。</summary>
		/// <param name="parent">親に指定するGkCommandBar.CommandItemCollectionです。</param>
		/// <param name="text">テキストに指定する文字列です。</param>
		/// <param name="imageIndex">イメージインデックスに指定する整数です。</param>
		protected GkCommandItem( GkCommandBar.GkCommandItemCollection parent, string text, int imageIndex )
			: this() {
			// The parent must be stored before ImageList is read, because ImageList walks
			// _parent.Parent to the container; with no container it returns null.
			_parent = parent;
			_text = text ?? "";
			// A negative index leaves the defaults (-1 and ""). The index is stored even when the
			// list is missing or too short, but the key is filled only when the list already holds
			// that position; for example, index 2 with three images takes Keys[2].
			if( imageIndex >= 0 ) {
				ImageList il = ImageList;
				_imageIndex = imageIndex;
				if( il != null && il.Images.Count > imageIndex ) {
					_imageKey = il.Images.Keys[imageIndex];
				}
			}
		}

		/// <summary>指定した親に関連付ける新しいインスタンスを初期化します。</summary>
		/// <param name="parent">親に指定するGkCommandBar.CommandItemCollectionです。</param>
		/// <param name="text">テキストに指定する文字列です。</param>
		/// <param name="imageKey">イメージキーに指定する文字列です。</param>
		protected GkCommandItem( GkCommandBar.GkCommandItemCollection parent, string text, string imageKey )
			: this() {
			_parent = parent;
			_text = text ?? "";
			// The same ordering applies as in the other constructor: the list is found through the
			// parent assigned just above.
			ImageList il = ImageList;
			_imageKey = imageKey ?? "";
			// The key is kept as given even if the list lacks it. The index is resolved only when
			// the list contains the key; otherwise it stays -1 from the chained constructor.
			if( il != null && il.Images.ContainsKey( imageKey ) ) {
				_imageIndex = il.Images.IndexOfKey( imageKey );
			}
		}



		/// <summary>使用されているリソースをすべてクリーンアップします。</summary>
		protected override void Dispose( bool disposing ) {
			// Managed references and handler lists are dropped only on explicit disposal; when
			// disposing is false, only the base cleanup runs. After disposal, Text, ToolTipText
			// and ImageKey return null, so the non-null rule no longer holds for a disposed item.
			if( disposing ) {
				//個々の参照を解除
				_parent = null;
				_text = null;
				_toolTipText = null;
				_image = null;
				_imageKey = null;

				//イベントのリスト系開放
				PropertyChangedEvent = null;
				ClickEvent = null;
				ShowHelpTextEvent = null;
				HideHelpTextEvent = null;
			}
			//親クラスのクリーンアップ
			base.Dispose( disposing );
		}

		#endregion


		#region GkCommandItem Events


		/// <summary>プロパティ変更時に発生するイベントです。</summary>
		[Category( "プロパティ変更" )]
		[Description( "プロパティが変更されると発生します。" )]
		public event PropertyChangedEventHandler PropertyChanged {
			// The Synchronized accessors lock on this instance while combining delegates, so
			// concurrent subscribe and unsubscribe calls do not lose handlers.
			[MethodImpl( MethodImplOptions.Synchronized )]
			add { PropertyChangedEvent += value; }
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove { PropertyChangedEvent -= value; }
		}

		/// <summary>イベントを発生させます。</summary>
		[Category( "アクション" )]
		[Description( "コマンドアイテムがクリックされると発生します。" )]
		public event EventHandler Click {
			[MethodImpl( MethodImplOptions.Synchronized )]
			add { ClickEvent += value; }
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove { ClickEvent -= value; }
		}

		/// <summary>イベントを発生させます。</summary>
		[Category( "アクション" )]
		[Description( "ヘルプテキストを表示する必要があるときに発生します。" )]
		public event EventHandler ShowHelpText {
			[MethodImpl( MethodImplOptions.Synchronized )]
			add { ShowHelpTextEvent += value; }
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove { ShowHelpTextEvent -= value; }
		}

		/// <summary>イベントを発生させます。</summary>
		[Category( "アクション" )]
		[Description( "ヘルプテキストをクリアする必要があるときに発生します。" )]
		public event EventHandler HideHelpText {
			[MethodImpl( MethodImplOptions.Synchronized )]
			add { HideHelpTextEvent += value; }
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove { HideHelpTextEvent -= value; }
		}

		#endregion


		#region GkCommandItem Properties

		/// <summary>アイテムのコレクション上でのインデックスです。</summary>
		[Browsable( false )]
		public virtual int Index {
			get {
				// The position is looked up in the parent collection on each read, so it follows
				// inserts and removals, and it is -1 with no parent. The geometry properties and
				// the toolbar messages below pass this value as the button index.
				return ( _parent != null ) ? Parent.IndexOf( this ) : -1;
			}
		}

		/// <summary>自動サイズ調整の方式</summary>
		[Category( "配置" )]
		[Description( "コントロールのリサイズ方法を示します。" )]
		public virtual GkCommandItemResizeMode ResizeMode {
			get { return _resizeMode; }
			set { SetResizeMode( value ); }
		}

		/// <summary>ResizeMode=WidthRateのとき有効です。他のコントロールに対する横幅の比率を取得/設定します。</summary>
		[Category( "配置" )]
		[Description( "他のコントロールに対する横幅の比率を示します。" )]
		public virtual int WidthRatio {
			get { return _widthRatio; }
			set { SetWidthRatio( value ); }
		}

		/// <summary>ResizeMode=Auto,WidthRateのとき有効です。最小の横幅を取得/設定します。</summary>
		[Category( "配置" )]
		[Description( "コントロールの最小幅を示します。" )]
		public virtual int MinWidth {
			get { return _minWidth; }
			set { SetMinWidth( value ); }
		}

		/// <summary>ResizeMode=Fixed時に有効です。固定の横幅を取得/設定します。</summary>
		[Category( "配置" )]
		[Description( "コントロールの固定幅を示します。" )]
		public virtual int FixedWidth {
			get { return _fixedWidth; }
			set { SetFixedWidth( value ); }
		}


		/// <summary>表示領域を取得します。</summary>
		[Browsable( false )]
		protected virtual Rectangle ToolItemBounds {
			get {
				if( IsCommandBarChild ) {
					MelveNia.InteropServices.RECT rc = new MelveNia.InteropServices.RECT();
					// TB_GETITEMRECT asks the native toolbar for the button's rectangle by its
					// index, in the toolbar's client coordinates.
					MelveNia.InteropServices.NativeMethods.SendMessage( Container.Handle, MelveNia.InteropServices.TbMsgs.TB_GETITEMRECT, Index, ref rc );
					return rc.ToRectangle();
				}
				// A detached item has no native button. The designer gets an empty rectangle, and
				// at run time Bounds, Size, Width, Height and Location, as written in this class,
				// throw InvalidOperationException.
				if( ComponentHelper.IsInDesignMode )
					return Rectangle.Empty;
				throw new InvalidOperationException();
			}
		}

		/// <summary>表示領域を取得します。</summary>
		[Browsable( false )]
		public virtual Rectangle Bounds {
			get {
				return ToolItemBounds;
			}
		}

		/// <summary>領域内部の bounds を取得します。</summary>
		[Browsable( false )]
		public virtual Rectangle InnerBounds {
			get {
				// Shrinks Bounds by Padding on each side. With the default padding (4,2,4,2), a
				// 40x22 button at (0,0) gives (4,2,32,18). It throws the same way as Bounds when
				// the item is not on a live toolbar.
				Rectangle rc = Bounds;
				rc.X += Padding.Left;
				rc.Y += Padding.Top;
				rc.Width -= Padding.Horizontal;
				rc.Height -= Padding.Vertical;
				return rc;
			}
		}

		/// <summary>サイズを取得します。</summary>
		[Browsable( false )]
		public virtual Size Size {
			get {
				return ToolItemBounds.Size;
			}
		}

		/// <summary>横幅を取得します。</summary>
		[Category( "配置" )]
		[Description( "コントロールの横幅を示します。" )]
		public virtual int Width {
			get {
				return ToolItemBounds.Size.Width;
			}
		}

		/// <summary>高さを取得します。</summary>
		[Browsable( false )]
		public virtual int Height {
			get {
				return ToolItemBounds.Size.Height;
			}
		}

		/// <summary>位置を取得します。</summary>
		[Browsable( false )]
		public virtual Point Location {
			get {
				return ToolItemBounds.Location;
			}
		}

		/// <summary>Bounds領域に表示されるオブジェクトのサイズを制限するためのスペースを取得/設定します。</summary>
		[Category( "配置" )]
		[Description( "コントロールの内部スペースを示します。" )]
		public virtual Padding Padding {
			get {
				return _padding;
			}
			set {
				SetPadding( value );
			}
		}



		/// <summary>有効フラグを取得/設定します。</summary>
		[Category( "動作" )]
		[Description( "コントロールが有効かどうかを示します。" )]
		public virtual bool Enabled {
			get {
				return _enabled;
			}
			set {
				SetEnabled( value );
			}
		}

		/// <summary>表示/非表示フラグを取得/設定します。</summary>
		[Category( "動作" )]
		[Description( "コントロールの表示、非表示を示します。" )]
		public virtual bool Visible {
			get {
				return _visible;
			}
			set {
				SetVisible( value );
			}
		}

		/// <summary>表示文字列を取得/設定します。</summary>
		[Category( "動作" )]
		[Description( "コントロールに関連付けられたテキストです。" )]
		public virtual string Text {
			get {
				return _text;
			}
			set {
				SetText( value );
			}
		}

		/// <summary>文字列の表示フラグを取得/設定します。</summary>
		[Category( "動作" )]
		[Description( "コントロールに関連付けられたテキストを表示するかどうかを示します。" )]
		public virtual bool TextVisible {
			get {
				return _textVisible;
			}
			set {
				SetTextVisible( value );
			}
		}

		/// <summary>イメージインデックスを取得/設定します。</summary>
		[Category( "表示" )]
		[Description( "表示するイメージのインデックスです。" )]
		[DefaultValue( -1 )]
		[RefreshProperties( RefreshProperties.Repaint )]
		[Localizable( true )]
		[TypeConverter( typeof( ImageIndexConverter ) )]
		[Editor( "System.Windows.Forms.Design.ImageIndexEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof( UITypeEditor ) )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual int ImageIndex {
			get {
				return _imageIndex;
			}
			set {
				SetImageIndex( value );
			}
		}

		/// <summary>イメージキーを取得/設定します。</summary>
		[Category( "表示" )]
		[Description( "表示するイメージのキーです。" )]
		[DefaultValue( "" )]
		[RefreshProperties( RefreshProperties.Repaint )]
		[Localizable( true )]
		[TypeConverter( typeof( ImageKeyConverter ) )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Editor( "System.Windows.Forms.Design.ImageIndexEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof( UITypeEditor ) )]
		public virtual string ImageKey {
			get {
				return _imageKey;
			}
			set {
				SetImageKey( value );
			}
		}

		/// <summary>表示するイメージを取得/設定します。</summary>
		[Browsable( false )]
		public virtual Image Image {
			get {
				return GetImage();
			}
			set {
				SetImage( value );
			}
		}

		/// <summary>イメージリストを取得します。</summary>
		[Browsable( false )]
		public virtual ImageList ImageList {
			get {
				// The image list belongs to the toolbar, not to the item, so it changes when the
				// parent changes; SetParent calls UpdateImageList for that reason.
				return ( Container != null ) ? Container.ImageList : null;
			}
		}




		/// <summary>コマンドホットキーを取得/設定します。</summary>
		[Category( "動作" )]
		[Description( "コントロールに関連付けられたホットキーです。" )]
		public virtual Keys Hotkey {
			get {
				return _hotkey;
			}
			set {
				SetHotkey( value );
			}
		}

		/// <summary>ニーモニック文字を取得します。</summary>
		[Browsable( false )]
		public virtual char Mnemonic {
			get {
				return ComponentHelper.GetMnemonic( _text );
			}
		}

		/// <summary>ToolTip に表示するテキストを取得/設定します。</summary>
		[Category( "動作" )]
		[Description( "ツールチップに表示するテキストです。" )]
		public virtual string ToolTipText {
			get {
				return _toolTipText;
			}
			set {
				SetToolTipText( value );
			}
		}

		/// <summary>StatusBar に表示するテキストを取得/設定します。</summary>
		[Category( "動作" )]
		[Description( "コントロールに関連付けられたヘルプテキストです。" )]
		public virtual string HelpText {
			get {
				return _helpText;
			}
			set {
				SetHelpText( value );
			}
		}

		/// <summary>コントロールに関連付けるユーザーデータを取得/設定します。</summary>
		[Category( "データ" )]
		[Description( "コントロールに関連付けられているデータを含むオブジェクトです。" )]
		[TypeConverter( typeof( StringConverter ) )]
		[DefaultValue( "" )]
		public virtual object Tag {
			get {
				return _tag;
			}
			set {
				SetTag( value );
			}
		}


		/// <summary>コンテナを取得します。</summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual GkCommandBar Container {
			get {
				// The toolbar is reached through the collection's own Parent, so an item with no
				// collection has no container.
				return ( _parent != null ) ? _parent.Parent : null;
			}
		}

		/// <summary>親を取得/設定します。</summary>
		[Browsable( false )]
		public virtual GkCommandBar.GkCommandItemCollection Parent {
			get {
				return _parent;
			}
			// Only code in the same assembly may reparent an item. The change routes through
			// SetParent so that image references are re-resolved.
			internal set {
				SetParent( value );
			}
		}


		/// <summary>メニューバーにアタッチされているかどうかを取得します。</summary>
		[Browsable( false )]
		protected virtual bool IsCommandBarChild {
			get {
				// True only when the toolbar exists, its window handle has been created, and the
				// item sits directly in the toolbar's top-level Items collection. Items in any
				// other collection fail this test, so width updates skip them and the geometry
				// properties throw outside design mode.
				return Container != null && Container.IsHandleCreated && Container.Items == Parent;
			}
		}

		/// <summary>ルートノードかどうかを取得します。</summary>
		[Browsable( false )]
		public virtual bool IsRoot {
			get {
				// An item with no toolbar counts as root; otherwise it is root exactly when its
				// collection is the toolbar's top-level Items.
				if( Container == null )
					return true;
				return Container.Items == _parent;
			}
		}

		/// <summary>区切りかどうかを取得します。</summary>
		[Browsable( false )]
		public virtual bool IsSeparator {
			get {
				return false;
			}
		}
		/// <summary>スペーサーかどうかを取得します。</summary>
		[Browsable( false )]
		public virtual bool IsSpacer {
			get {
				return false;
			}
		}
		/// <summary>コンテナーかどうかを取得します。</summary>
		[Browsable( false )]
		public virtual bool IsContainer {
			get {
				return false;
			}
		}

		/// <summary>ホットトラッキング状態を取得します。</summary>
		[Browsable( false )]
		public virtual bool IsHotState {
			get {
				// TB_GETHOTITEM returns the index of the hot-tracked button, which is compared
				// here with this item's Index. Unlike IsCommandBarChild, this check does not test
				// IsHandleCreated, and reading Control.Handle creates the toolbar's handle if it
				// does not yet exist.
				return Container != null && MelveNia.InteropServices.NativeMethods.SendMessage( Container.Handle, MelveNia.InteropServices.TbMsgs.TB_GETHOTITEM, 0, 0 ) == Index;
			}
		}
		#endregion

		#region GkCommandItem Default Values


		/// <summary>対応するプロパティのデフォルト値を取得します。</summary>
		protected virtual GkCommandItemResizeMode DefaultResizeMode {
			get {
				return GkCommandItemResizeMode.Auto;
			}
		}

		/// <summary>対応するプロパティのデフォルト値を取得します。</summary>
		protected virtual int DefaultWidthRatio {
			get {
				return 1;
			}
		}

		/// <summary>対応するプロパティのデフォルト値を取得します。</summary>
		protected virtual int DefaultMinWidth {
			// Every width update clamps to MinWidth, which starts at 8 pixels.
			get {
				return 8;
			}
		}

		/// <summary>対応するプロパティのデフォルト値を取得します。</summary>
		protected virtual int DefaultFixedWidth {
			get {
				// Applied only when ResizeMode is Fixed; SetFixedWidth raises any value below
				// MinWidth up to MinWidth.
				return 24;
			}
		}

		/// <summary>対応するプロパティのデフォルト値を取得します。</summary>
		protected virtual Padding DefaultPadding {
			get {
				// The order is left, top, right, bottom, so InnerBounds takes 8 pixels of width
				// and 4 of height from Bounds.
				return new Padding( 4, 2, 4, 2 );
			}
		}

		/// <summary>対応するプロパティのデフォルト値を取得します。</summary>
		protected virtual bool DefaultEnabled {
			get {
				return true;
			}
		}

		/// <summary>対応するプロパティのデフォルト値を取得します。</summary>
		protected virtual bool DefaultVisible {
			get {
				return true;
			}
		}

		/// <summary>対応するプロパティのデフォルト値を取得します。</summary>
		protected virtual bool DefaultTextVisible {
			get {
				return true;
			}
		}

		/// <summary>対応するプロパティのデフォルト値を取得します。</summary>
		protected virtual string DefaultText {
			get {
				// This is the runtime type name, so Text starts as the concrete class name, and
				// ShouldSerializeText skips Text only while it still equals that name.
				return GetType().Name;
			}
		}

		/// <summary>対応するプロパティのデフォルト値を取得します。</summary>
		protected virtual Keys DefaultHotkey {
			get {
				return Keys.None;
			}
		}

		/// <summary>対応するプロパティのデフォルト値を取得します。</summary>
		protected virtual string DefaultToolTipText {
			get {
				return "";
			}
		}

		/// <summary>対応するプロパティのデフォルト値を取得します。</summary>
		protected virtual string DefaultHelpText {
			get {
				return "";
			}
		}

		#endregion


		#region GkCommandItem Methods




		/// <summary>より詳細なTBBUTTONINFO構造体を取得します。</summary>
		protected virtual MelveNia.InteropServices.TBBUTTONINFO GetCommandBarItemInfo() {
			// Base structure for toolbar button calls. cbSize is set to the struct's marshalled
			// size as the message requires, dwMask is left empty, and pszText starts as the
			// invalid handle so no text buffer is attached until one is allocated.
			return new MelveNia.InteropServices.TBBUTTONINFO() {
				cbSize = Marshal.SizeOf( typeof( MelveNia.InteropServices.TBBUTTONINFO ) ),
				pszText = MelveNia.InteropServices.SafeAllocHGlobalHandle.InvalidHandle,
			};
		}

		/// <summary>指定されたメンバの値をよりツールバー上のアイデムから TBBUTTONINFO構造体を取得します。</summary>
		/// <param name="members">取得したいメンバの値</param>
		protected virtual MelveNia.InteropServices.TBBUTTONINFO GetCommandBarItemInfo( MelveNia.InteropServices.TBIF members ) {
			MelveNia.InteropServices.TBBUTTONINFO bi = GetCommandBarItemInfo();
			// TEXT is removed from the mask before the native query, so the toolbar is never asked
			// to copy text into a buffer; the text comes from the managed Text property instead.
			bi.dwMask = members & ~MelveNia.InteropServices.TBIF.TEXT;
			// With an empty mask the message is skipped entirely; for example, asking only for
			// TEXT sends nothing to the toolbar.
			if( bi.dwMask != MelveNia.InteropServices.TBIF.NONE ) {
				MelveNia.InteropServices.NativeMethods.SendMessage( Container.Handle, MelveNia.InteropServices.TbMsgs.TB_GETBUTTONINFO, Index, ref bi );
			}
			// When TEXT was requested, the flag is put back and pszText gets a new unmanaged copy
			// of Text, with cchText set to its length in characters. The caller receives that
			// handle inside the returned structure. An empty Text leaves the invalid handle and a
			// cchText of 0.
			if( ( members & MelveNia.InteropServices.TBIF.TEXT ) == MelveNia.InteropServices.TBIF.TEXT ) {
				bi.dwMask |= MelveNia.InteropServices.TBIF.TEXT;
				if( Text != "" ) {
					bi.pszText = MelveNia.InteropServices.SafeAllocHGlobalHandle.StringUni( Text );
					bi.cchText = Text.Length;
				}
			}
			return bi;
		}

		/// <summary>ResizeModeに基づいて横幅を設定しサイズを更新し、幅を返します。</summary>
		protected internal virtual int UpdateItemWidth() {
			// Off the toolbar nothing is sent and MinWidth is returned as a nominal width. On the
			// toolbar, the current bounds are passed to the mode-based overload.
			if( IsCommandBarChild ) {
				return UpdateItemWidth( Bounds );
			}
			return MinWidth;
		}



		/// <summary>ResizeModeに基づいて横幅を設定しサイズを更新し、幅を返します。</summary>
		protected internal virtual int UpdateItemWidth( Rectangle bounds ) {
			// MinWidth is the fallback: for modes other than Auto and Fixed (such as Rate), this
			// overload keeps it. The bounds argument is passed on but not read in this class.
			int newWidth = MinWidth;
			if( IsCommandBarChild ) {
				switch( ResizeMode ) {
				case GkCommandItemResizeMode.Auto:
					// Auto mode measures Text in the toolbar font; for example, a measured width
					// of 5 pixels still ends at 8 after the MinWidth clamp.
					newWidth = GetCustomDrawRect().Width;
					break;
				case GkCommandItemResizeMode.Fixed:
					newWidth = FixedWidth;
					break;
				}
				// The native toolbar is updated only in this branch, so a detached item never
				// receives TB_SETBUTTONINFO.
				newWidth = UpdateItemWidth( bounds, newWidth );
			}
			return newWidth;
		}

		/// <summary>アイテムの横幅を実際に更新します。</summary>
		protected internal virtual int UpdateItemWidth( Rectangle bounds, int width ) {
			// The clamp comes first: width 5 with MinWidth 8 becomes 8, and the clamped value is
			// both sent and returned.
			width = Math.Max( width, MinWidth );
			MelveNia.InteropServices.TBBUTTONINFO bi = GetCommandBarItemInfo();
			// Only TBIF.SIZE is set, so TB_SETBUTTONINFO changes just the width and leaves the
			// other button fields alone.
			bi.dwMask = MelveNia.InteropServices.TBIF.SIZE;
			// cx is a 16-bit field, so the width is narrowed to short.
			bi.cx = (short) width;
			// Container is dereferenced without a check; within this class, this overload is
			// reached only after IsCommandBarChild returned true.
			MelveNia.InteropServices.NativeMethods.SendMessage( Container.Handle, MelveNia.InteropServices.TbMsgs.TB_SETBUTTONINFO, Index, ref bi );
			return width;
		}



		/// <summary>ImageList変更時にこのアイテムの ImageKey,ImageIndex を再取得します。</summary>
		protected internal virtual void UpdateImageList() {
			// With no list, or an empty one, both references are reset so the item shows no list
			// image.
			if( ImageList == null || ImageList.Images.Count == 0 ) {
				_imageKey = "";
				_imageIndex = -1;
				return;
			}
			// A non-empty key wins over the index. If the new list has the key, the index is
			// re-derived from it; otherwise both are cleared rather than falling back to the old
			// index.
			if( _imageKey != "" ) {
				if( ImageList.Images.ContainsKey( _imageKey ) ) {
					_imageIndex = ImageList.Images.IndexOfKey( _imageKey );
					return;
				}
				_imageKey = "";
				_imageIndex = -1;
				return;
			}
			// With no key, a still-valid index is kept and its key is adopted, with null turned
			// into ""; for example, index 1 in a two-image list keeps 1 and takes Keys[1].
			if( _imageIndex >= 0 && _imageIndex < ImageList.Images.Count ) {
				_imageKey = ImageList.Images.Keys[_imageIndex] ?? "";
				return;
			}
			// An out-of-range index is dropped together with the key.
			_imageKey = "";
			_imageIndex = -1;
		}

		/// <summary>メッセージ処理の前に処理を挿入する際にオーバーライドします。</summary>
		public virtual bool PreProcessMessage( ref Message message ) {
			// Returning true from a message filter stops the message from being dispatched. The
			// base lets every message through, and subclasses override this method to intercept
			// messages.
			return false;
		}

		/// <summary>IMessageFilter の実装</summary>
		bool IMessageFilter.PreFilterMessage( ref Message message ) {
			// The explicit interface implementation forwards to the virtual method, so subclasses
			// override PreProcessMessage rather than the interface member.
			return PreProcessMessage( ref message );
		}

		/// <summary>アイテムの状態を取得します。</summary>
		protected virtual MelveNia.InteropServices.ToolButtonState GetToolButtonState() {
			// The cast to byte keeps only the low 8 bits of the TB_GETSTATE result before it is
			// read as a ToolButtonState.
			return (MelveNia.InteropServices.ToolButtonState) (byte) MelveNia.InteropServices.NativeMethods.SendMessage( Container.Handle, MelveNia.InteropServices.TbMsgs.TB_GETSTATE, Index, 0 );
		}
		#endregion



		#region Image Property

		/// <summary>表示するイメージを取得します。</summary>
		private Image GetImage() {
			// The image is resolved in this order: an explicitly assigned Image, then the keyed
			// list entry, then the indexed one. A key missing from the list falls through to the
			// index.
			if( _image != null )
				return _image;
			if( ImageList != null ) {
				if( _imageKey != "" && ImageList.Images.ContainsKey( _imageKey ) )
					return ImageList.Images[_imageKey];
				if( _imageIndex >= 0 && _imageIndex < ImageList.Images.Count )
					return ImageList.Images[_imageIndex];
			}
			return null;
		}

		#endregion

		#region DrawText

		/// <summary>アイテムの表示に必要な横幅を取得します。</summary>
		protected internal virtual Size GetCustomDrawRect() {
			Size size;
			// A Graphics is created from the toolbar just for the measurement and disposed right
			// after; Container must be non-null here.
			using( Graphics g = Container.CreateGraphics() ) {
				// Only Text is measured, in the toolbar's font, and truncated to whole pixels by
				// ToSize; no padding or hotkey text is added. Subclasses that need more width
				// override this method.
				size = g.MeasureString( Text, Container.Font ).ToSize();
			}
			return size;
		}

		/// <summary>アイテムを描画します。</summary>
		protected internal virtual void DrawItem( GkCommandItemCustomDrawEventArgs e ) {
		}

		/// <summary>Hotkey の文字列表現を取得します。</summary>
		protected virtual string GetHotkeyText() {
			// Builds a label with modifiers in the fixed order Alt, Ctrl, Shift, followed by the
			// key. For example, Keys.Control | Keys.Shift | Keys.Left gives "Ctrl+Shift+←", and
			// Keys.Alt | Keys.F4 gives "Alt+F4".
			if( Hotkey == Keys.None )
				return "";
			string s = "";
			if( ( Hotkey & Keys.Alt ) == Keys.Alt ) {
				s += "Alt+";
			}
			if( ( Hotkey & Keys.Control ) == Keys.Control ) {
				s += "Ctrl+";
			}
			if( ( Hotkey & Keys.Shift ) == Keys.Shift ) {
				s += "Shift+";
			}
			// Keys.KeyCode masks off the modifier bits. A few keys get short or arrow labels, and
			// any other key falls back to its enum name.
			switch( Hotkey & Keys.KeyCode ) {
			case Keys.Escape: s += "Esc"; break;
			case Keys.Return: s += "Enter"; break;
			case Keys.Left: s += "←"; break;
			case Keys.Up: s += "↑"; break;
			case Keys.Right: s += "→"; break;
			case Keys.Down: s += "↓"; break;
			default: s += ( Hotkey & Keys.KeyCode ).ToString(); break;
			}
			return s;
		}

		#endregion




		#region EventHandlers

		/// <summary>プロパティが変更されたときの処理をオーバーロードする場合は、base を呼ぶのではなく、継承先で PropertyChangedイベントを使用してください。</summary>
		/// <param name="e">PropertyChangedEventArgs</param>
		protected virtual void OnPropertyChanged( PropertyChangedEventArgs e ) {
			// Nothing is reported until the subclass says it is initialized, so changes made
			// before that raise no notifications. The container is told before event subscribers.
			if( IsInitialized ) {
				if( Container != null ) {
					Container.NotifyPropertyChanged( this, e );
				}
				if( PropertyChangedEvent != null )
					PropertyChangedEvent( this, e );
			}
		}

		/// <summary>クリック処理を発生させます。</summary>
		public void PerformClick() {
			// Goes straight to OnClick; Enabled and Visible are not checked here.
			OnClick( this, EventArgs.Empty );
		}

		/// <summary>このアイテムがクリックされたときの処理をオーバーロードする場合は、base を呼ぶのではなく、継承先で Click イベントを使用してください。</summary>
		/// <param name="e">EventArgs</param>
		protected virtual void OnClick( object sender, EventArgs e ) {
			// A click raised before initialization is dropped silently; otherwise the container
			// hears of it first, then the Click subscribers.
			if( IsInitialized ) {
				if( Container != null ) {
					Container.NotifyItemClick( this, e );
				}
				if( ClickEvent != null )
					ClickEvent( this, e );
			}
		}

		/// <summary>ヘルプテキストの表示を発生させます。</summary>
		public void PerformShowHelpText() {
			// Routes through OnShowHelpText, so the same initialization gate and container-first
			// order apply.
			OnShowHelpText( this, EventArgs.Empty );
		}

		/// <summary>ヘルプテキストを表示したときの処理をオーバーロードする場合は、base を呼ぶのではなく、継承先で ShowHelpText イベントを使用してください。</summary>
		/// <param name="e">EventArgs</param>
		protected virtual void OnShowHelpText( object sender, EventArgs e ) {
			if( IsInitialized ) {
				if( Container != null ) {
					Container.NotifyShowHelpText( this, e );
				}
				if( ShowHelpTextEvent != null )
					ShowHelpTextEvent( this, e );
			}
		}

		/// <summary>ヘルプテキストの表示を消去を発生させます。</summary>
		public void PerformHideHelpText() {
			// Routes through OnHideHelpText, with the same initialization gate and container-first
			// order.
			OnHideHelpText( this, EventArgs.Empty );
		}

		/// <summary>ヘルプテキストを消去したときの処理をオーバーロードする場合は、base を呼ぶのではなく、継承先で HideHelpText イベントを使用してください。</summary>
		/// <param name="e">EventArgs</param>
		protected virtual void OnHideHelpText( object sender, EventArgs e ) {
			if( IsInitialized ) {
				if( Container != null ) {
					Container.NotifyHideHelpText( this, e );
				}
				if( HideHelpTextEvent != null )
					HideHelpTextEvent( this, e );
			}
		}

		#endregion

		#region SetProperty Methods

		/// <summary>リサイズ方式を設定します。</summary>
		protected virtual void SetResizeMode( GkCommandItemResizeMode newValue ) {
			// An unchanged value returns early, so a no-op assignment causes no width update and
			// no notification. A new mode re-applies the width at once when the item is on a live
			// toolbar.
			if( newValue != _resizeMode ) {
				GkCommandItemResizeMode oldValue = _resizeMode;
				_resizeMode = newValue;
				UpdateItemWidth();
				OnResizeModeChanged( oldValue, newValue );
			}
		}

		/// <summary>横幅の比率を設定します。</summary>
		protected virtual void SetWidthRatio( int newValue ) {
			// A new ratio triggers a width update only in Rate mode; in other modes it is just
			// stored and announced.
			if( newValue != _widthRatio ) {
				int oldValue = _widthRatio;
				_widthRatio = newValue;
				if( ResizeMode == GkCommandItemResizeMode.Rate ) {
					UpdateItemWidth();
				}
				OnWidthRatioChanged( oldValue, newValue );
			}
		}

		/// <summary>最小の横幅を設定します。</summary>
		protected virtual void SetMinWidth( int newValue ) {
			// MinWidth bounds every mode, so any change re-applies the width. The stored
			// FixedWidth is not revisited, but the clamp in UpdateItemWidth still keeps the
			// applied width at or above the new minimum.
			if( newValue != _minWidth ) {
				int oldValue = _minWidth;
				_minWidth = newValue;
				UpdateItemWidth();
				OnMinWidthChanged( oldValue, newValue );
			}
		}

		/// <summary>固定の横幅を設定します。</summary>
		protected virtual void SetFixedWidth( int newValue ) {
			// The value is raised to MinWidth before the comparison; for example, 5 with MinWidth
			// 8 is stored as 8, and setting 5 again then compares equal and does nothing.
			newValue = Math.Max( newValue, MinWidth );
			if( newValue != _fixedWidth ) {
				int oldValue = _fixedWidth;
				_fixedWidth = newValue;
				if( ResizeMode == GkCommandItemResizeMode.Fixed ) {
					UpdateItemWidth();
				}
				OnFixedWidthChanged( oldValue, newValue );
			}
		}

		/// <summary>アイテムの各サイドのスペースを設定します。</summary>
		protected virtual void SetPadding( Padding newValue ) {
			// Padding is a width input only in Auto mode, so other modes just store it and
			// announce it.
			if( newValue != _padding ) {
				Padding oldValue = _padding;
				_padding = newValue;
				if( ResizeMode == GkCommandItemResizeMode.Auto ) {
					UpdateItemWidth();
				}
				OnPaddingChanged( oldValue, newValue );
			}
		}



		/// <summary>有効フラグを設定します。</summary>
		protected virtual void SetEnabled( bool newValue ) {
			// Enabled, Visible, Text and TextVisible changes are pushed through the subclass's
			// UpdateCommandBarItem rather than through a width update.
			if( newValue != _enabled ) {
				bool oldValue = _enabled;
				_enabled = newValue;
				UpdateCommandBarItem();
				OnEnabledChanged( oldValue, newValue );
			}
		}


		/// <summary>表示/非表示フラグを設定します。</summary>
		protected virtual void SetVisible( bool newValue ) {
			if( newValue != _visible ) {
				bool oldValue = _visible;
				_visible = newValue;
				UpdateCommandBarItem();
				OnVisibleChanged( oldValue, newValue );
			}
		}

		/// <summary>表示文字列を設定します。</summary>
		protected virtual void SetText( string newValue ) {
			// Null becomes "" so that _text stays non-null. This setter calls
			// UpdateCommandBarItem, not UpdateItemWidth.
			newValue = newValue ?? "";
			if( newValue != _text ) {
				string oldValue = _text;
				_text = newValue;
				UpdateCommandBarItem();
				OnTextChanged( oldValue, newValue );
			}
		}

		/// <summary>文字列の表示フラグを設定します。</summary>
		protected virtual void SetTextVisible( bool newValue ) {
			if( newValue != _textVisible ) {
				bool oldValue = _textVisible;
				_textVisible = newValue;
				UpdateCommandBarItem();
				OnTextVisibleChanged( oldValue, newValue );
			}
		}

		/// <summary>参照イメージのインデックスを設定します。</summary>
		protected virtual void SetImageIndex( int newValue ) {
			// The index is clamped to -1 from below and to the last list position from above: 7
			// with three images becomes 2, and -5 becomes -1. An empty list clamps every value to
			// -1, and with no list only the lower bound applies.
			newValue = Math.Max( newValue, -1 );
			if( ImageList != null )
				newValue = Math.Min( newValue, ImageList.Images.Count - 1 );
			if( newValue != _imageIndex ) {
				int oldValue = _imageIndex;
				_imageIndex = newValue;
				// The key follows the index, and any explicit Image is dropped so that GetImage
				// resolves from the list again.
				_imageKey = ImageList == null || newValue < 0 ? "" : ImageList.Images.Keys[newValue] ?? "";
				_image = null;
				UpdateCommandBarItem();
				OnImageIndexChanged( oldValue, newValue );
			}
		}

		/// <summary>参照イメージのキーを設定します。</summary>
		protected virtual void SetImageKey( string newValue ) {
			newValue = newValue ?? "";
			if( newValue != _imageKey ) {
				string oldValue = _imageKey;
				_imageKey = newValue;
				// IndexOfKey yields -1 for a key that is not in the list. An unknown key is
				// therefore stored with index -1, and UpdateImageList can resolve it later when a
				// list containing it appears.
				_imageIndex = ( ImageList != null && newValue != "" ) ? ImageList.Images.IndexOfKey( newValue ) : -1;
				_image = null;
				UpdateCommandBarItem();
				OnImageKeyChanged( oldValue, newValue );
			}
		}

		/// <summary>表示するイメージを設定します。</summary>
		protected virtual void SetImage( Image newValue ) {
			// There is no equality check, so every assignment, even of the same image, updates the
			// item and raises the change. The list references are cleared so GetImage returns the
			// explicit image, or null for a null assignment.
			Image oldValue = _image;
			_image = newValue;
			_imageIndex = -1;
			_imageKey = "";
			UpdateCommandBarItem();
			OnImageChanged( oldValue, newValue );
		}

		/// <summary>コマンドホットキーを設定します。</summary>
		protected virtual void SetHotkey( Keys newValue ) {
			// A hotkey change re-runs the width update only in Auto mode.
			if( newValue != _hotkey ) {
				Keys oldValue = _hotkey;
				_hotkey = newValue;
				if( ResizeMode == GkCommandItemResizeMode.Auto ) {
					UpdateItemWidth();
				}
				OnHotkeyChanged( oldValue, newValue );
			}
		}

		/// <summary>ツールチップに表示するテキストを設定します。</summary>
		protected virtual void SetToolTipText( string newValue ) {
			// Tooltip and help text changes only raise a notification; nothing on the native
			// toolbar is touched.
			newValue = newValue ?? "";
			if( newValue != _toolTipText ) {
				string oldValue = _toolTipText;
				_toolTipText = newValue;
				OnToolTipTextChanged( oldValue, newValue );
			}
		}

		/// <summary>ステータスバーに表示するテキストを設定します。</summary>
		protected virtual void SetHelpText( string newValue ) {
			newValue = newValue ?? "";
			if( newValue != _helpText ) {
				string oldValue = _helpText;
				_helpText = newValue;
				OnHelpTextChanged( oldValue, newValue );
			}
		}



		/// <summary>ユーザーデータを設定します。</summary>
		protected virtual void SetTag( object newValue ) {
			// This is a reference comparison on object. Null to null, or the same instance again,
			// is a no-op, while an equal but distinct object, such as a separately boxed 5, counts
			// as a change.
			if( _tag == null && newValue != null || _tag != null && _tag != newValue ) {
				object oldValue = _tag;
				_tag = newValue;
				OnTagChanged( oldValue, newValue );
			}
		}


		/// <summary>アイテムの親を設定します。</summary>
		protected virtual void SetParent( GkCommandBar.GkCommandItemCollection newValue ) {
			// The static object.Equals accepts null on either side. After the swap, the image
			// references are re-resolved against the new toolbar's list, which clears them when
			// the new parent has no list or an empty one.
			if( !Equals( _parent, newValue ) ) {
				GkCommandBar.GkCommandItemCollection oldValue = _parent;
				_parent = newValue;
				UpdateImageList();
				OnParentChanged( oldValue, newValue );
			}
		}
		#endregion

		#region OnPropertyChanged Methods

		/// <summary>ResizeMode プロパティ変更時の動作です。</summary>
		protected virtual void OnResizeModeChanged( GkCommandItemResizeMode oldValue, GkCommandItemResizeMode newValue ) {
			// Each On*Changed hook receives the old and new values for overrides; the base
			// forwards only the property name to OnPropertyChanged.
			OnPropertyChanged( new PropertyChangedEventArgs( "ResizeMode" ) );
		}

		/// <summary>WidthRatio プロパティ変更時の動作です。</summary>
		protected virtual void OnWidthRatioChanged( int oldValue, int newValue ) {
			OnPropertyChanged( new PropertyChangedEventArgs( "WidthRatio" ) );
		}

		/// <summary>MinWidth プロパティ変更時の動作です。</summary>
		protected virtual void OnMinWidthChanged( int oldValue, int newValue ) {
			OnPropertyChanged( new PropertyChangedEventArgs( "MinWidth" ) );
		}

		/// <summary>FixedWidth プロパティ変更時の動作です。</summary>
		protected virtual void OnFixedWidthChanged( int oldValue, int newValue ) {
			OnPropertyChanged( new PropertyChangedEventArgs( "FixedWidth" ) );
		}

		/// <summary>Padding プロパティ変更時の動作です。</summary>
		protected virtual void OnPaddingChanged( Padding oldValue, Padding newValue ) {
			OnPropertyChanged( new PropertyChangedEventArgs( "Padding" ) );
		}

		/// <summary>Enabled プロパティ変更時の動作です。</summary>
		protected virtual void OnEnabledChanged( bool oldValue, bool newValue ) {
			OnPropertyChanged( new PropertyChangedEventArgs( "Enabled" ) );
		}

		/// <summary>Visible プロパティ変更時の動作です。</summary>
		protected virtual void OnVisibleChanged( bool oldValue, bool newValue ) {
			OnPropertyChanged( new PropertyChangedEventArgs( "Visible" ) );
		}

		/// <summary>Text プロパティ変更時の動作です。</summary>
		protected virtual void OnTextChanged( string oldValue, string newValue ) {
			OnPropertyChanged( new PropertyChangedEventArgs( "Text" ) );
		}

		/// <summary>TextVisible プロパティ変更時の動作です。</summary>
		protected virtual void OnTextVisibleChanged( bool oldValue, bool newValue ) {
			OnPropertyChanged( new PropertyChangedEventArgs( "TextVisible" ) );
		}

		/// <summary>ImageIndex プロパティ変更時の動作です。</summary>
		protected virtual void OnImageIndexChanged( int oldValue, int newValue ) {
			OnPropertyChanged( new PropertyChangedEventArgs( "ImageIndex" ) );
		}

		/// <summary>ImageKey プロパティ変更時の動作です。</summary>
		protected virtual void OnImageKeyChanged( string oldValue, string newValue ) {
			OnPropertyChanged( new PropertyChangedEventArgs( "ImageKey" ) );
		}

		/// <summary>Image プロパティ変更時の動作です。</summary>
		protected virtual void OnImageChanged( Image oldValue, Image newValue ) {
			OnPropertyChanged( new PropertyChangedEventArgs( "Image" ) );
		}

		/// <summary>Hotkey プロパティ変更時の動作です。</summary>
		protected virtual void OnHotkeyChanged( Keys oldValue, Keys newValue ) {
			OnPropertyChanged( new PropertyChangedEventArgs( "Hotkey" ) );
		}

		/// <summary>ToolTipText プロパティ変更時の動作です。</summary>
		protected virtual void OnToolTipTextChanged( string oldValue, string newValue ) {
			OnPropertyChanged( new PropertyChangedEventArgs( "ToolTipText" ) );
		}

		/// <summary>HelpText プロパティ変更時の動作です。</summary>
		protected virtual void OnHelpTextChanged( string oldValue, string newValue ) {
			OnPropertyChanged( new PropertyChangedEventArgs( "HelpText" ) );
		}

		/// <summary>Tag プロパティ変更時の動作です。</summary>
		protected virtual void OnTagChanged( object oldValue, object newValue ) {
			OnPropertyChanged( new PropertyChangedEventArgs( "Tag" ) );
		}

		/// <summary>Parent プロパティ変更時の動作です。</summary>
		protected virtual void OnParentChanged( GkCommandBar.GkCommandItemCollection oldValue, GkCommandBar.GkCommandItemCollection newValue ) {
			// By the time Parent is reported as changed, SetParent has already re-resolved the
			// image references, so handlers see the updated ImageIndex and ImageKey.
			OnPropertyChanged( new PropertyChangedEventArgs( "Parent" ) );
		}
		#endregion

		#region ShouldSerialize Methods

		/// <summary>対応するプロパティをシリアル化する必要があるかどうかを取得します。</summary>
		private bool ShouldSerializeResizeMode() {
			// The designer finds these private ShouldSerialize* methods by name through reflection
			// and writes a property only when it differs from its Default* value.
			return ResizeMode != DefaultResizeMode;
		}

		/// <summary>対応するプロパティをシリアル化する必要があるかどうかを取得します。</summary>
		private bool ShouldSerializeWidthRatio() {
			return WidthRatio != DefaultWidthRatio;
		}

		/// <summary>対応するプロパティをシリアル化する必要があるかどうかを取得します。</summary>
		private bool ShouldSerializeMinWidth() {
			return MinWidth != DefaultMinWidth;
		}

		/// <summary>対応するプロパティをシリアル化する必要があるかどうかを取得します。</summary>
		private bool ShouldSerializeFixedWidth() {
			return FixedWidth != DefaultFixedWidth;
		}

		/// <summary>対応するプロパティをシリアル化する必要があるかどうかを取得します。</summary>
		private bool ShouldSerializePadding() {
			// Padding compares by value, so a new Padding(4,2,4,2) counts as the default and is
			// not serialized.
			return Padding != DefaultPadding;
		}

		/// <summary>対応するプロパティをシリアル化する必要があるかどうかを取得します。</summary>
		private bool ShouldSerializeEnabled() {
			return Enabled != DefaultEnabled;
		}

		/// <summary>対応するプロパティをシリアル化する必要があるかどうかを取得します。</summary>
		private bool ShouldSerializeVisible() {
			return Visible != DefaultVisible;
		}

		/// <summary>対応するプロパティをシリアル化する必要があるかどうかを取得します。</summary>
		private bool ShouldSerializeText() {
			// Text is compared with the runtime type name, so each subclass's default text is
			// judged against its own class name.
			return Text != DefaultText;
		}

		/// <summary>対応するプロパティをシリアル化する必要があるかどうかを取得します。</summary>
		private bool ShouldSerializeTextVisible() {
			return TextVisible != DefaultTextVisible;
		}

		/// <summary>対応するプロパティをシリアル化する必要があるかどうかを取得します。</summary>
		private bool ShouldSerializeHotkey() {
			return Hotkey != DefaultHotkey;
		}

		/// <summary>対応するプロパティをシリアル化する必要があるかどうかを取得します。</summary>
		private bool ShouldSerializeToolTipText() {
			return ToolTipText != DefaultToolTipText;
		}

		/// <summary>対応するプロパティをシリアル化する必要があるかどうかを取得します。</summary>
		private bool ShouldSerializeHelpText() {
			// A null help text is stored as "", so assigning null never makes this differ from the
			// empty default.
			return HelpText != DefaultHelpText;
		}
		#endregion
	}

	#endregion
}
