using System.Threading;

namespace MelveNia
{
	/// <summary>
	/// スレッド セーフに連番を発行します。
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class Incrementer
	{
		private int _value;

		/// <summary>
		/// 最初に発行する値を指定して、Incrementer クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="seed">最初に発行する値</param>
		public Incrementer(int seed)
		{
			_value = seed - 1;
		}

		/// <summary>
		/// 次の値を発行します。最初の呼び出しは seed を返します。
		/// </summary>
		public int Increment()
		{
			return Interlocked.Increment(ref _value);
		}
	}
}
