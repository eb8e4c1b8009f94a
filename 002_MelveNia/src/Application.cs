using System;
using System.Windows.Forms;
using MelveNia.Collections;
using MelveNia.InteropServices;

namespace MelveNia
{
    #region delegate

    /// <summary>
    /// MDIイベントを処理するメソッドを表します。
    /// </summary>
    /// <param name="baseWndProc">既定のWndProcを表すデリゲート</param>
    /// <param name="message">ウィンドウ メッセージ</param>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool CallBackWndProcEventHandler(WndProcEventHandler baseWndProc, ref Message message);

    /// <summary>
    /// ウィンドウ メッセージを処理するメソッドを表します。
    /// </summary>
    /// <param name="message">ウィンドウ メッセージ</param>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void WndProcEventHandler(ref Message message);

    #endregion

    #region enum

    /// <summary>
    /// ファイル分類
    /// </summary>
    public enum FormatType
    {
        /// <summary>未設定</summary>
        None = 0,

        /// <summary>Streamファイル</summary>
        Stream = 1,

        /// <summary>Text</summary>
        Text = 2,

        /// <summary>HTML</summary>
        HTML = 3,

        /// <summary>XHTML</summary>
        XHTML = 4,

        /// <summary>XML</summary>
        XML = 5,

        /// <summary>HDML</summary>
        HDML = 6,

        /// <summary>CSS</summary>
        CSS = 7,

        /// <summary>JavaScript</summary>
        JS = 8,

        /// <summary>CSV</summary>
        CSV = 9,

        /// <summary>TSV</summary>
        TSV = 10,

        /// <summary>PDF</summary>
        PDF = 11,

        /// <summary>Excel</summary>
        Excel = 12,

        /// <summary>Word</summary>
        Word = 13,

        /// <summary>PowerPoint</summary>
        PowerPoint = 14,

        /// <summary>JPEG</summary>
        JPEG = 15,

        /// <summary>JPEG2000</summary>
        JPEG2000 = 16,

        /// <summary>GIF</summary>
        GIF = 17,

        /// <summary>PNG</summary>
        PNG = 18,

        /// <summary>BMP</summary>
        BMP = 19,

        /// <summary>TIFF</summary>
        TIFF = 20,

        /// <summary>MIDI</summary>
        MIDI = 21,

        /// <summary>WAVE</summary>
        WAV = 22,

        /// <summary>WMA</summary>
        WMA = 23,

        /// <summary>MP3</summary>
        MP3 = 24,

        /// <summary>OGG Vorbis</summary>
        OGGV = 25,

        /// <summary>SWF</summary>
        SWF = 26,

        /// <summary>FLV</summary>
        FLV = 27,

        /// <summary>MPEG4</summary>
        MPEG4 = 28,

        /// <summary>WMV</summary>
        WMV = 29,

        /// <summary>RealVideo</summary>
        RM = 30,

        /// <summary>QuickTime</summary>
        QT = 31,

        /// <summary>OGG Theora</summary>
        OGGT = 32,

        /// <summary>TAR</summary>
        TAR = 33,

        /// <summary>CAB</summary>
        CAB = 34,

        /// <summary>ZIP</summary>
        ZIP = 35,

        /// <summary>LZH</summary>
        LZH = 36,

        /// <summary>RAR</summary>
        RAR = 37
    }

    /// <summary>
    /// .NET Frameworkの例外情報を定義し、COM公開可能にする
    /// </summary>
    [System.Runtime.InteropServices.Guid("7C04B0DA-D9C0-43a8-9CE8-7A2A71DFC43B")]
    public interface IExceptionInfo
    {
        /// <summary>例外のタイプ</summary>
        [System.Runtime.InteropServices.DispId(1)]
        string Type { get; }

        /// <summary>例外が発生し原因となったヘルプファイル</summary>
        [System.Runtime.InteropServices.DispId(2)]
        string HelpLink { get; }

        /// <summary>発生した例外</summary>
        [System.Runtime.InteropServices.DispId(3)]
        ExceptionInfo InnerException { get; }

        /// <summary>例外を説明する状況で使用されるメッセージ</summary>
        [System.Runtime.InteropServices.DispId(4)]
        string Message { get; }

