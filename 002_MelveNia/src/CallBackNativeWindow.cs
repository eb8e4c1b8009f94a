using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace MelveNia
{
	/// <summary>
	/// デリゲート MelveNia.CallBackWndProcEventHandler によってウィンドウ メッセージを処理する NativeWindow クラスです。
	/// </summary>
	/// <remarks>
	/// MelveNia.CallBackNativeWindow クラスはデリゲート MelveNia.CallBackWndProcEventHandler によって
	/// ウィンドウ メッセージを処理することができる NativeWindow クラスです。
	/// 例えば CallBackNativeWindow を使ってマウス イベントを処理したい場合、
	/// 以下のように CallBackNativeWindow インスタンスを作ります。
	/// <example><code>
	/// MelveNia.CallBackNativeWindow window =
	///     new MelveNia.CallBackNativeWindow(new MelveNia.CallBackWndProcEventHandler(mouseProcedure));
	/// </code></example>
	/// CallBackNativeWindow のコンストラクタの引数には
	/// MelveNia.CallBackWndProcEventHandler クラスの参照 (呼び出し先のメソッド名) を渡します。
	/// 例では mouseProcedure というメソッド名を渡しています。
	/// マウス イベントを処理するためには CallBackNativeWindow.AssignHandle(IntPtr)
	/// によってウィンドウ ハンドルを指定します。
	/// ウィンドウ ハンドルは Control クラスの参照の Handle プロパティに格納されています。
	/// CallBackNativeWindow.ReleaseHandle() で関連付けを解除します。
	/// Windows Forms オブジェクト (例えば Form クラス) の OnHandleCreated または OnHandleDestroyed
	/// をオーバーライドして利用すると便利です。
	/// <example><code>
	/// window.AssignHandle(this.Handle); // form は System.Windows.Forms.Form インスタンス
	/// window.ReleaseHandle();
	/// </code></example>
	/// 以下が mouseProcedure の定義です。
	/// <example><code>
	/// private bool mouseProcedure(MelveNia.WndProcEventHandler baseProcedure, ref System.Windows.Forms.Message message)
	/// {
	///     switch (message.Msg) {
	///     case WM_MOUSEMOVE:
	///         DebugOutput(message.Result);
	///         return false; //メッセージを Windows 標準の処理にスルーする場合には false を返します。
	///     default:
	///         baseProcedure(ref message);
	///         return true; //メッセージを Windows 標準の処理にスルーしない場合には true を返します。
	///     }
	///}
	/// </code></example>
	/// CallBackNativeWindow.AssignHandle(IntPtr) と CallBackNativeWindow.ReleaseHandle() は
	/// それぞれ複数回呼び出さないで下さい。適切な動作が保障できません。
	/// また、ウィンドウ ハンドルへの関連付けを解除したウィンドウに対し CallBackNativeWindow.AssignHandle(IntPtr)
	/// を呼び出さないで下さい。
	/// </remarks>
	[ComVisible(false)]
	public class CallBackNativeWindow : NativeWindow
	{
		/// <summary>
		/// Handles every message that reaches WndProc. It is invoked without a null check, so a
		/// null delegate makes the first message throw.
		/// </summary>
		private CallBackWndProcEventHandler _wndProc;

		/// <summary>
		/// MelveNia.CallBackNativeWindow クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="wndProc">MelveNia.CallBackWndProcEventHandler クラスの参照 (メソッド名)</param>
		/// <remarks>
		/// MelveNia.CallBackNativeWindow.CallBackNativeWindow(MelveNia.CallBackWndProcEventHandler)
		/// は CallBackNativeWindow クラスのデフォルト コンストラクタです。
		/// CallBackNativeWindow クラスはデリゲート MelveNia.CallBackWndProcEventHandler によって
		/// ウィンドウ メッセージを処理することができる NativeWindow クラスです。
		/// </remarks>
		public CallBackNativeWindow(CallBackWndProcEventHandler wndProc)
		{
			// The delegate is stored once and never replaced, so each message goes to the same
			// handler for the life of this instance.
			_wndProc = wndProc;
		}

		/// <summary>
		/// デフォルトのウィンドウ プロシージャを呼び出します。
		/// </summary>
		/// <param name="message">処理を行うウィンドウ メッセージ</param>
		/// <remarks>
		/// MelveNia.CallBackNativeWindow.BaseWndProc(ref System.Windows.Forms.Message)
		/// はネイティブ ウィンドウにウィンドウ メッセージを処理させるのに
		/// 使用されるウィンドウ プロシージャです。
		/// CallBackNativeWindow.AssignHandle(IntPtr) によってウィンドウ ハンドルを指定したネイティブ ウィンドウは
		/// Visual C++ MFC の DefWindowProc() によるウィンドウ メッセージ処理と同様の処理を行いますが、
		/// CallBackNativeWindow.AssignHandle(IntPtr) を呼ばなかったネイティブ ウィンドウは
		/// MelveNia.CallBackNativeWindow.BaseWndProc(ref System.Windows.Forms.Message)
		/// を Windows 標準のウィンドウ処理を行わない関数として使用できます。
		/// </remarks>
		protected void BaseWndProc(ref Message message)
		{
			// This is handed to the delegate as the default procedure. Calling it from inside the
			// handler and then returning true runs default processing exactly once; returning
			// false as well would run it a second time.
			base.WndProc(ref message);
		}

		/// <summary>
		/// デリゲートによってウィンドウ メッセージを処理します。
		/// </summary>
		/// <param name="message">処理を行うウィンドウ メッセージ</param>
		/// <remarks>
		/// CallBackNativeWindow.WndProc(ref System.Windows.Forms.Message) は NativeWindow クラスの
		/// NativeWindow.WndProc(ref System.Windows.Forms.Message) のオーバーライドです。
		/// 好みの処理を有効にする場合には、PreProcessMessage または WndProc および CallBackNativeWindow.BaseWndProc
		/// または base.WndProc をオーバーライドして下さい。
		/// </remarks>
		protected override void WndProc(ref Message message)
		{
			// A new WndProcEventHandler is built on each message. If the delegate returns false,
			// default processing runs here after the handler; if it returns true, the handler
			// alone decides whether BaseWndProc runs.
			if (! _wndProc(new WndProcEventHandler(BaseWndProc), ref message))
				base.WndProc(ref message);
		}
	}
}
