/*
 * A COM-visible factory exposed through IScriptEngineFactory. Each method passes its four
 * arguments unchanged to the static CreateScriptEngine of the VBScript or C# engine type and
 * returns the result, so COM callers can obtain engines without calling static members.
 */
using System.Runtime.InteropServices;

namespace MelveNia.Scripting
{
    /// <summary>
    /// <see cref="ScriptEngine"/>を作成するファクトリです。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IScriptEngineFactory))]
    public class ScriptEngineFactory : IScriptEngineFactory
    {
        public VBScriptEngine CreateVBScriptEngine(string appName, string domainName, string outputDir, string[] referenceDir)
        {
            return VBScriptEngine.CreateScriptEngine(appName, domainName, outputDir, referenceDir);
        }

        public CSharpScriptEngine CreateCSharpScriptEngine(string appName, string domainName, string outputDir, string[] referenceDir)
        {
            return CSharpScriptEngine.CreateScriptEngine(appName, domainName, outputDir, referenceDir);
        }
    }
}