        /// <summary>例外が発生したアプリケーション名またはオブジェクト名</summary>
        [System.Runtime.InteropServices.DispId(5)]
        string Source { get; }

        /// <summary>例外発生時のコール スタック</summary>
        [System.Runtime.InteropServices.DispId(6)]
        string StackTrace { get; }
    }

    /// <summary>
    /// 登録ActiveObject API
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum RegisterActiveObjectAPI : uint
    {
        /// <summary>ACTIVEOBJECT_STRONG</summary>
        ACTIVEOBJECT_STRONG = 0,

        /// <summary>ACTIVEOBJECT_WEAK</summary>
        ACTIVEOBJECT_WEAK = 1
    }

    /// <summary>
    /// パスの検証結果
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum ValidatePathResult
    {
        /// <summary>正常</summary>
        Normal = 0,

        /// <summary>ファイル名が長すぎる</summary>
        LengthOver = 1,

        /// <summary>ファイル名に無効な文字が使われている</summary>
        InvalidChar = 2,

        /// <summary>ファイル名に無効なデバイス名が使われている</summary>
        DeviceName = 3
    }

    #endregion
}

#region Collections namespace

namespace MelveNia.Collections
{
    #region delegate

    /// <summary>
    /// コレクションの変更を行うメソッドを表します。  
    /// </summary>
    /// <param name="sender">イベントの発生元</param>
    /// <param name="e">イベント データを格納しているオブジェクト</param>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void CollectionChangingEventHandler(object sender, CollectionBaseEventArgs e);

    /// <summary>
    /// コレクションの変更を行うメソッドを表します。  
    /// </summary>
    /// <param name="sender">イベントの発生元</param>
    /// <param name="e">イベント データを格納しているオブジェクト</param>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void CollectionChangingEventHandler<T>(object sender, CollectionBaseEventArgs<T> e);

    /// <summary>
    /// コレクションの変更を行うメソッドを表します。  
    /// </summary>
    /// <param name="sender">イベントの発生元</param>
    /// <param name="e">イベント データを格納しているオブジェクト</param>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void CollectionChangedEventHandler(object sender, CollectionBaseEventArgs e);

    /// <summary>
    /// コレクションの変更を行うメソッドを表します。  
    /// </summary>
    /// <param name="sender">イベントの発生元</param>
    /// <param name="e">イベント データを格納しているオブジェクト</param>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void CollectionChangedEventHandler<T>(object sender, CollectionBaseEventArgs<T> e);

    #endregion

    #region enum

    /// <summary>
    /// コレクションの変更イベント情報
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum CollectionBaseEventType
    {
        /// <summary>Clear</summary>
        Clear,

        /// <summary>Insert</summary>
        Insert,

        /// <summary>Set</summary>
        Set,

        /// <summary>Remove</summary>
        Remove
    }

    #endregion

    /// <summary>
    /// .NET Frameworkの監視対象コレクションのインターフェイス定義を雛形とし、COM公開可能にする
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface ICollectionBaseObservable
    {
        /// <summary>コレクションに変更が加えられる前に発生します</summary>
        event CollectionChangingEventHandler CollectionChanging;

        /// <summary>コレクションに変更が加えられた後に発生します</summary>
        event CollectionChangedEventHandler CollectionChanged;
    }

    /// <summary>
    /// .NET Frameworkの監視対象コレクションのインターフェイス定義を雛形とし、COM公開可能にする
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface ICollectionBaseObservable<T>
    {
        /// <summary>コレクションに変更が加えられる前に発生します</summary>
        event CollectionChangingEventHandler CollectionChanging;

        /// <summary>コレクションに変更が加えられた後に発生します</summary>
        event CollectionChangedEventHandler CollectionChanged;
    }

    /// <summary>
    /// キー/値ペアの状態を含む、キー/値ペアのデータ構造を表します。
    /// </summary>
    /// <typeparam name="TKey">キー オブジェクトの型</typeparam>
    /// <typeparam name="TValue">値オブジェクトの型</typeparam>
	[System.Runtime.InteropServices.ComVisible(false)]
    public interface IKeyValuePair<TKey, TValue>
    {
        /// <summary>
        /// キーを返す
        /// </summary>
        TKey Key { get; }

        /// <summary>
        /// 値を取得または設定
        /// </summary>
        /// <remarks>
        /// 値は、キー/値ペアの状態に関わらずいつでも設定可能
        /// </remarks>
        TValue Value { get; set; }

