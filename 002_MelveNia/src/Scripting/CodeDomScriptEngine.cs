/////////////////////////////////////////////////////////////////////////////
//名前空間：MelveNia.Scripting
//クラス名：CodeDom スクリプトエンジン
//関  　数：InvokeEntryPoint        … エントリポイントを指定して実行
//          InvokeStaticMethod      … スタティックメソッドを指定して実行
//          InvokeStaticProperty    … スタティックプロパティを指定して実行
//補　　足：出力もしくは内部参照される .NET Assembly を構成に追加することにより、
//          メモリ上で動作する EXE やダイナミックロードされる DLL を構築します。
/////////////////////////////////////////////////////////////////////////////
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using MelveNia;
using MelveNia.Text;

namespace MelveNia.Scripting
{
	/// <summary>
	/// CodeDom スクリプトエンジンインターフェース
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public abstract class CodeDomScriptEngine : MarshalByRefObject, IScriptEngine, IDisposable
	{
		#region フィールド

		/// <summary>
		/// アプリケーション ドメイン
		/// </summary>
		protected AppDomain _appDomain;

		/// <summary>
		/// 参照するアセンブリ
		/// </summary>
		protected ReferencedAssemblies _reference;

		/// <summary>
		/// 参照コード
		/// </summary>
		protected MultiLineString _sourceCode;

		/// <summary>
		/// Assembly
		/// </summary>
		protected Assembly _assembly;

		/// <summary>
		/// 出力するディレクトリ
		/// </summary>
		protected string _outputDirectory;

		/// <summary>
		/// 出力ファイル名
		/// </summary>
		protected string _outputAssembly;

		/// <summary>
		/// コンパイルエラー
		/// </summary>
		protected CompilerErrorCollection _errors;

		/// <summary>
		/// 処理中か？
		/// </summary>
		protected bool _disposing;

		#endregion

		#region プロパティ

		/// <summary>
		/// 言語名を取得します。
		/// </summary>
		protected abstract string LanguageName { get; }

		#endregion

		#region コンストラクタ

		/// <summary>
		/// 実行環境に適用される CodeDom スクリプトエンジンインターフェースを初期化します。
		/// </summary>
		/// <param name="appDomain">アプリケーション ドメイン</param>
		/// <param name="outputDir">出力ディレクトリ</param>
		protected CodeDomScriptEngine(AppDomain appDomain, string outputDir)
		{
			_appDomain = appDomain;
			_reference = new ReferencedAssemblies();
			_sourceCode = new MultiLineString();
			// The output directory is resolved against the domain's base directory. For example,
			// base "C:\App\" and "bin" give "C:\App\bin"; a rooted outputDir is used as is.
			_outputDirectory = outputDir == null ? null : Path.Combine(_appDomain.BaseDirectory, outputDir);
			// This holds the application name only; Build appends ".exe" or ".dll".
			_outputAssembly = appDomain.SetupInformation.ApplicationName;
			// These defaults are present on every engine.
			_reference.Add("mscorlib.dll");
			_reference.Add("System.dll");
			_reference.Add("System.Windows.Forms.dll");
		}

		#endregion

		#region 生成器

		/// <summary>
		/// 新しいアプリケーション ドメインに T のスクリプトエンジンを生成します。
		/// </summary>
		/// <param name="appName">アプリケーション名</param>
		/// <param name="domainName">アプリケーション ドメイン名</param>
		/// <param name="outputDir">出力ディレクトリ</param>
		/// <param name="referenceDir">参照ディレクトリ配列</param>
		protected static T CreateScriptEngine<T>(string appName, string domainName,
			string outputDir, string[] referenceDir) where T : CodeDomScriptEngine
		{
			AppDomainSetup setup = new AppDomainSetup();
			setup.ApplicationName = appName;
			setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
			// Reference directories become private probing paths relative to ApplicationBase. For
			// example, {"lib", "plugins"} gives "lib;plugins".
			setup.PrivateBinPath = referenceDir == null ? null : string.Join(";", referenceDir);
			// Shadow copying copies assemblies from outputDir before loading them, so files there
			// can be replaced while the domain is running.
			setup.ShadowCopyFiles = "true";
			setup.ShadowCopyDirectories = outputDir;

			AppDomain appDomain = AppDomain.CreateDomain(domainName, null, setup);

			// The constructor is protected, so NonPublic binding is needed. The engine is built
			// inside the new domain and comes back as a proxy, which works because the class
			// derives from MarshalByRefObject. The "as" cast yields null if the unwrapped object
			// is another type.
			return appDomain.CreateInstanceAndUnwrap(
				Assembly.GetExecutingAssembly().GetName().Name,
				typeof(T).FullName,
				false,
				BindingFlags.Instance | BindingFlags.NonPublic, null,
				new object[]
				{
					appDomain,
					outputDir
				},
				null,
				null,
				null) as T;
		}

		#endregion
		#region 破棄

		/// <summary>
		/// 処理中か？
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		virtual public bool Disposing
		{
			get { return _disposing; }
		}

		/// <summary>
		/// アプリケーションドメインの破棄など。
		/// </summary>
		virtual public void Dispose()
		{
			// A second Dispose call does nothing.
			if (!_disposing)
			{
				try
				{
					// Unload failures are swallowed so the fields are still cleared and the engine
					// is marked disposed.
					AppDomain.Unload(_appDomain);
				}
				catch { }
				_appDomain = null;
				_reference = null;
				_sourceCode = null;
				_assembly = null;
				_disposing = true;
				GC.SuppressFinalize(this);
			}
		}

		/// <summary>
		/// 破棄されたオブジェクトを参照した場合、例外の throw
		/// </summary>
		protected void RaiseExceptionIfDisposed()
		{
			if (_disposing)
				throw new ObjectDisposedException(this.GetType().ToString());
		}

		#endregion

		#region 公開プロパティ

		/// <summary>
		/// アセンブリ名を取得します。
		/// </summary>
		public string Name
		{
			get
			{
				RaiseExceptionIfDisposed();
				// _assembly is set only by a successful Build; before that this throws
				// NullReferenceException.
				return _assembly.GetName().Name;
			}
		}

		/// <summary>
		/// 厳密な名前のアセンブリ名を取得します。
		/// </summary>
		public string FullName
		{
			get
			{
				RaiseExceptionIfDisposed();
				return _assembly.FullName;
			}
		}

		/// <summary>
		/// 出力ディレクトリ名を取得します。
		/// </summary>
		public string DirectoryName
		{
			get
			{
				RaiseExceptionIfDisposed();
				return _outputDirectory;
			}
		}

		/// <summary>
		/// 出力ファイル名を取得します。
		/// </summary>
		public string FileName
		{
			get
			{
				RaiseExceptionIfDisposed();
				return _outputAssembly;
			}
		}

		/// <summary>
		/// 参照するアセンブリ。
		/// </summary>
		public ReferencedAssemblies ReferencedAssemblies
		{
			get
			{
				RaiseExceptionIfDisposed();
				return _reference;
			}
		}

		/// <summary>
		/// ソースコードを取得します。
		/// </summary>
		public ReadOnlyMultiLineString SourceCode
		{
			get
			{
				RaiseExceptionIfDisposed();
				// Callers get a read-only view; changes go through AppendSourceCode.
				return _sourceCode.AsReadOnly();
			}
		}

		/// <summary>
		/// コンパイルエラー情報を取得。
		/// Build メソッド実行後に取得するとよい。
		/// </summary>
		public CompilerErrorCollection Errors
		{
			get
			{
				RaiseExceptionIfDisposed();
				// This is null until Build runs, and each Build replaces it.
				return _errors;
			}
		}

		#endregion

		#region 公開メソッド

		/// <summary>
		/// 参照するアセンブリ名またはパスを明示的に追加します。
		/// </summary>
		/// <param name="assemblyName">アセンブリ名またはパス</param>
		public void AddReference(string assemblyName)
		{
			RaiseExceptionIfDisposed();
			// A name already in the list is skipped, so the compiler receives each reference once.
			if (!_reference.Contains(assemblyName))
			{
				_reference.Add(assemblyName);
			}
		}

		/// <summary>
		/// ソースコードを連結します。
		/// </summary>
		/// <param name="source">ソースコード</param>
		public void AppendSourceCode(string source)
		{
			RaiseExceptionIfDisposed();
			_sourceCode.Append(source);
		}

		/// <summary>
		/// ソースコードを連結します。
		/// </summary>
		/// <param name="source">ソースコード</param>
		public void AppendSourceCode(MultiLineString source)
		{
			RaiseExceptionIfDisposed();
			_sourceCode.Append(source);
		}

		/// <summary>
		/// スクリプトエンジンを構築します。
		/// </summary>
		/// <param name="isOutput">アセンブリを出力するか。</param>
		/// <param name="isExecutable">出力するアセンブリが実行形式か。</param>
		/// <returns>コンパイルが正常にできたか。</returns>
		public bool Build(bool isOutput, bool isExecutable)
		{
			if (isExecutable)
			{
				// Both presets target x86 with optimization. Their explicit /target means the
				// fallback in the three-argument overload does not apply.
				return Build(isOutput, isExecutable, "/target:winexe /optimize /platform:x86");
			}
			else
			{
				return Build(isOutput, isExecutable, "/target:library /optimize /platform:x86");
			}
		}

		/// <summary>
		/// スクリプトエンジンを構築します。
		/// </summary>
		/// <param name="isOutput">アセンブリを出力するか。</param>
		/// <param name="isExecutable">出力するアセンブリが実行形式か。</param>
		/// <param name="compilerOptions">コンパイラオプション</param>
		/// <returns>コンパイルが正常にできたか。</returns>
		public bool Build(bool isOutput, bool isExecutable, string compilerOptions)
		{
			RaiseExceptionIfDisposed();

			// 引数オプションの検証
			if (compilerOptions == null)
				throw new ArgumentNullException((new System.Diagnostics.StackFrame()).GetMethod().GetParameters()[2].Name);

			if (!string.IsNullOrEmpty(_outputDirectory))
			{
				// For example, "MyApp" becomes "MyApp.exe" when isExecutable is true.
				_outputAssembly = _appDomain.SetupInformation.ApplicationName + (isExecutable ? ".exe" : ".dll");

				// アセンブリ出力ディレクトリが存在しない場合、生成する
				if (!Directory.Exists(_outputDirectory))
				{
					Directory.CreateDirectory(_outputDirectory);
				}
			}

			// プロバイダの作成
			CodeDomProvider codeDomProvider = CodeDomProvider.CreateProvider(LanguageName);

			// コンパイラパラメータの構築
			CompilerParameters parameters = new CompilerParameters();
			foreach (string refAssembly in _reference)
			{
				parameters.ReferencedAssemblies.Add(refAssembly);
			}

			// コンパイルオプションで明示的にターゲット指定されていない場合、engine.Build()の引数 isExecutable 値にしたがう
			if (compilerOptions.IndexOf("/target:") == -1)
			{
				// Any "/target:" already present wins over isExecutable. Otherwise "/optimize"
				// becomes "/optimize /target:library".
				compilerOptions += (isExecutable ? " /target:winexe" : " /target:library");
			}

			parameters.CompilerOptions = compilerOptions;
			// The compiled assembly loads into the domain running this code, which is the engine's
			// own domain. With isOutput the file also goes to OutputAssembly in the output
			// directory; with null, CodeDom picks a temporary name.
			parameters.GenerateInMemory = true;
			parameters.GenerateExecutable = isExecutable;
			parameters.OutputAssembly = (isOutput ? Path.Combine(_outputDirectory ?? "", _outputAssembly) : null);
			parameters.IncludeDebugInformation = false;

			// コンパイルの実行と結果の格納
			CompilerResults results = codeDomProvider.CompileAssemblyFromSource(parameters, _sourceCode.ToString());
			codeDomProvider.Dispose();
			// Errors also holds warnings, but HasErrors ignores them, so a build with only
			// warnings succeeds.
			_errors = results.Errors;
			// On failure _assembly keeps the last successful build, so later invocations still run
			// the older code.
			if (!_errors.HasErrors)
			{
				// コンパイルしたアセンブリを記録
				_assembly = results.CompiledAssembly;
			}
			return (!_errors.HasErrors);
		}

		/// <summary>
		/// アセンブリのエントリポイントメソッドを実行します。
		/// </summary>
		/// <param name="typeName">型名</param>
		/// <param name="methodParams">実行メソッドへ渡す引数</param>
		/// <returns>実行メソッドからの戻り値</returns>
		public object InvokeEntryPoint(string typeName, object[] methodParams)
		{
			// The entry point is found by the name "Main" as a public static method matching the
			// argument types, not through Assembly.EntryPoint.
			return InvokeStaticMethod(typeName, "Main", methodParams);
		}

		/// <summary>
		/// アセンブリのエントリポイントメソッドを非同期に実行します。
		/// </summary>
		/// <param name="typeName">型名</param>
		/// <param name="methodParams">実行メソッドへ渡す引数</param>
		public void InvokeEntryPointAsync(string typeName, object[] methodParams)
		{
			InvokeStaticMethodAsync(typeName, "Main", methodParams);
		}

		/// <summary>
		/// アセンブリのスタティックメソッドを実行します。
		/// </summary>
		/// <param name="typeName">型名</param>
		/// <param name="methodName">実行メソッド名</param>
		/// <param name="methodParams">実行メソッドへ渡す引数</param>
		/// <returns>実行メソッドからの戻り値</returns>
		public object InvokeStaticMethod(string typeName, string methodName, object[] methodParams)
		{
			// 型情報を取得
			MethodInfo methodInfo = GetMethodInfo(typeName, methodName
				, BindingFlags.Static | BindingFlags.Public
				, methodParams);

			// スタティックメソッドの実行
			return methodInfo.Invoke(null, methodParams);
		}

		/// <summary>
		/// アセンブリのスタティックメソッドを非同期に実行します。
		/// </summary>
		/// <param name="typeName">型名</param>
		/// <param name="methodName">実行メソッド名</param>
		/// <param name="methodParams">実行メソッドへ渡す引数</param>
		public void InvokeStaticMethodAsync(string typeName, string methodName, object[] methodParams)
		{
			// 型情報を取得
			MethodInfo methodInfo = GetMethodInfo(typeName, methodName
				, BindingFlags.Static | BindingFlags.Public
				, methodParams);

			// スタティックメソッドの実行
			ThreadPool.QueueUserWorkItem(
				new WaitCallback(
					delegate(object value)
					{
						// This runs on a thread-pool thread. The return value and any exception are
						// dropped, since an unhandled exception on a pool thread ends the process.
						try
						{
							methodInfo.Invoke(null, methodParams);
						}
						catch (Exception)
						{
						}
					}));
		}

		/// <summary>
		/// 実行アセンブリから型メソッドを取得します。
		/// </summary>
		/// <param name="typeName">型名</param>
		/// <param name="methodName">実行メソッド名</param>
		/// <param name="binding">型メソッド取得オプション</param>
		/// <param name="methodParams">実行メソッドへ渡す引数</param>
		private MethodInfo GetMethodInfo(string typeName, string methodName, BindingFlags binding, object[] methodParams)
		{
			Type type = GetTypeByName(typeName);
			if (type == null)
			{
				throw new TypeNotFoundException(typeName);
			}

			// The overload is chosen by the runtime types of the arguments. For example, ("a",
			// null) looks for a (String, Object) signature.
			MethodInfo methodInfo = type.GetMethod(methodName, binding, null, GetParamTypes(methodParams), null);
			if (methodInfo == null)
			{
				throw new MemberNotFoundException(methodName);
			}

			return methodInfo;
		}

		/// <summary>
		/// アセンブリのスタティックプロパティを実行します。
		/// </summary>
		/// <param name="typeName">型名</param>
		/// <param name="propertyName">実行プロパティ名</param>
		/// <param name="index">プロパティのインデックス</param>
		/// <returns>実行プロパティからの戻り値</returns>
		public object InvokeStaticProperty(string typeName, string propertyName, object[] index)
		{
			// 型情報を取得
			PropertyInfo propertyInfo = GetPropertyInfo(typeName, propertyName
				, BindingFlags.Static | BindingFlags.Public
				, index);

			// スタティックプロパティの実行
			return propertyInfo.GetValue(null, index);
		}

		/// <summary>
		/// アセンブリのスタティックプロパティを非同期に実行します。
		/// </summary>
		/// <param name="typeName">型名</param>
		/// <param name="propertyName">実行プロパティ名</param>
		/// <param name="index">プロパティのインデックス</param>
		public void InvokeStaticPropertyAsync(string typeName, string propertyName, object[] index)
		{
			// 型情報を取得
			PropertyInfo propertyInfo = GetPropertyInfo(typeName, propertyName
				, BindingFlags.Static | BindingFlags.Public
				, index);

			// スタティックプロパティの実行
			ThreadPool.QueueUserWorkItem(
				new WaitCallback(
					delegate(object value)
					{
						// As in InvokeStaticMethodAsync, the value and any exception are dropped.
						try
						{
							propertyInfo.GetValue(null, index);
						}
						catch (Exception)
						{
						}
					}));
		}

		/// <summary>
		/// 実行アセンブリから型プロパティを取得します。
		/// </summary>
		/// <param name="typeName">型名</param>
		/// <param name="propertyName">実行プロパティ名</param>
		/// <param name="binding">型プロパティ取得オプション</param>
		/// <param name="index">プロパティのインデックス</param>
		private PropertyInfo GetPropertyInfo(string typeName, string propertyName, BindingFlags binding, object[] index)
		{
			Type type = GetTypeByName(typeName);
			if (type == null)
			{
				throw new TypeNotFoundException(typeName);
			}

			// The property is looked up by name alone. The index values do not choose among
			// same-named properties.
			PropertyInfo propertyInfo = type.GetProperty(propertyName, binding);
			if (propertyInfo == null)
			{
				throw new MemberNotFoundException(propertyName);
			}

			return propertyInfo;
		}

		/// <summary>
		/// 型名から実行アセンブリをもとに型を取得します。
		/// </summary>
		/// <param name="typeName">型名</param>
		private Type GetTypeByName(string typeName)
		{
			// 自身の実行アセンブリという前提のもと、まず検索する。
			Type type = (_assembly != null) ? _assembly.GetType(typeName, false, true) : null;

			// The fallback searches every assembly loaded in the current domain, including this
			// library.
			if (type == null)
			{
				// 実行アセンブリ上に存在しない場合、依存アセンブリも含む全てのアセンブリから検索する。
				foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				{
					// Type lookup ignores case and returns null instead of throwing. The first
					// loaded assembly with a match wins.
					type = assembly.GetType(typeName, false, true);
					if (type != null)
					{
						break;
					}
				}
			}

			return type;
		}

		/// <summary>
		/// 実行メソッドへ渡す引数を型の配列にして返します。
		/// </summary>
		/// <param name="methodParams">実行メソッドへ渡す引数</param>
		private Type[] GetParamTypes(object[] methodParams)
		{
			Type[] paramTypes;
			// Null and empty both select a parameterless method.
			if (methodParams == null || methodParams.Length <= 0)
			{
				paramTypes = new Type[0];
			}
			else
			{
				paramTypes = new Type[methodParams.Length];
				for (int i = 0; i < methodParams.Length; i++)
				{
					// The type of a null argument is unknown, so Object stands in for it.
					paramTypes[i] = (methodParams[i] == null ? Type.GetType("System.Object") : methodParams[i].GetType());
				}
			}

			return paramTypes;
		}

		#endregion
	}

