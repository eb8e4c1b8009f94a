/*
 * Declares Win32 numeric constants, flag enums, plain structs and two global hook callback
 * delegates for platform-invoke calls, with numbers fixed by the Windows API. Some names share a
 * value, such as CDRF.NOTIFYITEMDRAW and NOTIFYSUBITEMDRAW (both 0x20) and HDI.HEIGHT and WIDTH,
 * so a switch cannot hold case labels for both. Some flags are themselves combinations:
 * CDDS.ITEMPREPAINT is 0x10000 | PREPAINT, and HDF.ORDER_MASK clears only SORTDOWN (0x200) and
 * SORTUP (0x400). The structs carry no layout attribute, so C# sequential layout applies and field
 * order must match the native structure.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MelveNia.InteropServices
{
    #region enum

    /// <summary>
    /// 背景色モード
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum BackMode
    {
        /// <summary>不明</summary>
        UNKNOWN = 0,

        /// <summary>透明</summary>
        TRANSPARENT = 1,

        /// <summary>不透明</summary>
        OPAQUE = 2
    }

    /// <summary>
    /// GDI APIで使用するモード
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum BackgroundMode
    {
        /// <summary>透明</summary>
        TRANSPARENT = 1,

        /// <summary>不透明</summary>
        OPAQUE = 2
    }

    /// <summary>
    /// Bits match the Win32 BST_ button-state values, and each member is a distinct bit, so states
    /// combine. For example, CHECKED | FOCUS is 0x9. The type lacks [Flags], so ToString on a
    /// combination prints the number instead of the names. The highest bit, 0x200, fits easily in
    /// the ushort backing type.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum ButtonState : ushort
    {
        /// <summary>チェックされている状態</summary>
        CHECKED = 0x0001,

        /// <summary>不確定状態</summary>
        INDETERMINATE = 0x0002,

        /// <summary>押下状態</summary>
        PUSHED = 0x0004,

        /// <summary>フォーカスがある状態</summary>
        FOCUS = 0x0008,

        /// <summary>カーソルが乗っている状態</summary>
        HOT = 0x0200
    }

    /// <summary>
    /// CustomDrawフラグ
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [Flags]
    public enum CDDS : uint
    {
        /// <summary>事前の描画</summary>
        PREPAINT = 0x00000001,

        /// <summary>事後の描画</summary>
        POSTPAINT = 0x00000002,

        /// <summary>事前の更新</summary>
        PREERASE = 0x00000003,

        /// <summary>事後の更新</summary>
        POSTERASE = 0x00000004,

        /// <summary>ITEM.事前の描画</summary>
        ITEMPREPAINT = 0x00010001,

        /// <summary>SUBITEM.事前の描画</summary>
        SUBITEMPREPAINT = 0x00030001,

        /// <summary>ITEM.事後の描画</summary>
        ITEMPOSTPAINT = 0x00010002,

        /// <summary>ITEM.事前の更新</summary>
        ITEMPREERASE = 0x00010003,

        /// <summary>ITEM.事後の更新</summary>
        ITEMPOSTERASE = 0x00010004
    }

    /// <summary>
    /// CustomDrawアイテム状態フラグ
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [Flags]
    public enum CDIS : uint
    {
        /// <summary>状態フラグ：選択</summary>
        SELECTED = 0x0001,

        /// <summary>状態フラグ：灰色</summary>
        GRAYED = 0x0002,

        /// <summary>状態フラグ：無効</summary>
        DISABLED = 0x0004,

        /// <summary>状態フラグ：チェック</summary>
        CHECKED = 0x0008,

        /// <summary>状態フラグ：フォーカス</summary>
        FOCUS = 0x0010,

        /// <summary>状態フラグ：デフォルト</summary>
        DEFAULT = 0x0020,

        /// <summary>状態フラグ：HOTアイテム</summary>
        HOT = 0x0040,

        /// <summary>状態フラグ：印を付ける</summary>
        MARKED = 0x0080,

        /// <summary>状態フラグ：不確定</summary>
        INDETERMINATE = 0x0100,

        /// <summary>状態フラグ：ショートカットキーのテキストを表示する</summary>
        SHOWKEYBOARDCUES = 0x0200,

        /// <summary>状態フラグ：ニアユーザー:Win2000以降のみ</summary>
        NEARHOT = 0x0400,

        /// <summary>状態フラグ：反対側からのアイテムサポート:Win2000以降のみ</summary>
        OTHERSIDEHOT = 0x0800,

        /// <summary>状態フラグ：ドロップターゲットとして強調表示する</summary>
        DROPHILITED = 0x1000
    }

    /// <summary>
    /// CustomDrawアイテム戻り値フラグ
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [Flags]
    public enum CDRF : uint
    {
        /// <summary>戻り値フラグ：既定の処理</summary>
        DODEFAULT = 0x00000000,

        /// <summary>戻り値フラグ：更新</summary>
        DOERASE = 0x00000008,

        /// <summary>戻り値フラグ：アイテム描画の通知を送信</summary>
        NOTIFYITEMDRAW = 0x00000020,

        /// <summary>戻り値フラグ：アイテム更新の通知を送信</summary>
        NOTIFYITEMERASE = 0x00000080,

        /// <summary>戻り値フラグ：アイテム更新後の通知を送信</summary>
        NOTIFYPOSTERASE = 0x00000040,

        /// <summary>戻り値フラグ：アイテム描画後の通知を送信</summary>
        NOTIFYPOSTPAINT = 0x00000010,

        /// <summary>戻り値フラグ：フォントを変更している</summary>
        NEWFONT = 0x00000002,

        /// <summary>戻り値フラグ：サブアイテムをペイントする通知を送信（リポートビュー)</summary>
        NOTIFYSUBITEMDRAW = 0x00000020,

        /// <summary>戻り値フラグ：既定のペイントが行われないことを示す</summary>
        SKIPDEFAULT = 0x00000004,

        /// <summary>戻り値フラグ：ペイント後のアイテム描画の通知を送信しない</summary>
        SKIPPOSTPAINT = 0x00000100
    }

    /// <summary>
    /// コンボボックスの情報
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public struct COMBOBOXINFO
    {
        /// <summary>構造体サイズ</summary>
        public int cbSize;

        /// <summary>エディット部分の矩形</summary>
        public RECT rcItem;

        /// <summary>ドロップダウンボタンの矩形</summary>
        public RECT rcButton;

        /// <summary>ドロップダウンボタンの状態</summary>
        public ComboBoxButtonState buttonState;

        /// <summary>コンボボックスのハンドル</summary>
        public IntPtr hwndCombo;

        /// <summary>エディットコントロールのハンドル</summary>
        public IntPtr hwndEdit;

        /// <summary>ドロップダウンリストのハンドル</summary>
        public IntPtr hwndList;
    }

    /// <summary>
    /// ドロップダウンリスト状態
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum ComboBoxButtonState
    {
        /// <summary>何も表示されていない</summary>
        NONE = 0x00000000,

        /// <summary>リスト表示される</summary>
        INVISIBLE = 0x00008000,

        /// <summary>リストコントロールにリストにフォーカスがある</summary>
        PRESSED = 0x00000008
    }

    /// <summary>
    /// Values for the creation-disposition argument of CreateFile; exactly one is passed, so
    /// members are never OR'ed together. Numbering starts at 1, so default(CreationDispositionAPI),
    /// which is 0, names no member. With CREATE_ALWAYS or OPEN_ALWAYS on a file that already
    /// exists, the call succeeds and the last Win32 error is ERROR_ALREADY_EXISTS.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum CreationDispositionAPI : uint
    {
        /// <summary>
        /// 存在しないファイルを新規作成する。既存する場合はnullを返す。
        /// </summary>
        CREATE_NEW = 1,

        /// <summary>
        /// 存在しないファイルを新規作成する。既存する場合は上書きする
        /// </summary>
        CREATE_ALWAYS = 2,

        /// <summary>
        /// 既存のファイルを開く。ファイルがなければnullを返す
        /// </summary>
        OPEN_EXISTING = 3,

        /// <summary>
        /// 既存のファイルを開く。ファイルがなければ新規作成する
        /// </summary>
        OPEN_ALWAYS = 4,

        /// <summary>
        /// 既存のファイルを開き、0バイトにする。ファイルがなければnullを返す
        /// </summary>
        TRUNCATE_EXISTING = 5
    }

    /// <summary>
    /// Dll内の指定された情報を取得するGetVersionAPIのバージョン情報
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public struct DLLVERSIONINFO
    {
        /// <summary>構造体サイズ</summary>
        public int cbSize;

        /// <summary>メジャーバージョン</summary>
        public int dwMajorVersion;

        /// <summary>マイナーバージョン番号</summary>
        public int dwMinorVersion;

        /// <summary>ビルド番号</summary>
        public int dwBuildNumber;

        /// <summary>プラットフォーム確認用番号</summary>
        public int dwPlatformID;
    }

    /// <summary>
    /// 文字を整形して描く際に強制する書式
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum DrawTextFlags : uint
    {
        /// <summary>指定した領域の下端に合わせて描画を行う</summary>
        DT_BOTTOM = 0x0008,

        /// <summary>文字列の表示に必要な矩形サイズを計算する</summary>
        DT_CALCRECT = 0x00000400,

        /// <summary>文字列を領域中央に整列して表示する</summary>
        DT_CENTER = 0x00000001,

        /// <summary>エディットコントロール表示を行う。</summary>
        DT_EDITCONTROL = 0x00002000,

        /// <summary>
        /// 領域の幅に合わせて文字列の後部を"..."と省略する
        /// </summary>
        DT_END_ELLIPSIS = 0x00008000,

        /// <summary>タブ文字を拡張する(デフォルト８文字毎)</summary>
        DT_EXPANDTABS = 0x00000040,

        /// <summary>文字の外部行間を計算に入れる。</summary>
        DT_EXTERNALLEADING = 0x00000200,

        /// <summary>アンパサンド"&amp;"による下線を表示しない</summary>
        DT_HIDEPREFIX = 0x00100000,

        /// <summary>
        /// システムフォントを利用して表示する。
        /// </summary>
        DT_INTERNAL = 0x00001000,

        /// <summary>左揃えで整列する</summary>
        DT_LEFT = 0x00000000,

        /// <summary>
        /// 文字列本体を、省略記号を含む表示された文字列に合わせて変更する。
        /// </summary>
        DT_MODIFYSTRING = 0x00010000,

        /// <summary>矩形からはみ出しても描画を試行する</summary>
        DT_NOCLIP = 0x00000100,

        /// <summary>
        /// 2バイト文字列の途中で改行しない。
        /// </summary>
        DT_NOFULLWIDTHCHARBREAK = 0x00080000,

        /// <summary>アンパサンド"&amp;"を無視して文字列表示する。</summary>
        DT_NOPREFIX = 0x00000800,

        /// <summary>
        /// 表示する際に表示矩形を超える場合"..."と省略する
        /// </summary>
        DT_PATH_ELLIPSIS = 0x00004000,

        /// <summary>アンパサンド"&amp;"による下線のみを描画する</summary>
        DT_PREFIXONLY = 0x00200000,

        /// <summary>右揃えで整列する。</summary>
        DT_RIGHT = 0x00000002,

        /// <summary>右から左に合わせて表示する</summary>
        DT_RTLREADING = 0x00020000,

        /// <summary>複数行も文字列を改行コードを無視して１行だけ表示する</summary>
        DT_SINGLELINE = 0x00000020,

        /// <summary>タブ位置を指定する</summary>
        DT_TABSTOP = 0x00000080,

        /// <summary>指定した領域の上端に合わせて描画を行う</summary>
        DT_TOP = 0x00000000,

        /// <summary>指定した領域の垂直方向中央に整列して表示する。</summary>
        DT_VCENTER = 0x00000004,

        /// <summary>
        /// 文末自動改行を有効にし、複数行表示ができるようにする。
        /// </summary>
        DT_WORDBREAK = 0x00000010,

        /// <summary>
        /// 領域の幅に合わせて文字列の連続した英字群を"..."と省略する
        /// </summary>
        DT_WORD_ELLIPSIS = 0x00040000
    }

    /// <summary>
    /// ファイルアクセス制御用のアクセス権フラグ
    /// </summary>
    [Flags]
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum FileAccessAPI : uint
    {
        /// <summary>
        /// 全てのアクセス権を許可しない
        /// </summary>
        NONE = 0,

        /// <summary>
        /// ファイルへの読み込み許可を与える
        /// </summary>
        READ = 0x80000000,

        /// <summary>
        /// ファイルへの書き込み許可を与える
        /// </summary>
        WRITE = 0x40000000
    }

    /// <summary>
    /// ファイルアクセス制御用の共有権フラグ
    /// </summary>
    [Flags]
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum FileShareAPI : uint
    {
        /// <summary>
        /// 呼び出しプロセスによって開かれているファイルのアクセスを拒否
        /// </summary>
        NONE = 0,

        /// <summary>
        /// ファイルへの読み込み許可を与える
        /// </summary>
        READ = 0x00000001,

        /// <summary>
        /// ファイルへの書き込み許可を与える
        /// </summary>
        WRITE = 0x00000002,

        /// <summary>
        /// ファイルの削除を許可
        /// </summary>
        DELETE = 0x00000004
    }

    /// <summary>
    /// ファイル属性を表わすフラグ
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [Flags]
    public enum FlagsAndAttributesAPI : uint
    {
        /// <summary>
        /// フラグ属性情報を持たないことを表す
        /// </summary>
        NONE = 0,

        /// <summary>
        /// 書き込み不可属性情報を持つことを表す    
        /// </summary>
        ATTRIBUTE_READONLY = 0x00000001,

        /// <summary>
        /// 隠しファイル属性情報を持つことを表す
        /// </summary>
        ATTRIBUTE_HIDDEN = 0x00000002,

        /// <summary>
        /// システムファイル属性情報を持つことを表す
        /// </summary>
        ATTRIBUTE_SYSTEM = 0x00000004,

        /// <summary>
        /// ディレクトリ属性情報を持つことを表す
        /// </summary>
        ATTRIBUTE_DIRECTORY = 0x00000010,

        /// <summary>
        /// アーカイブ属性情報を持つことを表す
        /// </summary>
        ATTRIBUTE_ARCHIVE = 0x00000020,

        /// <summary>
        /// デバイス属性情報を持つことを表す
        /// </summary>
        ATTRIBUTE_DEVICE = 0x00000040,

        /// <summary>
        /// 通常ファイル属性情報を持つことを表す
        /// </summary>
        ATTRIBUTE_NORMAL = 0x00000080,

        /// <summary>
        /// テンポラリ属性情報を持つことを表す 
        /// </summary>
        ATTRIBUTE_TEMPORARY = 0x00000100,

        /// <summary>
        /// SPARSEファイル属性情報を持つことを表す
        /// </summary>
        ATTRIBUTE_SPARSE_FILE = 0x00000200,

        /// <summary>
        /// 再解析ポイント属性情報を持つことを表す
        /// </summary>
        ATTRIBUTE_REPARSE_POINT = 0x00000400,

        /// <summary>
        /// COMPRESSED属性情報を持つことを表す
        /// </summary>
        ATTRIBUTE_COMPRESSED = 0x00000800,

        /// <summary>
        /// OFFLINE属性情報を持つことを表す
        /// </summary>
        ATTRIBUTE_OFFLINE = 0x00001000,

        /// <summary>
        /// NOT_CONTENT_INDEXED属性情報を持つことを表す
        /// </summary>
        ATTRIBUTE_NOT_CONTENT_INDEXED = 0x00002000,

        /// <summary>
        /// ENCRYPTED属性情報を持つことを表す
        /// </summary>
        ATTRIBUTE_ENCRYPTED = 0x00004000,

        /// <summary>
        /// 書き込みの際にバッファリングを行わずに書き込む
        /// </summary>
        FLAG_WRITE_THROUGH = 0x80000000,

        /// <summary>
        /// 非同期(オーバーラップ)I/Oを行う
        /// </summary>
        FLAG_OVERLAPPED = 0x40000000,

        /// <summary>
        /// システム・キャッシュを利用しない
        /// </summary>
        FLAG_FLAG_NO_BUFFERING = 0x20000000,

        /// <summary>
        /// アクセスがランダムであることを表す
        /// </summary>
        FLAG_RANDOM_ACCESS = 0x10000000,

        /// <summary>
        /// アクセスがシーケンシャルであることを表す
        /// </summary>
        FLAG_SEQUENTIAL_SCAN = 0x08000000,

        /// <summary>
        /// ファイルのハンドルが閉じられると同時にファイルを削除する
        /// </summary>
        FLAG_DELETE_ON_CLOSE = 0x04000000,

        /// <summary>
        /// バックアップ用またはリストア用)
        /// </summary>
        FLAG_BACKUP_SEMANTICS = 0x02000000,

        /// <summary>
        /// POSIXセマンティックを用いてすべてのパス名を処理する
        /// </summary>
        FLAG_POSIX_SEMANTICS = 0x01000000,

        /// <summary>
        /// Opens the reparse point itself rather than the file or directory it redirects to. This
        /// lets a symbolic link or junction be examined or deleted without following it.
        /// </summary>
        FLAG_OPEN_REPARSE_POINT = 0x00200000,

        /// <summary>
        /// Asks for the file data without recalling it from remote storage. The SECURITY_ members
        /// below share bits 16 and 17 as a two-bit level rather than independent flags. ANONYMOUS
        /// is 0, so OR-ing it adds nothing and HasFlag(SECURITY_ANONYMOUS) is always true.
        /// DELEGATION (0x30000) equals IDENTIFICATION | IMPERSONATION, so a level is tested with
        /// (value &amp; 0x30000) == level, not with HasFlag.
        /// </summary>
        FLAG_OPEN_NO_RECALL = 0x00100000,

        /// <summary>
        /// 匿名セキュリティ偽装レベルでクライアントを偽装する
        /// </summary>
        SECURITY_ANONYMOUS = 0x00000000,

        /// <summary>
        /// 識別セキュリティ偽装レベルでクライアントを偽装する
        /// </summary>
        SECURITY_IDENTIFICATION = 0x00010000,

        /// <summary>
        /// サーバはクライアントに代わってファイルにオープンを実行できる権限を備えている
        /// </summary>
        SECURITY_IMPERSONATION = 0x00020000,

        /// <summary>
        /// サーバはクライアントに代わって実行する権限を持って標的システム上の任意の動作を実行できる。 
        /// </summary>
        SECURITY_DELEGATION = 0x00030000,

        /// <summary>
        /// セキュリティ追跡モードを動的にする
        /// </summary>
        SECURITY_CONTEXT_TRACKING = 0x00040000,

        /// <summary>
        /// クライアントのセキュリティコンテキストのうち有効な部分のみをサーバーに公開する
        /// </summary>
        SECURITY_EFFECTIVE_ONLY = 0x00080000
    }

    /// <summary>
    /// Options for the flags argument of FormatMessage. The low byte (MAX_WIDTH_MASK) is a
    /// line-width field, not a flag: 0 keeps the message text's own line breaks, other values set a
    /// maximum output width, and 0xFF drops regular breaks. FROM_STRING, FROM_HMODULE and
    /// FROM_SYSTEM choose where the text comes from. FROM_HMODULE and FROM_SYSTEM may be combined
    /// so the system table is searched when the module has no entry. Example: FROM_SYSTEM |
    /// IGNORE_INSERTS gives 0x1000 | 0x200 = 0x1200.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [Flags]
    public enum FormatMessageAPI : uint
    {
        /// <summary>
        /// フラグを指定しない
        /// </summary>
        NONE = 0,

        /// <summary>
        /// 最大行幅
        /// </summary>
        MAX_WIDTH_MASK = 0x000000FF,

        /// <summary>
        /// メモリを確保 (要LocalFree)
        /// </summary>
        ALLOCATE_BUFFER = 0x00000100,

        /// <summary>
        /// 引数の変数を書式変換しない
        /// </summary>
        IGNORE_INSERTS = 0x00000200,

        /// <summary>
        /// 引数で渡された変数 (String) を使用する
        /// </summary>
        FROM_STRING = 0x00000400,

        /// <summary>
        /// モジュールからメッセージを検索
        /// </summary>
        FROM_HMODULE = 0x00000800,

        /// <summary>
        /// システムのメッセージテーブルからメッセージを検索
        /// </summary>
        FROM_SYSTEM = 0x00001000,

        /// <summary>
        /// 引数を配列として渡す
        /// </summary>
        ARGUMENT_ARRAY = 0x00002000
    }

    /// <summary>
    /// コントロールクラス
    /// </summary>
    [ComVisible(false)]
    public enum GW : uint
    {
        /// <summary>
        /// Values match the Win32 GetWindow relationship codes and run in sequence from 0 to 6, so
        /// only one is passed per call. FIRST asks for the highest window in Z order of the same
        /// kind as the given window.
        /// </summary>
        FIRST = 0,
        /// <summary>
        /// LAST asks for the lowest window in Z order of the same kind as the given window.
        /// </summary>
        LAST = 1,
        /// <summary>
        /// NEXT returns the window just below the given one in Z order. Repeated calls walk
        /// downward until no window is returned.
        /// </summary>
        NEXT = 2,
        /// <summary>
        /// PREV returns the window just above the given one in Z order, walking the opposite way
        /// from NEXT.
        /// </summary>
        PREV = 3,
        /// <summary>
        /// OWNER returns the window that owns the given window. A child window has no owner, so
        /// nothing is returned for it.
        /// </summary>
        OWNER = 4,
        /// <summary>
        /// CHILD returns the child at the top of Z order. Following it with NEXT calls enumerates
        /// the remaining children.
        /// </summary>
        CHILD = 5,
        /// <summary>
        /// ENABLEDPOPUP returns an enabled pop-up owned by the window. When none exists, the given
        /// window itself is returned.
        /// </summary>
        ENABLEDPOPUP = 6,
    }

    /// <summary>
    /// コントロールワードタイプ
    /// </summary>
    [ComVisible(false)]
    public enum GWL : int
    {
        /// <summary>
        /// Negative members are system-defined indices for GetWindowLong and SetWindowLong. WNDPROC
        /// (-4) reads or replaces the window procedure address, which is how a window is
        /// subclassed. Because it holds a pointer, a 64-bit process needs the Ptr variants of those
        /// functions to read or write the full value.
        /// </summary>
        WNDPROC = -4,
        /// <summary>
        /// HINSTANCE (-6) gives the module instance handle of the window. It is pointer-sized, like
        /// WNDPROC.
        /// </summary>
        HINSTANCE = -6,
        /// <summary>
        /// STYLE (-16) gives the window style bits. Some style changes take effect only after
        /// SetWindowPos is called with SWP_FRAMECHANGED.
        /// </summary>
        STYLE = -16,
        /// <summary>
        /// EXSTYLE (-20) gives the extended window style bits, stored separately from STYLE.
        /// </summary>
        EXSTYLE = -20,
        /// <summary>
        /// USERDATA (-21) is a pointer-sized slot left for the application's own use. It reads as
        /// zero until something is stored there.
        /// </summary>
        USERDATA = -21,
        /// <summary>
        /// WINDOWID (-12) gives the control identifier of a child window. It sits out of numeric
        /// order, which changes nothing because every member has an explicit value.
        /// </summary>
        WINDOWID = -12,
        /// <summary>
        /// The three non-negative members are byte offsets into a dialog box's extra window memory,
        /// not system indices. They form consecutive 4-byte slots at 0, 4 and 8. MSGRESULT (0)
        /// holds the value a dialog procedure returns for the message it just handled.
        /// </summary>
        MSGRESULT = 0,
        /// <summary>
        /// DLGPROC (4) holds the address of the dialog procedure, in the slot right after the
        /// result at offset 0.
        /// </summary>
        DLGPROC = 4,
        /// <summary>
        /// USER (8) holds extra information private to the application, in the slot after DLGPROC.
        /// </summary>
        USER = 8,
    }

    /// <summary>
    /// GetMenuState APIの状態取得方法
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum GetMenuStateFlags : uint
    {
        /// <summary>コマンドの番号を使用</summary>
        ByCommand = 0x00000000,

        /// <summary>表示位置を使用</summary>
        ByPosition = 0x00000400
    }

    /// <summary>
    /// GetScrollBarInfoAPIの取得対象コントロール種別
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum GetScrollBarInfoObjIds : uint
    {
        /// <summary>ウィンドウのクライアント領域</summary>
        CLIENT = unchecked((uint)-4),

        /// <summary>ウィンドウの垂直スクロールバー</summary>
        VSCROLL = unchecked((uint)-5),

        /// <summary>ウィンドウの水平スクロールバー</summary>
        HSCROLL = unchecked((uint)-6)
    }

    /// <summary>
    /// 描画効果の種類
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum ICE
    {
        /// <summary>無効（何も動作しない）</summary>
        None = 0,

        /// <summary>発光</summary>
        Glow = 1,

        /// <summary>影つけ</summary>
        Shadow = 2,

        /// <summary>強調表示</summary>
        Pulse = 3,

        /// <summary>透過</summary>
        Alpha = 4
    }

    /// <summary>
    /// ヘッダーコントロールの設定情報
    /// </summary>
    [System.Flags]
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum HDF : uint
    {
        /// <summary>左揃え</summary>
        LEFT = 0x0000,

        /// <summary>右揃え</summary>
        RIGHT = 0x0001,

        /// <summary>中央揃え</summary>
        CENTER = 0x0002,

        /// <summary>右から左に表示する</summary>
        RTLREADING = 0x0004,

        /// <summary>下向きソート状態を有効に</summary>
        SORTDOWN = 0x0200,

        /// <summary>上り向きソート状態を有効に</summary>
        SORTUP = 0x0400,

        /// <summary>イメージを表示する</summary>
        IMAGE = 0x0800,

        /// <summary>テキスト右側にビットマップ描画を行う</summary>
        BITMAP_ON_RIGHT = 0x1000,

        /// <summary>テキスト左側にビットマップ描画を行う</summary>
        BITMAP = 0x2000,

        /// <summary>テキスト描画を行う</summary>
        STRING = 0x4000,

        /// <summary>カスタム描画を行う</summary>
        OWNERDRAW = 0x8000,

        /// <summary>ソート状態以外のフラグを取り出すマスク</summary>
        ORDER_MASK = 0xfffff9ff
    }

    /// <summary>
    /// ヘッダーコントロールのマスク情報
    /// </summary>
    [System.Flags]
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum HDI : uint
    {
        /// <summary>幅指定</summary>
        WIDTH = 0x00000001,

        /// <summary>高さ指定</summary>
        HEIGHT = HDI.WIDTH,

        /// <summary>テキスト名指定</summary>
        TEXT = 0x00000002,

        /// <summary>書式情報指定</summary>
        FORMAT = 0x00000004,

        /// <summary>アイテムのlParam指定</summary>
        LPARAM = 0x00000008,

        /// <summary>ビットマップハンドル指定</summary>
        BITMAP = 0x00000010,

        /// <summary>イメージインデックス指定</summary>
        IMAGE = 0x00000020,

        /// <summary>アイテムの情報を設定する。現在は不使用。</summary>
        DI_SETITEM = 0x00000040,

        /// <summary>アイテムの表示順序指定</summary>
        ORDER = 0x00000080,

        /// <summary>アイテムのフィルター情報</summary>
        FILTER = 0x00000100
    }

    /// <summary>
    /// ヘッダーコントロールのアイテム情報
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public struct HDITEM
    {
        /// <summary>マスク。HDI列挙値の論理和。どのメンバが有効であるかを表す。</summary>
        public HDI mask;

        /// <summary>ヘッダ項目の幅(HDI_WIDTHフラグが設定されている場合)</summary>
        public int cxy;

        /// <summary>ヘッダ項目が格納しているテキストバッファへのポインタ(HDI_TEXTフラグが設定されている場合)</summary>
        public IntPtr pszText;

        /// <summary>ヘッダ項目に表示されるビットマップのハンドル(HDI_BITMAPフラグが設定されている場合)</summary>
        public IntPtr hbm;

        /// <summary>pszTextで指定されたバッファの最大文字数(HDI_TEXTフラグが設定されている場合)</summary>
        public int cchTextMax;

        /// <summary>項目の外見を定義するフォーマットを表す、HDF列挙値の論理和。(HDI_FORMATフラグが設定されている場合)</summary>
        public HDF fmt;

        /// <summary>アイテムのlParam</summary>
        public IntPtr lParam;

        /// <summary>ヘッダイメージリスト(HDI_IMAGEフラグが設定されている場合)の中のイメージのインデックス。</summary>
        public int iImage;

        /// <summary>ヘッダ項目のゼロ始まりのインデックス順。ヘッダコントロールでは左端のアイテムが0となる。
        ///          例えば、表示順序が左から右に0、1、3、2の場合、最初のアイテムのiOrderは0、2番目のアイテムのiOrderは1、
        ///          3番目のアイテムのiOrderは3、4番目のアイテムのiOrderは2となる(HDI_ORDERフラグが設定されている場合)。</summary>
        public int iOrder;

        /// <summary>フィルターの型(HDI_FILTERフラグが設定されている場合)</summary>
        public int type;

        /// <summary>フィルター情報(HDI_FILTERフラグが設定されている場合)</summary>
        public IntPtr pvFilter;
    }

    /// <summary>
    /// ヘッダーコントロールの通知コード
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public static class HDN
    {
        /// <summary>通知コードの先頭</summary>
        private const int FIRST = -300;

        /// <summary>ヘッダアイテムの幅など値が変化しようとして通知（ANSI文字列のみ）</summary>
        public const int ITEMCHANGINGA = (FIRST - 0);

        /// <summary>ヘッダアイテムの幅など値が変化しようとして通知（UNICODE文字列のみ）</summary>
        public const int ITEMCHANGINGW = (FIRST - 20);

        /// <summary>ヘッダアイテムの幅など値が変化しました</summary>
        public const int ITEMCHANGEDA = (FIRST - 1);

        /// <summary>ヘッダアイテムの幅など値が変化しました（UNICODE文字列のみ）</summary>
        public const int ITEMCHANGEDW = (FIRST - 21);

        /// <summary>ヘッダ項目がクリックされました（ANSI文字列のみ）</summary>
        public const int ITEMCLICKA = (FIRST - 2);

        /// <summary>ヘッダ項目がクリックされました（UNICODE文字列のみ）</summary>
        public const int ITEMCLICKW = (FIRST - 22);

        /// <summary>ヘッダ項目がダブルクリックされました（ANSI文字列のみ）</summary>
        public const int ITEMDBLCLICKA = (FIRST - 3);

        /// <summary>ヘッダ項目がダブルクリックされました（UNICODE文字列のみ）</summary>
        public const int ITEMDBLCLICKW = (FIRST - 23);

        /// <summary>ヘッダコントロールの分割線がダブルクリックされました（ANSI文字列のみ）</summary>
        public const int DIVIDERDBLCLICKA = (FIRST - 5);

        /// <summary>ヘッダコントロールの分割線がダブルクリックされました（UNICODE文字列のみ）</summary>
        public const int DIVIDERDBLCLICKW = (FIRST - 25);

        /// <summary>ユーザーがヘッダの分割線をドラッグ始めようとしています（ANSI文字列のみ）</summary>
        public const int BEGINTRACKA = (FIRST - 6);

        /// <summary>ユーザーがヘッダの分割線をドラッグ始めようとしています（UNICODE文字列のみ）</summary>
        public const int BEGINTRACKW = (FIRST - 26);

        /// <summary>ユーザーがヘッダの分割線をドラッグし終了しました（ANSI文字列のみ）</summary>
        public const int ENDTRACKA = (FIRST - 7);

        /// <summary>ユーザーがヘッダの分割線をドラッグし終了しました（UNICODE文字列のみ）</summary>
        public const int ENDTRACKW = (FIRST - 27);

        /// <summary>ユーザーが分割線をドラッグしている最中です（ANSI文字列のみ）</summary>
        public const int TRACKA = (FIRST - 8);

        /// <summary>ユーザーが分割線をドラッグしている最中です（UNICODE文字列のみ）</summary>
        public const int TRACKW = (FIRST - 28);

        /// <summary>ユーザーがヘッダ項目のドラッグを開始しました</summary>
        public const int BEGINDRAG = (FIRST - 10);

        /// <summary>ユーザーがヘッダ項目のドラッグを終了しました</summary>
        public const int ENDDRAG = (FIRST - 11);

        /// <summary>通知コードの終了可能値</summary>
        private const int LAST = (FIRST - 99);
    }

    #endregion

    #region delegates

    /// <summary>
    /// グローバル キーボード フック用コールバック
    /// </summary>
    /// <param name="code">キーボード状態</param>
    /// <param name="virtualKey">押された仮想キー</param>
    /// <param name="keybordInfo">キーボード フック情報構造体</param>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool GlobalKeyboardHookProc(KeyboardHookCode code, int virtualKey, GrobalKeyboardHookInfo keybordInfo);

    /// <summary>
    /// グローバル マウス フック用コールバック
    /// </summary>
    /// <param name="code">マウス状態</param>
    /// <param name="message">マウス メッセージの識別子</param>
    /// <param name="mouseInfo">マウス フック情報構造体</param>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool GlobalMouseHookProc(MouseHookCode code, int message, GrobalMouseHookInfo mouseInfo);

    #endregion
}
