using System;
using System.Runtime.InteropServices;

namespace MelveNia
{
	/// <summary>
	/// .NET Frameworkの例外情報をCOM公開可能な形で表します。
	/// </summary>
	/// <remarks>
	/// 例外が null の場合、各プロパティは null を返します。
	/// </remarks>
	[ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IExceptionInfo))]
	public class ExceptionInfo : IExceptionInfo
	{
		private Exception _exception;

		/// <summary>
		/// 指定した例外の情報を表す ExceptionInfo クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="exception">例外 (null 可)</param>
		public ExceptionInfo(Exception exception)
		{
			_exception = exception;
		}

		/// <summary>例外のタイプ</summary>
		public string Type
		{
			// Null here means no exception was given, not an exception without a type.
			get { return (_exception == null) ? null : _exception.GetType().FullName; }
		}

		/// <summary>例外が発生し原因となったヘルプファイル</summary>
		public string HelpLink
		{
			get { return (_exception == null) ? null : _exception.HelpLink; }
		}

		/// <summary>発生した例外</summary>
		public ExceptionInfo InnerException
		{
			// Builds a new wrapper on each read, so two reads are not the same object. The chain
			// ends with null.
			get { return (_exception == null || _exception.InnerException == null) ? null : new ExceptionInfo(_exception.InnerException); }
		}

		/// <summary>例外を説明する状況で使用されるメッセージ</summary>
		public string Message
		{
			get { return (_exception == null) ? null : _exception.Message; }
		}

		/// <summary>例外が発生したアプリケーション名またはオブジェクト名</summary>
		public string Source
		{
			get { return (_exception == null) ? null : _exception.Source; }
		}

		/// <summary>例外発生時のコール スタック</summary>
		public string StackTrace
		{
			get { return (_exception == null) ? null : _exception.StackTrace; }
		}
	}
}