        /// <summary>
        /// 削除状態を返す
        /// </summary>
        bool IsDeleted { get; }
    }

    /// <summary>
    /// 要素の格納順序を保持する、キーと値のコレクションを表します。
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public interface IOrderedDictionary<TKey, TValue> : System.Collections.Generic.IDictionary<TKey, TValue>
    {
        #region property

        /// <summary>
        /// 指定したインデックスにある項目の値を取得または設定します。
        /// </summary>
        /// <param name="index">格納位置のインデックス</param>
        TValue this[int index] { get; set; }

        /// <summary>
        /// 項目数を返す
        /// </summary>
        int Count { get; }

        /// <summary>
        /// キー コレクションを返す
        /// </summary>
        IKeyCollection<TKey> Keys { get; }

        /// <summary>
        /// 値コレクションを返す
        /// </summary>
        IValueCollection<TValue> Values { get; }

        /// <summary>
        /// キーのソート済みイテレータ
        /// </summary>
        System.Collections.Generic.ICollection<TKey> KeyOrderedKeys { get; }

        /// <summary>
        /// 値のソート済みイテレータ
        /// </summary>
        System.Collections.Generic.ICollection<TValue> KeyOrderedValues { get; }

        /// <summary>
        /// キーの比較メソッドデリゲート
        /// </summary>
        System.Collections.Generic.IComparer<TKey> KeyComparer { get; }

        #endregion

        #region method

        /// <summary>
        /// 指定したインデックスに指定したキーと値を持つ項目を挿入します。
        /// </summary>
        /// <param name="index">項目のインデックス位置</param>
        /// <param name="key">追加する項目のキー</param>
        /// <param name="value">追加する項目の値</param>
        void Insert(int index, TKey key, TValue value);

        /// <summary>
        /// 要素を別のインデックスに移動する
        /// </summary>
        /// <param name="from">移動元のインデックス</param>
        /// <param name="to">移動先のインデックス</param>
        void Move(int from, int to);

        /// <summary>
        /// 指定したインデックスにある項目を削除します。  
        /// </summary>
        /// <param name="index">削除する項目の位置を示す、負でない最初のインデックス</param>
        void RemoveAt(int index);

        /// <summary>
        /// 指定したインデックスから始まる、指定した数の項目を削除します。
        /// </summary>
        /// <param name="index">項目の削除を開始する位置を示す、負でない数値</param>
        /// <param name="count">削除する項目数</param>
        void RemoveRange(int index, int count);

        /// <summary>
        /// 指定した条件に一致する全要素を削除する
        /// </summary>
        /// <param name="match">要素が削除対象か判定するデリゲート</param>
        /// <returns>削除した要素数</returns>
        int RemoveAll(System.Predicate<TValue> match);

        /// <summary>
        /// 項目数分取得する列挙子を返す
        /// </summary>
        System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<TKey, TValue>> GetEnumerator();

        /// <summary>
        /// 指定された値が格納されているかどうかを判断する
        /// </summary>
        /// <param name="value">検索する値</param>
        bool ContainsValue(TValue value);

        /// <summary>
        /// 指定したインデックスの値を返す
        /// </summary>
        /// <param name="index">要素の位置を示すインデックス</param>
        TValue GetValueOfIndex(int index);

        /// <summary>
        /// 指定したインデックスの値を設定する
        /// </summary>
        /// <param name="index">要素の位置を示すインデックス</param>
        /// <param name="value">値</param>
        void SetValueOfIndex(int index, TValue value);

        /// <summary>
        /// 指定したキーの値を返す
        /// </summary>
        /// <param name="key">要素の位置を示すキー</param>
        TValue GetValueOfKey(TKey key);

        /// <summary>
        /// 指定したキーの値を設定する
        /// </summary>
        /// <param name="key">要素の位置を示すキー</param>
        /// <param name="value">値</param>
        void SetValueOfKey(TKey key, TValue value);

        /// <summary>
        /// 各要素に対して指定された処理を実行する。
        /// </summary>
        /// <param name="action">各要素に対して処理を行うデリゲート</param>
        void ForEach(System.Action<IKeyValuePair<TKey, TValue>> action);

        #endregion
    }
}

#endregion
