using System;

namespace MelveNia.Scripting
{
	/// <summary>
	/// C# スクリプトエンジンクラス
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComDefaultInterface(typeof(IScriptEngine))]
	public class CSharpScriptEngine : CodeDomScriptEngine
	{
		#region プロパティ

		/// <summary>
		/// 言語名を取得します。
		/// </summary>
		protected override string LanguageName
		{
			get { return "CSharp"; }
		}

		#endregion

		#region コンストラクタ

		/// <summary>
		/// C# スクリプトエンジンを初期化します。
		/// </summary>
		/// <param name="appDomain">アプリケーション ドメイン</param>
		/// <param name="outputDir">出力ディレクトリ</param>
		protected CSharpScriptEngine(AppDomain appDomain, string outputDir)
			: base(appDomain, outputDir) { }

		#endregion

		#region 生成器

		/// <summary>
		/// 実行環境に適用される C# スクリプトエンジンインターフェースを生成します。
		/// </summary>
		/// <param name="appName">アプリケーション名</param>
		/// <param name="domainName">アプリケーション ドメイン名</param>
		public static CSharpScriptEngine CreateScriptEngine(string appName, string domainName)
		{
			return CreateScriptEngine(appName, domainName, null, null);
		}

		/// <summary>
		/// 実行環境に適用される C# スクリプトエンジンインターフェースを生成します。
		/// </summary>
		/// <param name="appName">アプリケーション名</param>
		/// <param name="domainName">アプリケーション ドメイン名</param>
		/// <param name="outputDir">出力ディレクトリ</param>
		/// <param name="referenceDir">参照ディレクトリ配列</param>
		public static CSharpScriptEngine CreateScriptEngine(string appName, string domainName,
			string outputDir, string[] referenceDir)
		{
			return CreateScriptEngine<CSharpScriptEngine>(appName, domainName, outputDir, referenceDir);
		}

		#endregion
	}
}
