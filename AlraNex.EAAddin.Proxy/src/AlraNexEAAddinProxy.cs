/*
 * Creates a proxy that hands its base class the path of a separate add-in executable and a display
 * name, then starts that add-in; which path is used depends on whether a debugger is attached.
 */
using MelteBex.Components.EAAddinFramework.v202503.Proxy;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace AlraNex.EAAddin.Proxy
{
    public class AlraNexEAAddinProxy : EAProxyBase
    {
        public AlraNexEAAddinProxy() : base(GetAddinExePath(), "AlraNex EA Addin")
        {
            base.StartAddinAsync();
        }

        public static string GetAddinExePath()
        {
            string exePath;

            if (Debugger.IsAttached)
            {
                // Unlike the other branch, this relative path is not anchored to this assembly's
                // location.
                exePath = "..\\..\\..\\..\\AlraNex.EAAddin\\bin\\Debug\\net8.0-windows\\win-x64\\AlraNex.EAAddin.exe";
            }
            else
            {
                // The executable sits one folder above this assembly's folder: for an assembly in
                // C:\X\proxy, the result is C:\X\AlraNex.EAAddin.exe.
                exePath = Path.Combine(Directory.GetParent(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)).FullName, "AlraNex.EAAddin.exe");
            }

            return (exePath);
        }
    }
}
