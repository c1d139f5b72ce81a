using System.Runtime.InteropServices;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;

namespace AlraNex.Backend.Implementation.Utils;

public class AlraNexUtils
{
    public static bool IsWebView2RuntimeInstalled(ILogger logger)
    {
        // Only a 64-bit process on Windows probes the registry; any other process goes straight to
        // false.
        if (Environment.Is64BitProcess && RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            try
            {
                // The following two registry keys are used to define if Edge Runtime has been installed, the first one per user and the second one per machine.
                RegistryKey?[] keys =
                [
                    Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\EdgeUpdate\\Clients\\{F3017226-FE2A-4295-8BDF-00C3A9A7E4C5}"),
                    Registry.LocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\Microsoft\\EdgeUpdate\\Clients\\{F3017226-FE2A-4295-8BDF-00C3A9A7E4C5}"),
                ];

                foreach (var key in keys)
                {
                    if (key != null)
                    {
                        using (key)
                        {
                            try
                            {
                                // A missing, non-string or blank "pv" value lets the loop move on
                                // to the next key. A malformed string makes the Version
                                // constructor throw, which is logged here before the next key is
                                // tried.
                                if (key.GetValue("pv") is string versionString && !string.IsNullOrWhiteSpace(versionString))
                                {
                                    var version = new Version(versionString);
                                    if (version > new Version(0, 0, 0, 0))
                                    {
                                        return true;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                logger.LogWarning(exception: ex, ex.Message);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.LogWarning(exception: ex, ex.Message);
            }
        }

        return false;
    }
}
