using System;

namespace MelveNia.Operation
{
	/// <summary>
	/// 処理中に発生したエラーのイベント データを表します。
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ErrorEventArgs : EventArgs
	{
		private Exception _error;

		/// <summary>
		/// 発生した例外を指定して、ErrorEventArgs クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="error">発生した例外</param>
		public ErrorEventArgs(Exception error)
		{
			_error = error;
		}

		/// <summary>発生した例外</summary>
		public Exception Error
		{
			get { return _error; }
		}
	}
}

// Named only by using directives so far (NicoVideo/NicoHttp.cs, InteropServices/IntegrityLevel.cs).
namespace MelveNia.Data
{
}

namespace MelveNia.Threading
{
}
