/*
 * Declares the event-handler delegates, state and option enums, and the single item interface used
 * by the MelveNia.Forms controls. Nothing here holds state or runs logic. Almost every delegate
 * pairs an object sender with a Gk-prefixed event-args type; the plain and virtual list-item
 * Cleared handlers are the exceptions and take ordinary EventArgs. Several state enums copy their
 * numbers from System.Windows.Forms.VisualStyles enums, so a value casts straight across to the
 * library type. Each of those enums then adds one extra state, computed past Disabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using MelveNia.Collections;

namespace MelveNia.Forms
{
    #region delegate

    /// <summary>
    /// ColumnHeaderが追加された時に発生するイベントを表します。
    /// </summary>
    /// <param name="sender">イベントの発生元</param>
    /// <param name="e">パラメタ</param>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ColumnHeaderAddedEventHandler(object sender, GkColumnCollectionEditEventArgs e);

    /// <summary>
    /// ColumnHeaderをクリックした時に発生するイベントを表します。
    /// </summary>
    /// <param name="sender">イベントの発生元</param>
    /// <param name="e">パラメタ</param>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ColumnHeaderClickEventHandler(object sender, GkColumnClickEventArgs e);

    /// <summary>
    /// ColumnHeaderが削除された時に発生するイベントを表します。
    /// </summary>
    /// <param name="sender">イベントの発生元</param>
    /// <param name="e">パラメタ</param>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ColumnHeaderRemovedEventHandler(object sender, GkColumnCollectionEditEventArgs e);

    /// <summary>
    /// ColumnHeaderを再配置した時に発生するイベントを表します。
    /// </summary>
    /// <param name="sender">イベントの発生元</param>
    /// <param name="e">パラメタ</param>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ColumnHeaderReorderedEventHandler(object sender, GkColumnReorderedEventArgs e);

    /// <summary>
    /// ListViewアイテムCheckedプロパティ値を更新した後に発生するイベントを表します。
    /// </summary>    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ItemCheckedEventHandler(object sender, GkItemCheckedEventArgs e);

    /// <summary>
    /// ListViewアイテムのドラッグ開始イベントを表します。
    /// </summary>    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ItemDragEventHandler(object sender, GkItemDragEventArgs e);

    /// <summary>
    /// ListViewアイテムカスタム描画する際に、サブアイテムにイベントハンドラを追加したものを実行する
    /// </summary>    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void CustomDrawSubItemEventHandler(object sender, GkListViewCustomDrawEventArgs e);

    /// <summary>
    /// ColumnHeader列を描画する時に発生するイベントを表します。
    /// </summary>
    /// <param name="sender">イベントの発生元</param>
    /// <param name="e">パラメタ</param>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DrawListViewColumnHeaderEventHandler(object sender, GkDrawListViewColumnHeaderEventArgs e);

    /// <summary>
    /// ListViewItemをリスト描画する時に発生するイベントを表します。
    /// </summary>    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DrawListViewItemEventHandler(object sender, GkDrawListViewItemEventArgs e);

    /// <summary>
    /// ListViewItemを詳細描画する時に発生するイベントを表します。
    /// </summary>    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DrawListViewSubItemEventHandler(object sender, GkDrawListViewSubItemEventArgs e);

    //list item work

    /// <summary>
    /// ListViewItem要素が追加された時に発生するイベントを表します。
    /// </summary>    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ListViewItemAddedEventHandler(object sender, GkItemCollectionEditEventArgs e);

    /// <summary>
    /// ListViewItemのクリア時後に発生するイベント
    /// </summary>    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ListViewItemClearedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// ListViewItem要素が移動された時に発生するイベント
    /// </summary>    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ListViewItemMovedEventHandler(object sender, GkItemCollectionEditEventArgs e);

    /// <summary>
    /// ListViewItem要素が削除された時に発生するイベント
    /// </summary>    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ListViewItemRemovedEventHandler(object sender, GkItemCollectionEditEventArgs e);

    /// <summary>
    /// ListViewItem要素が追加された時に発生するイベント
    /// </summary>    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ListViewItemVirtualAddedEventHandler(object sender, GkItemCollectionEditEventArgs e);

    /// <summary>
    /// ListViewItemのクリア時後に発生するイベント
    /// </summary>    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ListViewItemVirtualClearedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// ListViewItem要素が移動された時に発生するイベント
    /// </summary>    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ListViewItemVirtualMovedEventHandler(object sender, GkItemCollectionEditEventArgs e);

    /// <summary>
    /// ListViewItem要素が削除された時に発生するイベント
    /// </summary>    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ListViewItemVirtualRemovedEventHandler(object sender, GkItemCollectionEditEventArgs e);

    /// <summary>
    /// ListViewItemの選択状態が変更された時に発生するイベント
    /// </summary>    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ListViewItemSelectionChangedEventHandler(object sender, GkListViewItemSelectionChangedEventArgs e);

    /// <summary>
    /// ListViewItemのマウスホバー時に発生するイベント
    /// </summary>    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ListViewItemMouseHoverEventHandler(object sender, GkListViewItemMouseHoverEventArgs e);

    /// <summary>
    /// ListViewSubItem要素が追加された時に発生するイベント
    /// </summary>    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ListViewSubItemAddedEventHandler(object sender, GkSubItemCollectionEditEventArgs e);

    /// <summary>
    /// ListViewSubItem要素がクリアされた時後に発生するイベント
    /// </summary>    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ListViewSubItemClearedEventHandler(object sender, GkSubItemCollectionEditEventArgs e);

    /// <summary>
    /// ListViewSubItem要素が削除された時に発生するイベント
    /// </summary>    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ListViewSubItemRemovedEventHandler(object sender, GkSubItemCollectionEditEventArgs e);

    /// <summary>
    /// ListViewの要素が要求された時に発生するイベント
    /// </summary> 
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void RetrieveVirtualItemEventHandler(object sender, GkRetrieveVirtualItemEventArgs e);

    #endregion

    #region enum

    /// <summary>
    /// GkUrlDropDown、GkAddressBarの強調する文字列の表示位置
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum GkAutoCompleteMode
    {
        /// <summary>TextBoxにあるcomplete機能を使わない</summary>
        None,

        /// <summary>TextBoxにあるsuggest機能を利用する</summary>
        Suggest,

        /// <summary>TextBoxにあるappend機能を利用する</summary>
        Append,

        /// <summary>TextBoxにあるsuggestとappend機能の両方を利用する</summary>
        SuggestAppend
    }

    /// <summary>
    /// GkUrlDropDown、GkAddressBarの利用する入力候補リストの取得方法
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum GkAutoCompleteSource
    {
        /// <summary>アイテムコレクションにセットされた文字列を利用する</summary>
        Items,

        /// <summary>別途セットされた文字列配列を利用する</summary>
        CustomSource
    }

    /// <summary>
    /// GkButtonの状態
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum GkButtonState
    {
        /// <summary>
        /// Values are copied from PushButtonState, so casting a GkButtonState to PushButtonState
        /// keeps Normal, Hot, Pressed and Disabled aligned. Normal is 1 there, so
        /// default(GkButtonState), which is 0, names no member.
        /// </summary>
        Normal = (int)System.Windows.Forms.VisualStyles.PushButtonState.Normal,
        /// <summary>
        /// Hot is 2, the pointer-over state; a cast to PushButtonState yields PushButtonState.Hot.
        /// </summary>
        Hot = (int)System.Windows.Forms.VisualStyles.PushButtonState.Hot,
        /// <summary>
        /// Pressed is 3. Checked below is derived from this number, so renumbering it would move
        /// Checked as well.
        /// </summary>
        Pressed = (int)System.Windows.Forms.VisualStyles.PushButtonState.Pressed,
        /// <summary>
        /// Disabled is 4, the highest of the four values taken from PushButtonState.
        /// </summary>
        Disabled = (int)System.Windows.Forms.VisualStyles.PushButtonState.Disabled,
        /// <summary>
        /// Checked works out to 5 (Pressed 3 plus 2). That places it after Disabled (4), so it
        /// never equals any of the four mapped states and can be told apart by value.
        /// </summary>
        Checked = (int)System.Windows.Forms.VisualStyles.PushButtonState.Pressed + 2
    }

    /// <summary>
    /// カーソル位置のヒットテスト情報
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum GkColumnHeaderHitTestLocations
    {
        /// <summary>いずれでもない</summary>
        None = 0x0000,

        /// <summary>ColumnHeaderの中央</summary>
        Center = 0x0001,

        /// <summary>ColumnHeaderの左端境界線</summary>
        LeftBorder = 0x0002,

        /// <summary>ColumnHeaderの右端境界線</summary>
        RightBorder = 0x0003
    };

    /// <summary>
    /// GkComboBoxの状態
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum GkComboBoxState
    {
        /// <summary>
        /// Values are copied from ComboBoxState, so a cast to ComboBoxState keeps the first four
        /// members aligned. Normal is 1, so the zero default of this enum names no member.
        /// </summary>
        Normal = (int)System.Windows.Forms.VisualStyles.ComboBoxState.Normal,
        /// <summary>
        /// Hot is 2, the pointer-over state, equal to ComboBoxState.Hot.
        /// </summary>
        Hot = (int)System.Windows.Forms.VisualStyles.ComboBoxState.Hot,
        /// <summary>
        /// Pressed is 3. DropDown below is computed from this value.
        /// </summary>
        Pressed = (int)System.Windows.Forms.VisualStyles.ComboBoxState.Pressed,
        /// <summary>
        /// Disabled is 4, the last value ComboBoxState supplies here.
        /// </summary>
        Disabled = (int)System.Windows.Forms.VisualStyles.ComboBoxState.Disabled,
        /// <summary>
        /// DropDown evaluates to 5 (Pressed 3 plus 2), the first number after Disabled.
        /// ComboBoxState defines no member at 5, so this state exists only in GkComboBoxState.
        /// </summary>
        DropDown = (int)System.Windows.Forms.VisualStyles.ComboBoxState.Pressed + 2
    }

    /// <summary>
    /// GkCommandBarのサイズ
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum GkCommandBarIconSize
    {
        /// <summary>小</summary>
        Small,

        /// <summary>大</summary>
        Large
    }

    /// <summary>
    /// Chooses which image list a command bar uses. Menu is 0, Small 1 and Large 2, while
    /// GkCommandBarIconSize has Small 0 and Large 1. A numeric cast between the two enums is
    /// therefore off by one; map them by name.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum GkCommandBarImageListType
    {
        /// <summary>ImageListが無いもの</summary>
        Menu,

        /// <summary>小ImageList</summary>
        Small,

        /// <summary>大ImageList</summary>
        Large
    }

    /// <summary>
    /// GkCommandBarのスタイル
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum GkCommandBarStyle
    {
        /// <summary>メニューバー</summary>
        MenuBar,

        /// <summary>ツールバー</summary>
        ToolBar
    }

    /// <summary>
    /// Handler for command-bar item events; it receives the sender and a GkCommandBarItemEventArgs.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void GkCommandBarItemEventHadler(object sender, GkCommandBarItemEventArgs e);

    /// <summary>
    /// Handler called during custom drawing of a command item; it receives the sender and
    /// GkCommandItemCustomDrawEventArgs.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void GkCommandItemCustomDrawEventHadler(object sender, GkCommandItemCustomDrawEventArgs e);

    /// <summary>
    /// Results a command-item custom-draw handler can report. NotHandled is 0, so an enum left at
    /// its default reports nothing handled. SkipDefault is 2 here, while GkListViewCustomDrawResult
    /// uses 3 for SkipDefault. Values from the two enums must not be interchanged by number.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum GkCommandItemCustomDrawResult : uint
    {
        /// <summary>未処理</summary>
        NotHandled = 0,

        /// <summary>カスタム描画を行い、規定の描画を行う</summary>
        CustonDraw = 0x00000001,

        /// <summary>カスタム描画を行い、規定の描画を行わない。</summary>
        SkipDefault = 0x00000002
    }

    /// <summary>
    /// Sizing rule for a command item, backed by uint. Auto is 0, so an item whose mode was never
    /// set falls back to Auto. Fixed (1) and Rate (2) are single choices, not combinable flags.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum GkCommandItemResizeMode : uint
    {
        /// <summary>標準設定</summary>
        Auto = 0,

        /// <summary>固定長</summary>
        Fixed = 1,

        /// <summary>比例</summary>
        Rate = 2
    }

    /// <summary>
    /// コントロールの描画
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum GkControlFlatStyle
    {
        /// <summary>通常の表示</summary>
        System = 0,

        /// <summary>フラットな表示</summary>
        GkFlat = 1
    }

    /// <summary>
    /// GkDropDownItemの状態
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum GkDropDownItemState
    {
        /// <summary>
        /// Uses the same PushButtonState numbers as GkButtonState. Normal is therefore 1 and a zero
        /// default names no member.
        /// </summary>
        Normal = (int)System.Windows.Forms.VisualStyles.PushButtonState.Normal,
        /// <summary>
        /// Hot is 2, equal to PushButtonState.Hot.
        /// </summary>
        Hot = (int)System.Windows.Forms.VisualStyles.PushButtonState.Hot,
        /// <summary>
        /// Pressed is 3. DroppedDown below is derived from it.
        /// </summary>
        Pressed = (int)System.Windows.Forms.VisualStyles.PushButtonState.Pressed,
        /// <summary>
        /// Disabled is 4, the last value taken from PushButtonState.
        /// </summary>
        Disabled = (int)System.Windows.Forms.VisualStyles.PushButtonState.Disabled,
        /// <summary>
        /// DroppedDown evaluates to 5 (Pressed 3 plus 2). GkButtonState.Checked has the same
        /// number, so an int cast between GkDropDownItemState and GkButtonState turns DroppedDown
        /// into Checked and back.
        /// </summary>
        DroppedDown = (int)System.Windows.Forms.VisualStyles.PushButtonState.Pressed + 2
    }

    /// <summary>
    /// カスタム描画結果
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum GkListViewCustomDrawResult : uint
    {
        /// <summary>未処理</summary>
        NotHandled = 0,

        /// <summary>カスタム描画を行い、規定の描画を行う</summary>
        CustonDraw = 0x00000001,

        /// <summary>カスタム描画を行い、描画後のイベント以外は規定の描画を行う</summary>
        SkipPostPaint = 0x00000002,

        /// <summary>カスタム描画を行い、規定の描画を行わない。</summary>
        SkipDefault = 0x00000003
    }

    /// <summary>
    /// ListViewの項目境界矩形タイプ
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum GkListViewItemRect
    {
        /// <summary>項目全体の境界矩形</summary>
        Bounds = (int)System.Windows.Forms.ItemBoundsPortion.Entire,

        /// <summary>アイコン、状態アイコンのみの境界矩形</summary>
        Icon = (int)System.Windows.Forms.ItemBoundsPortion.Icon,

        /// <summary>ラベルのみの境界矩形</summary>
        Label = (int)System.Windows.Forms.ItemBoundsPortion.Label,

        /// <summary>選択矩形</summary>
        SelectBounds = (int)ItemBoundsPortion.Label + 1
    }

    /// <summary>
    /// GkListViewで縦/横スクロールバーを表示する状態
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum GkScrollBarVisibleMode
    {
        /// <summary>表示</summary>
        Show,

        /// <summary>要求されたら表示</summary>
        ShowIfNeeded,

        /// <summary>非表示</summary>
        Hide
    }

    #endregion

    #region interface

    /// <summary>
    /// Contract for an item shown in a URL drop-down: it supplies an icon and takes part in
    /// measuring and drawing. Each hook receives the sender and the event args and returns a bool
    /// to its caller.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface IGkUrlDropDownItem
    {
        /// <summary>
        /// アイコンイメージを返す
        /// </summary>
        Image Icon { get; }

        /// <summary>
        /// Itemを再評価する際に実行されます。
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベント データを格納しているオブジェクト</param>
        bool OnMeasureItem(object sender, GkMeasureItemEventArgs e);

        /// <summary>
        /// Itemを描画する際に実行されます。
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベント データを格納しているオブジェクト</param>
        bool OnDrawItem(object sender, GkDrawItemEventArgs e);
    }

    #endregion
}