	/// <summary>
	/// Visual Basic .NET スクリプトエンジンクラス
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComDefaultInterface(typeof(IScriptEngine))]
	public class VBScriptEngine : CodeDomScriptEngine
	{
		#region プロパティ

		/// <summary>
		/// 言語名を取得します。
		/// </summary>
		protected override string LanguageName
		{
			// This name is passed to CodeDomProvider.CreateProvider.
			get { return "VisualBasic"; }
		}

		#endregion

		#region コンストラクタ

		/// <summary>
		/// VB.NET スクリプトエンジンを初期化します。
		/// </summary>
		/// <param name="appDomain">アプリケーション ドメイン</param>
		/// <param name="outputDir">出力ディレクトリ</param>
		protected VBScriptEngine(AppDomain appDomain, string outputDir)
			: base(appDomain, outputDir) { }

		#endregion

		#region 生成器

		/// <summary>
		/// 実行環境に適用される VB.NET スクリプトエンジンインターフェースを生成します。
		/// </summary>
		/// <param name="appName">アプリケーション名</param>
		/// <param name="domainName">アプリケーション ドメイン名</param>
		public static VBScriptEngine CreateScriptEngine(string appName, string domainName)
		{
			return CreateScriptEngine(appName, domainName, null, null);
		}

		/// <summary>
		/// 実行環境に適用される VB.NET スクリプトエンジンインターフェースを生成します。
		/// </summary>
		/// <param name="appName">アプリケーション名</param>
		/// <param name="domainName">アプリケーション ドメイン名</param>
		/// <param name="outputDir">出力ディレクトリ</param>
		/// <param name="referenceDir">参照ディレクトリ配列</param>
		public static VBScriptEngine CreateScriptEngine(string appName, string domainName,
			string outputDir, string[] referenceDir)
		{
			return CreateScriptEngine<VBScriptEngine>(appName, domainName, outputDir, referenceDir);
		}

		#endregion
	}
}
