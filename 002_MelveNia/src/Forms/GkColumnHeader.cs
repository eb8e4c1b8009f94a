/*
 * Extends the list view column header with minimum and maximum widths, a fixed flag, a
 * sort-direction icon drawn in the native header, a visibility switch and XML persistence. Hiding
 * is emulated: the real width is stored in _width, the base width becomes 0 and the column moves
 * to display position 0, and showing restores the width and reinserts the column in front of the
 * next visible one. Native changes happen only once the owning GkListView reports it is
 * initialized; before that, or in design mode, setters only store fields, and InitializeComponent
 * later applies the stored sort order and visibility once. XmlSerialize and XmlDeserialize handle
 * the same elements in the same order.
 */
using MelveNia.InteropServices;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace MelveNia.Forms {
	/// <summary>
	/// カラムの最大幅・最小幅の設定や、テキストのソート表示（昇順・降順）を示すことができる ColumnHeader です。
	/// このクラスは自動レイアウトをサポートしていません。
	/// </summary>
	[global::System.Serializable()]
	[global::System.Runtime.InteropServices.ComVisible(false)]
	[global::System.ComponentModel.DesignTimeVisible(false)]
	[global::System.Diagnostics.DebuggerDisplay("Index = {Index}, Text = {Text}")]
	[global::System.ComponentModel.TypeConverter(typeof(global::System.ComponentModel.ExpandableObjectConverter))]
	public class GkColumnHeader : ColumnHeader, IXmlSerializable {
		/// <summary>
		/// Set by InitializeComponent after it has pushed the stored sort order and visibility to
		/// the list view, so that work is done only once per instance.
		/// </summary>
		bool _isInitialized;
		/// <summary>
		/// Only the explicit flag; the Fixed getter also reports true for hidden columns and for
		/// equal nonzero limits.
		/// </summary>
		bool _fixed;
		/// <summary>
		/// 0 means no lower limit.
		/// </summary>
		int _minWidth;
		/// <summary>
		/// 0 means no upper limit, so Fixed treats MinWidth equal to MaxWidth as fixed only when
		/// both are above 0.
		/// </summary>
		int _maxWidth;
		bool _visible;
		SortOrder _sortOrder;
		bool _clickable;
		/// <summary>
		/// Remembered width: holds the width to restore while the column is hidden (base width 0)
		/// and is what XML stores for a hidden column.
		/// </summary>
		int _width;

		/// <summary>
		/// GkColumnHeader クラスの新しいインスタンスを初期化します。
		/// </summary>
		public GkColumnHeader() {
			// These fields are set before Width below, because SetWidth only writes the base width
			// when _visible is already true.
			_fixed = false;
			_minWidth = 0;
			_maxWidth = 0;
			_visible = true;
			_sortOrder = SortOrder.None;
			_clickable = true;
			// Goes through SetWidth, so both the base width and _width become 90.
			this.Width = 90;
			this.Text = "GkColumnHeader";
		}

		/// <summary>
		/// 指定した System.Windows.Forms.ColumnHeader クラスに基づいて、GkColumnHeader クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="column">GkColumnHeader クラスの初期化に使用する System.Windows.Forms.ColumnHeader クラスの新しいインスタンス。</param>
		public GkColumnHeader(ColumnHeader column)
			: this() {
			// Writes go straight to the base members, bypassing SetWidth, so _width keeps the 90
			// set by this() while the base width takes the copied value.
			base.ImageIndex = column.ImageIndex;
			base.ImageKey = column.ImageKey;
			this.Name = column.Name;
			this.Tag = column.Tag;
			base.Text = column.Text;
			base.TextAlign = column.TextAlign;
			base.Width = column.Width;
		}

		/// <summary>
		/// 指定した GkColumnHeader クラスに基づいて、GkColumnHeader クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="column">GkColumnHeader クラスの初期化に使用する GkColumnHeader クラスの新しいインスタンス。</param>
		public GkColumnHeader(GkColumnHeader column)
			: this((ColumnHeader)column) {
			// The extra fields are copied after the base members; _width and _isInitialized are
			// not copied, so the copy starts uninitialized.
			_fixed = column._fixed;
			_minWidth = column._minWidth;
			_maxWidth = column._maxWidth;
			_visible = column._visible;
			_sortOrder = column._sortOrder;
			_clickable = column._clickable;
		}

		/// <summary>
		/// 指定したテキストの表示に基づいて、GkColumnHeader クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="text">コントロールに関連付けられたテキスト。</param>
		public GkColumnHeader(string text)
			: this() {
			// Sets the base text directly; the default constructor has already run and set width
			// 90.
			base.Text = text;
		}

		/// <summary>
		/// 指定したテキストの表示および幅に基づいて、GkColumnHeader クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="text">コントロールに関連付けられたテキスト。</param>
		/// <param name="width">カラムの幅。。</param>
		public GkColumnHeader(string text, int width)
			: this() {
			base.Text = text;
			// Base width is set directly, so _width stays 90 until the column is hidden or Width
			// is assigned.
			base.Width = width;
		}

		/// <summary>
		/// 指定したテキストの表示に基づいて、GkColumnHeader クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="key">コントロールに関連付けられたキー。</param>
		/// <param name="text">コントロールに関連付けられたテキスト。</param>
		public GkColumnHeader(string key, string text)
			: this() {
			// Name acts as the key, as in the ListView column collection.
			this.Name = key;
			base.Text = text;
		}

		/// <summary>
		/// 指定したテキストの表示、横幅および列の水平方向の配置に基づいて、GkColumnHeader クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="text">コントロールに関連付けられたテキスト。</param>
		/// <param name="width">カラムの幅。</param>
		/// <param name="textAlign">GkColumnHeader に表示されたテキストの水平方向の配置。</param>
		public GkColumnHeader(string text, int width, HorizontalAlignment textAlign)
			: this() {
			base.Text = text;
			base.Width = width;
			base.TextAlign = textAlign;
		}

		/// <summary>
		/// 指定したテキストの表示および横幅に基づいて、GkColumnHeader クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="key">コントロールに関連付けられたキー。</param>
		/// <param name="text">コントロールに関連付けられたテキスト。</param>
		/// <param name="width">カラムの幅。。</param>
		public GkColumnHeader(string key, string text, int width)
			: this() {
			this.Name = key;
			base.Text = text;
			base.Width = width;
		}

		/// <summary>
		/// 指定したテキストの表示、横幅、カラムのテキストまたはイメージの配置およびカラムのイメージのインデックスに基づいて、
		/// GkColumnHeader クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="key">コントロールに関連付けられたキー。</param>
		/// <param name="text">コントロールに関連付けられたテキスト。</param>
		/// <param name="width">カラムの幅。</param>
		/// <param name="textAlign">カラムのテキストまたはイメージの配置。</param>
		/// <param name="imageIndex">ListView イメージ リスト内のカラムのイメージのインデックス。</param>
		public GkColumnHeader(string key, string text, int width, HorizontalAlignment textAlign, int imageIndex)
			: this() {
			this.Name = key;
			base.Text = text;
			base.Width = width;
			base.TextAlign = textAlign;
			// ImageIndex is set last; in WinForms, setting ImageIndex and ImageKey each replace
			// the other, so only one image reference stays.
			base.ImageIndex = imageIndex;
		}

		/// <summary>
		/// 指定したテキストの表示、横幅、カラムのテキストまたはイメージの配置およびカラムのイメージのキーに基づいて、
		/// GkColumnHeader クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="key">コントロールに関連付けられたキー。</param>
		/// <param name="text">コントロールに関連付けられたテキスト。</param>
		/// <param name="width">カラムの幅。</param>
		/// <param name="textAlign">カラムのテキストまたはイメージの配置。</param>
		/// <param name="imageKey">ListView イメージ リスト内のカラムのイメージのキー。</param>
		public GkColumnHeader(string key, string text, int width, HorizontalAlignment textAlign, string imageKey)
			: this() {
			this.Name = key;
			base.Text = text;
			base.Width = width;
			base.TextAlign = textAlign;
			// As with the index overload, the image key is the last image setting applied.
			base.ImageKey = imageKey;
		}

		/// <summary>
		/// カラムの表示上の順番を示します。
		/// </summary>
		/// <exception cref="ArgumentException">指定したプロパティ値が期待される範囲内の値ではありません。</exception>
		[global::System.ComponentModel.Category("動作")]
		[global::System.ComponentModel.Description("カラムの表示上の順番を示します。")]
		public virtual new int DisplayIndex {
			// Forwards to the base without checks; SetVisible also writes base.DisplayIndex
			// directly when hiding or showing.
			get { return base.DisplayIndex; }
			set { base.DisplayIndex = value; }
		}

		/// <summary>
		/// カラムの幅を固定するかどうかを示す値を取得または設定します。
		/// </summary>
		[global::System.ComponentModel.Category("デザイン")]
		[global::System.ComponentModel.Description("カラムの幅を固定するかどうかを示します。")]
		[global::System.ComponentModel.DefaultValue(false)]
		public virtual bool Fixed {
			// True if any of three holds: the explicit flag, the column is hidden, or both limits
			// are equal and above 0. E.g. MinWidth 80 and MaxWidth 80 give true; 0 and 0 give
			// false unless the flag is set.
			get { return _fixed || !_visible || (_minWidth > 0 && _minWidth == _maxWidth); }
			set { _fixed = value; }
		}

		/// <summary>
		/// コントロールで使用するイメージのインデックスを取得または設定します。
		/// </summary>
		/// <exception cref="ArgumentException">指定したプロパティ値が期待される範囲内の値ではありません。</exception>
		[global::System.ComponentModel.Category("表示")]
		[global::System.ComponentModel.Description("カラムで使用するイメージのインデックスです。")]
		[global::System.ComponentModel.DefaultValue(-1)]
		[global::System.ComponentModel.RefreshProperties(global::System.ComponentModel.RefreshProperties.Repaint)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[global::System.ComponentModel.Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(global::System.Drawing.Design.UITypeEditor))]
		public virtual new int ImageIndex {
			// Pass-through to the base; no extra state is kept.
			get { return base.ImageIndex; }
			set { base.ImageIndex = value; }
		}

		/// <summary>
		/// コントロールで使用するイメージのキーを取得または設定します。
		/// </summary>
		/// <exception cref="ArgumentException">指定したプロパティ値が期待される範囲内の値ではありません。</exception>
		[global::System.ComponentModel.Category("表示")]
		[global::System.ComponentModel.Description("カラムで使用するイメージのキーです。")]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.ComponentModel.RefreshProperties(global::System.ComponentModel.RefreshProperties.Repaint)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[global::System.ComponentModel.Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(global::System.Drawing.Design.UITypeEditor))]
		[global::System.ComponentModel.TypeConverter(typeof(global::System.Windows.Forms.ImageKeyConverter))]
		public virtual new string ImageKey {
			get { return base.ImageKey; }
			set { base.ImageKey = value; }
		}

		/// <summary>
		/// GkColumnHeader カラムヘッダの最小幅を取得または設定します。
		/// </summary>
		/// <exception cref="ArgumentSmallOfSizeException">プロパティを <paramref name="value"/> に設定しようとしました。しかし、0 未満に設定できません。</exception>
		[global::System.ComponentModel.Category("配置")]
		[global::System.ComponentModel.Description("カラムヘッダの最小幅です。")]
		[global::System.ComponentModel.DefaultValue(0)]
		public virtual int MinWidth {
			// Validation and design-time adjustment happen in SetMinWidth.
			get { return _minWidth; }
			set { SetMinWidth(value); }
		}

		/// <summary>
		/// GkColumnHeader カラムヘッダの最大幅を取得または設定します。
		/// </summary>
		/// <exception cref="ArgumentSmallOfSizeException">プロパティを <paramref name="value"/> に設定しようとしました。しかし、0 未満に設定できません。</exception>
		[global::System.ComponentModel.Category("配置")]
		[global::System.ComponentModel.Description("カラムヘッダの最大幅です。")]
		[global::System.ComponentModel.DefaultValue(0)]
		public virtual int MaxWidth {
			get { return _maxWidth; }
			// Validation and design-time adjustment happen in SetMaxWidth.
			set { SetMaxWidth(value); }
		}

		/// <summary>
		/// カラムヘッダに関連づけられたテキストのソートの方向を示すアイコンを取得または設定します。
		/// </summary>
		[global::System.ComponentModel.Category("表示")]
		[global::System.ComponentModel.Description("ソートの方向を示すアイコンです。詳細ビューのみで表示されます。")]
		[global::System.ComponentModel.DefaultValue(SortOrder.None)]
		public virtual global::System.Windows.Forms.SortOrder SortOrder {
			get { return _sortOrder; }
			// SetSortOrder stores the value and, once the parent is initialized, updates the icon
			// in the native header.
			set { SetSortOrder(value); }
		}

		/// <summary>
		/// コントロールに関連付けられたテキストを取得または設定します。
		/// </summary>
		[global::System.ComponentModel.Category("表示")]
		[global::System.ComponentModel.Description("コントロールに関連付けられたテキストです。")]
		[global::System.ComponentModel.DefaultValue("GkColumnHeader")]
		public virtual new string Text {
			get { return base.Text; }
			set { base.Text = value; }
		}

		/// <summary>
		/// GkColumnHeader に表示されたテキストの水平方向の配置を取得または設定します。
		/// </summary>
		/// <exception cref="ArgumentException">指定したプロパティ値が期待される範囲内の値ではありません。</exception>
		[global::System.ComponentModel.Category("表示")]
		[global::System.ComponentModel.Description("カラムヘッダに表示されたテキストの水平方向の配置です。")]
		[global::System.ComponentModel.DefaultValue(HorizontalAlignment.Left)]
		public virtual new HorizontalAlignment TextAlign {
			get { return base.TextAlign; }
			set { base.TextAlign = value; }
		}

		/// <summary>
		/// GkColumnHeader カラムヘッダの表示・非表示を取得または設定します。
		/// </summary>
		[global::System.ComponentModel.Category("動作")]
		[global::System.ComponentModel.Description("カラムヘッダの表示・非表示を示します。")]
		[global::System.ComponentModel.DefaultValue(true)]
		public virtual bool Visible {
			get { return _visible; }
			set { SetVisible(value); }
		}

		/// <summary>
		/// GkColumnHeader カラムヘッダの横幅を取得または設定します。
		/// </summary>
		[global::System.ComponentModel.Category("配置")]
		[global::System.ComponentModel.Description("カラムヘッダの横幅です。")]
		[global::System.ComponentModel.DefaultValue(90)]
		public virtual new int Width {
			// Reads the real base width, which is 0 while the column is hidden; the setter goes
			// through SetWidth, which also updates the remembered width.
			get { return base.Width; }
			set { SetWidth(value); }
		}

		/// <summary>
		/// GkColumnHeader の表示領域を取得します。
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual Rectangle Bounds {
			get {
				// An empty rectangle is returned for hidden or zero-width columns, columns outside
				// an initialized GkListView, and any view other than Details.
				if(!_visible || base.Width <= 0 || !IsParentInitialized() || ListView.View != View.Details) { return new Rectangle(); }
				// Starts from the whole header area and moves right by each column that comes
				// before this one in display order.
				Rectangle bounds = ListView.ColumnHeaderBounds;
				List<GkColumnHeader> columns = ListView.GetColumnsOfDisplayOrder(false);
				foreach(GkColumnHeader item in columns) {
					if(this.Index == item.Index) {
						// Example: if columns of width 100 and 60 come first, X is the header's X
						// plus 160 and Width is this column's width.
						bounds.Width = base.Width;
						return bounds;
					}
					bounds.X += item.Width;
				}
				// Reached only if this column is not in the list returned by
				// GetColumnsOfDisplayOrder.
				return new Rectangle();
			}
		}

		/// <summary>
		/// GkColumnHeader をクリック出来るかどうかを示す値を取得または設定します。
		/// </summary>
		[global::System.ComponentModel.Category("動作")]
		[global::System.ComponentModel.Description("カラムヘッダをクリック可能かどうかを示します。")]
		[global::System.ComponentModel.DefaultValue(true)]
		public virtual bool Clickable {
			get { return _clickable; }
			set { _clickable = value; }
		}

		/// <summary>
		/// GkColumnHeader が含まれている GkListView コントロールを取得します。
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		public virtual new GkListView ListView {
			// Null when the column is in no list view or its owner is not a GkListView; callers
			// here check this through IsParentInitialized.
			get { return base.ListView as GkListView; }
		}

		/// <summary>
		/// GkColumnHeader クラスの初期化が完了しているかどうかを示す値を取得します。
		/// </summary>
		protected bool IsInitialized {
			get { return _isInitialized; }
		}

		/// <summary>
		/// 現在の文字列を文字列形式で表します。
		/// </summary>
		/// <returns>現在の文字列を表す文字列。</returns>
		public override string ToString() {
			string addText = "";
			// Tested before Fixed because Fixed is also true for every hidden column; a hidden
			// column shows only the hidden suffix.
			if(!_visible) { addText = " (非表示)"; }
			else if(Fixed) { addText = " (固定)"; }
			return string.Format("{0}{1}", base.Text, addText);
		}

		/// <summary>
		/// GkColumnHeader 以外のすべてのカラムヘッダより指定したソートオーダーを設定します。
		/// </summary>
		/// <param name="sortOrder">カラムヘッダに関連づけられたテキストのソート方法を定義する System.Windows.Forms.SortOrder 値の 1 つ。</param>
		public virtual void ResetSortOrder(SortOrder sortOrder) {
			// Each element is cast to GkColumnHeader, and ListView must not be null. Other columns
			// go through their SortOrder setter, which clears their icon when the parent is
			// initialized.
			foreach(GkColumnHeader item in ListView.Columns) {
				if(item.Index == this.Index) { continue; }
				item.SortOrder = SortOrder.None;
			}
			// This column is set after the others, so at most this column keeps a sort order when
			// the loop finishes.
			this.SetSortOrder(sortOrder);
		}

		/// <summary>
		/// GkColumnHeader 以外のカラムを反転したソートオーダーにし、
		/// 自身の SortOrder を指定します。
		/// 指定する値が System.Windows.Forms.SortOrder.None の場合は、降順指定になります。
		/// </summary>
		/// <returns>カラムヘッダに関連づけられたテキストのソート方法を定義する System.Windows.Forms.SortOrder 値の 1 つ。</returns>
		public virtual SortOrder ReversalSortOrder() {
			// None and Descending both lead to Ascending; only Ascending leads to Descending.
			// Every other column is reset to None through ResetSortOrder.
			switch(_sortOrder) {
				case SortOrder.None:
					this.ResetSortOrder(SortOrder.Ascending);
					break;
				case SortOrder.Ascending:
					this.ResetSortOrder(SortOrder.Descending);
					break;
				case SortOrder.Descending:
					this.ResetSortOrder(SortOrder.Ascending);
					break;
			}
			// Returns the order just set, so callers can sort their items to match.
			return _sortOrder;
		}

		/// <summary>
		/// GkColumnHeader クラスを初期化します。
		/// </summary>
		protected internal virtual void InitializeComponent() {
			if(!_isInitialized) {
				SetSortOrder(_sortOrder);
				SetVisible(_visible);
				_isInitialized = true;
			}
		}

		/// <summary>
		/// 親インスタンスがすべて初期化されているかどうかを判断します。
		/// </summary>
		/// <returns>親インスタンスがすべて初期化されているかどうかを示す値。</returns>
		protected virtual bool IsParentInitialized() {
			// Both checks are needed: a column in a plain ListView or in no list view gives null
			// here and counts as not initialized.
			return this.ListView != null && this.ListView.IsInitialized;
		}

		/// <summary>
		/// No schema is supplied; the element layout is defined by XmlSerialize.
		/// </summary>
		XmlSchema IXmlSerializable.GetSchema() {
			return null;
		}

		void IXmlSerializable.ReadXml(XmlReader reader) {
			// An empty element carries no settings, so all current values stay as they are.
			if(reader.IsEmptyElement) { return; }
			using(XmlHelper.ReadStartElement(reader)) {
				// XmlDeserialize runs inside the scope of the outer start element.
				XmlDeserialize(reader);
			}
		}

		void IXmlSerializable.WriteXml(XmlWriter writer) {
			XmlSerialize(writer);
		}

		/// <summary>
		/// XML 表現から GkColumnHeader の設定を読み込みます。
		/// </summary>
		/// <param name="reader">読み込み元の XmlReader。</param>
		protected virtual void XmlDeserialize(XmlReader reader) {
			// Elements are read in the same order XmlSerialize writes them; adding a setting needs
			// the same change in both methods.
			XmlSerializer intSerializer = new XmlSerializer(typeof(int));
			XmlSerializer boolSerializer = new XmlSerializer(typeof(bool));
			XmlSerializer stringSerializer = new XmlSerializer(typeof(string));
			using(XmlHelper.ReadStartElement(reader, "ImageIndex")) {
				base.ImageIndex = (int)intSerializer.Deserialize(reader);
			}
			using(XmlHelper.ReadStartElement(reader, "ImageKey")) {
				base.ImageKey = stringSerializer.Deserialize(reader) as string;
			}
			using(XmlHelper.ReadStartElement(reader, "Name")) {
				this.Name = stringSerializer.Deserialize(reader) as string;
			}
			using(XmlHelper.ReadStartElement(reader, "Text")) {
				base.Text = stringSerializer.Deserialize(reader) as string;
			}
			using(XmlHelper.ReadStartElement(reader, "TextAlign")) {
				base.TextAlign = (HorizontalAlignment)new XmlSerializer(typeof(HorizontalAlignment)).Deserialize(reader);
			}
			using(XmlHelper.ReadStartElement(reader, "Tag")) {
				// Tag is read back through a serializer for object.
				this.Tag = new XmlSerializer(typeof(object)).Deserialize(reader);
			}
			using(XmlHelper.ReadStartElement(reader, "Fixed")) {
				// Fields are set directly, with no native update; if InitializeComponent has not
				// run yet it applies the stored sort order and visibility later.
				_fixed = (bool)boolSerializer.Deserialize(reader);
			}
			using(XmlHelper.ReadStartElement(reader, "MinWidth")) {
				_minWidth = (int)intSerializer.Deserialize(reader);
			}
			using(XmlHelper.ReadStartElement(reader, "MaxWidth")) {
				_maxWidth = (int)intSerializer.Deserialize(reader);
			}
			using(XmlHelper.ReadStartElement(reader, "Width")) {
				// Read into the remembered width, not the base width; the base width is set once
				// visibility is known.
				_width = (int)intSerializer.Deserialize(reader);
			}
			using(XmlHelper.ReadStartElement(reader, "Visible")) {
				_visible = (bool)boolSerializer.Deserialize(reader);
			}
			using(XmlHelper.ReadStartElement(reader, "SortOrder")) {
				_sortOrder = (SortOrder)new XmlSerializer(typeof(SortOrder)).Deserialize(reader);
			}
			// Example: Width 120 with Visible false gives base width 0 and _width 120, so a later
			// show restores 120.
			base.Width = _visible ? _width : 0;
		}

		/// <summary>
		/// GkColumnHeader の設定を XML 表現に書き込みます。
		/// </summary>
		/// <param name="writer">書き込み先の XmlWriter。</param>
		protected virtual void XmlSerialize(XmlWriter writer) {
			// Writes the same element names, in the same order, that XmlDeserialize reads.
			XmlSerializer intSerializer = new XmlSerializer(typeof(int));
			XmlSerializer boolSerializer = new XmlSerializer(typeof(bool));
			XmlSerializer stringSerializer = new XmlSerializer(typeof(string));
			using(XmlHelper.WriteStartElement(writer, "ImageIndex")) {
				intSerializer.Serialize(writer, base.ImageIndex);
			}
			using(XmlHelper.WriteStartElement(writer, "ImageKey")) {
				stringSerializer.Serialize(writer, base.ImageKey);
			}
			using(XmlHelper.WriteStartElement(writer, "Name")) {
				stringSerializer.Serialize(writer, this.Name);
			}
			using(XmlHelper.WriteStartElement(writer, "Text")) {
				stringSerializer.Serialize(writer, base.Text);
			}
			using(XmlHelper.WriteStartElement(writer, "TextAlign")) {
				new XmlSerializer(typeof(HorizontalAlignment)).Serialize(writer, base.TextAlign);
			}
			using(XmlHelper.WriteStartElement(writer, "Tag")) {
				// Tag is written through a serializer for object.
				new XmlSerializer(typeof(object)).Serialize(writer, this.Tag);
			}
			using(XmlHelper.WriteStartElement(writer, "Fixed")) {
				boolSerializer.Serialize(writer, _fixed);
			}
			using(XmlHelper.WriteStartElement(writer, "MinWidth")) {
				intSerializer.Serialize(writer, _minWidth);
			}
			using(XmlHelper.WriteStartElement(writer, "MaxWidth")) {
				intSerializer.Serialize(writer, _maxWidth);
			}
			using(XmlHelper.WriteStartElement(writer, "Width")) {
				// A hidden column's base width is 0, so its remembered width is written instead; a
				// visible column writes its real width.
				intSerializer.Serialize(writer, Visible ? base.Width : _width);
			}
			using(XmlHelper.WriteStartElement(writer, "Visible")) {
				boolSerializer.Serialize(writer, _visible);
			}
			using(XmlHelper.WriteStartElement(writer, "SortOrder")) {
				// The stored sort order is written, not read back from the native header.
				new XmlSerializer(typeof(SortOrder)).Serialize(writer, _sortOrder);
			}
		}

		private void SetMinWidth(int minWidth) {
			// Zero is allowed and means no lower limit.
			if(minWidth < 0) { throw new ArgumentSmallOfSizeException("MinWidth は 0 未満に設定できません。"); }
			// Width and MaxWidth are adjusted only in design mode with an initialized parent;
			// otherwise only the new value is stored. Example: MinWidth 120 with Width 90 and
			// MaxWidth 100 gives Width 120 and MaxWidth 120.
			if(ComponentHelper.IsInDesignMode && IsParentInitialized()) {
				if(minWidth > base.Width) { base.Width = minWidth; }
				if(_maxWidth > 0 && minWidth > _maxWidth) { _maxWidth = minWidth; }
			}
			// Stored last, so the checks above compare against the earlier limits.
			_minWidth = minWidth;
		}

		private void SetMaxWidth(int maxWidth) {
			// Zero is allowed and means no upper limit.
			if(maxWidth < 0) { throw new ArgumentSmallOfSizeException("MaxWidth は 0 未満に設定できません。"); }
			if(ComponentHelper.IsInDesignMode && IsParentInitialized()) {
				// Keeps Width ≤ MaxWidth and MinWidth ≤ MaxWidth while designing. E.g. MaxWidth 50
				// with Width 90 and MinWidth 60 gives Width 50 and MinWidth 50. A MaxWidth of 0
				// means no upper limit and changes neither.
				if(maxWidth > 0 && maxWidth < base.Width) { base.Width = maxWidth; }
				if(maxWidth > 0 && maxWidth < _minWidth) { _minWidth = maxWidth; }
			}
			// Stored last, after any design-time change to Width and MinWidth.
			_maxWidth = maxWidth;
		}

		private void SetSortOrder(SortOrder sortOrder) {
			// Without an initialized parent only the field is stored, and InitializeComponent
			// applies it later.
			if(IsParentInitialized()) {
				HDITEM item = new HDITEM();
				// This message to the list view handle gives the header handle; if it is zero the
				// native update is skipped and only the field is stored.
				IntPtr header = NativeMethods.SendMessage(base.ListView.Handle, 0x101F, IntPtr.Zero, IntPtr.Zero);
				if(header != IntPtr.Zero) {
					item.mask = HDI.FORMAT;
					// Reads this column's current format flags into item, so the write below
					// changes only the format.
					NativeMethods.SendMessage(header, 0x120B, this.Index, ref item);
					// Masks the format with HDF.ORDER_MASK before the new sort flag is added; for
					// None no sort flag is added.
					item.fmt &= HDF.ORDER_MASK;
					switch(sortOrder) {
						case SortOrder.Ascending:
							item.fmt |= HDF.SORTUP;
							break;
						case SortOrder.Descending:
							item.fmt |= HDF.SORTDOWN;
							break;
						case SortOrder.None:
							break;
					}
					// Writes the changed format back for this column's index.
					NativeMethods.SendMessage(header, 0x120C, this.Index, ref item);
				}
			}
			// Always stored, even when the native update was skipped.
			_sortOrder = sortOrder;
		}

		private void SetVisible(bool visible) {
			// In design mode, or before the parent is initialized, only the flag is stored; no
			// width or display position changes.
			if(ComponentHelper.IsInDesignMode || !IsParentInitialized()) {
				_visible = visible;
				return;
			}
			// Only two cases act: showing a column whose base width is 0, and hiding one whose
			// base width is above 0. Other requests change nothing.
			if(visible
			&& base.Width == 0) {
				GkColumnHeader firstItem = null;
				bool isAfter = false;
				// Walk the columns in real order. The first visible column after this one becomes
				// the neighbour this column goes in front of.
				foreach(GkColumnHeader item in ListView.GetColumnsOfRealOrder()) {
					if(isAfter && item.Visible) {
						firstItem = item;
						break;
					}
					isAfter |= item == this;
				}
				// Example: with real order A, this, B hidden, C visible at DisplayIndex 3, this
				// column gets DisplayIndex 2. With no visible column after it, it goes to the last
				// position.
				if(firstItem == null) {
					base.DisplayIndex = ListView.Columns.Count - 1;
				}
				else {
					base.DisplayIndex = firstItem.DisplayIndex - 1;
				}
				_visible = true;
				// Restores the width remembered when the column was hidden.
				base.Width = _width;
			}
			else if(!visible
			&& base.Width > 0) {
				_visible = false;
				// Saved before the base width is zeroed, so showing the column again and
				// XmlSerialize can use it.
				_width = base.Width;
				base.Width = 0;
				// Hidden columns are moved to display position 0.
				base.DisplayIndex = 0;
			}
		}

		private void SetWidth(int width) {
			// Outside design mode negative values are accepted and passed on to the base width.
			if(ComponentHelper.IsInDesignMode && width < 0) { throw new ArgumentSmallOfSizeException("Width は 0 未満に設定できません。"); }
			// While hidden (real width 0) only the remembered width changes, so the column stays
			// hidden and opens at the new width later. A visible column at width 0 is widened.
			if(_visible || base.Width > 0) {
				base.Width = width;
			}
			// For a negative request, _width records the base width that results, not the negative
			// value.
			if(width >= 0) {
				_width = width;
			}
			else {
				_width = base.Width;
			}
		}
	}
}
