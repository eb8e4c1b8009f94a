/*
 * Declares the COM contracts for script engines and for the factory that creates them.
 * IScriptEngine has members for adding assembly references and source text, a Build call that
 * takes in-memory, executable and compiler-option arguments, compiler errors exposed as a
 * CompilerErrorCollection, and synchronous and Async ways to invoke an entry point, a static
 * method or a static property by type name. The factory creates a Visual Basic or a C# engine from
 * the same four arguments.
 */
#region ReferencedAssemblies
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics.CodeAnalysis;
using System.IO.Compression;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Versioning;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Schema;
#endregion
using MelveNia.Text;

namespace MelveNia
{
	namespace Scripting
	{
		/// <summary>
		/// IScriptEngine is the only interface in this file marked ComVisible(true), and it extends
		/// IDisposable, so callers are expected to dispose each engine they obtain.
		/// </summary>
		[ComVisible(true)]
		[Guid("DA7F3849-D2E3-4891-8554-F0E365A3CF33")]
		public interface IScriptEngine : IDisposable
		{
			string Name { get; }

			string FullName { get; }

			string DirectoryName { get; }

			string FileName { get; }

			ReferencedAssemblies ReferencedAssemblies { get; }

			ReadOnlyMultiLineString SourceCode { get; }

			CompilerErrorCollection Errors { get; }

			void AddReference(string assemblyName);

			void AppendSourceCode(string source);

			void AppendSourceCode(MultiLineString source);

			bool Build(bool inMemory, bool isExecutable, string compilerOptions);

			/// <summary>
			/// The Async variants return void, so they give no value back to the caller.
			/// </summary>
			object InvokeEntryPoint(string typeName, object[] methodParams);

			void InvokeEntryPointAsync(string typeName, object[] methodParams);

			object InvokeStaticMethod(string typeName, string methodName, object[] methodParams);

			void InvokeStaticMethodAsync(string typeName, string methodName, object[] methodParams);

			/// <summary>
			/// The index argument covers indexed static properties; properties without an index
			/// need no index values.
			/// </summary>
			object InvokeStaticProperty(string typeName, string propertyName, object[] index);

			void InvokeStaticPropertyAsync(string typeName, string propertyName, object[] index);
		}

		[Guid("BEC23D51-61DD-49a2-AD35-2780134524BE")]
		public interface IReferencedAssemblies
		{
			/// <summary>
			/// DispId 0 is the COM default member, so a script can write refs(0) instead of naming
			/// the indexer.
			/// </summary>
			[DispId(0)]
			string this[int index] { get; }

			[DispId(1)]
			int Count { get; }

			[Description("指定のアセンブリ名が含まれているかどうかを取得します。")]
			[DispId(2)]
			bool Contains(string assembly);

			/// <summary>
			/// DispId -4 is the standard COM enumerator id, which lets For Each loops in COM
			/// clients walk the collection.
			/// </summary>
			[DispId(-4)]
			[Description("オブジェクトを反復処理する列挙体を取得します。")]
			IEnumerator GetEnumerator();
		}

		/// <summary>
		/// Both creators take the same application name, domain name, output directory and
		/// reference-directory array. Only the language of the returned engine differs.
		/// </summary>
		[Guid("6C5FD270-E215-4c17-883D-32EF6A5E2F0B")]
		public interface IScriptEngineFactory
		{
			[Description("Visual Basic スクリプトエンジンを作成します。")]
			[DispId(1)]
			VBScriptEngine CreateVBScriptEngine(string appName, string domainName, string outputDir, string[] referenceDir);

			[DispId(2)]
			[Description("C# スクリプトエンジンを作成します。")]
			CSharpScriptEngine CreateCSharpScriptEngine(string appName, string domainName, string outputDir, string[] referenceDir);
		}
	}
}
