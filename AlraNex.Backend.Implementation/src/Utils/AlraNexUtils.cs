using System;
using System.Runtime.InteropServices;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;

namespace AlraNex.Backend.Implementation.Utils;

public class AlraNexUtils
{
    /// <summary>
    /// Gets if the webview is installed (only works on windows systems, returns false on other OSs)
    /// </summary>
    /// <param name="logger">Logger</param>
    public static bool IsWebView2RuntimeInstalled(ILogger logger)
    {
        // Only 64-bit processes on Windows are checked; everywhere else the result is false. A
        // 64-bit process sees the 64-bit LocalMachine view, so the WOW6432Node path is spelled
        // out.
        if (Environment.Is64BitProcess && RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            try
            {
                // Check the per-user registration and the per-machine registration (32-bit view on x64 systems)
                foreach (var subKey in new[]
                         {
                             Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\EdgeUpdate\Clients\{F3017226-FE2A-4295-8BDF-00C3A9A7E4C5}"),
                             Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WOW6432Node\Microsoft\EdgeUpdate\Clients\{F3017226-FE2A-4295-8BDF-00C3A9A7E4C5}")
                         })
                {
                    if (subKey != null)
                    {
                        using (subKey)
                        {
                            // We can now access the "pv" value, that contains the version. The 
                            // 64-Bit/32-Bit client is irrelevant.
                            try
                            {
                                var version = subKey.GetValue("pv") as string;
                                if (!string.IsNullOrWhiteSpace(version))
                                {
                                    // The Version constructor throws on a malformed string. The
                                    // inner catch logs it and moves on to the next key.
                                    var parsedVersion = new Version(version);
                                    if (parsedVersion != null && parsedVersion > new Version(0, 0, 0, 0))
                                    {
                                        return true;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                logger.LogWarning(ex, ex.Message);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures while opening the keys end here and yield false.
                logger.LogWarning(ex, ex.Message);
            }
        }

        return false;
    }
}
