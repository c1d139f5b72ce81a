using System.IO;
using AlraNex.Connect.Common.Proxy;

namespace AlraNex.Connect.Jama.Proxy
{
    /// <summary>
    /// This is responsible for communication between EA and the Jama Connect add-in.
    /// Through this object EA will talk to the Jama Connect add-in.
    /// 
    /// Here please do not put any further business logic. IDE Proxies are just there
    /// as adapters between the component and the prerequisites and limitations each
    /// IDE has for add-in integration.
    /// </summary>
    public class JamaProxy : ProxyBase
    {
        private static readonly string ADDIN_AVAILABLE_DISPLAY_NAME = "AlraNex.Connect for Jama Connect";

        /// <summary>
        /// The display name is passed both to the base framework and to the loading note shown in
        /// the menu.
        /// </summary>
        public JamaProxy() 
            : base(GetAddinExePath(), ADDIN_AVAILABLE_DISPLAY_NAME)
        {
        }

        private static readonly string addin_relative_path = @"EaAddin\AlraNex.Connect.Jama.AddIn.exe";
        /// <summary>
        /// The helper executable is resolved relative to the folder of this assembly, not the
        /// working directory, so it must ship in an EaAddin subfolder next to the proxy DLL.
        /// </summary>
        public static string GetAddinExePath()
        {
            FileInfo fi = new FileInfo(typeof(JamaProxy).Assembly.Location);
            return Path.Combine(fi.Directory.FullName, addin_relative_path);
        }
    }
}
