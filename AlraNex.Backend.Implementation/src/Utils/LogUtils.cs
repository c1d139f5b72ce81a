/*
 * Writes startup diagnostics: the program version and the version of each referenced assembly go
 * to a system logger, and a single version line goes to a performance logger.
 */
using System.Reflection;
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.Utils;

public class LogUtils
{
    public static void LogSystemInfo()
    {
        var seLogger = LogManager.CreateLogger("SystemLogger");
        var peLogger = LogManager.CreateLogger("PerformanceLogger");

        var referencedAssemblies = Assembly.GetExecutingAssembly().GetReferencedAssemblies();

        var fallbackVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        // Prefers the first informational version attribute of this assembly and falls back to its
        // numeric assembly version when none is present.
        string version = Assembly.GetExecutingAssembly()
                                 .GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), true)
                                 .Select(a => ((AssemblyInformationalVersionAttribute)a).InformationalVersion)
                                 .FirstOrDefault() ?? fallbackVersion;

        seLogger.LogInformation($"AlraNex Version: {version}");
        seLogger.LogInformation("--------------------Referenced Assemblies---------------------");
        foreach (var referencedAssembly in referencedAssemblies)
        {
            try
            {
                // Loading each reference reads its informational version; if it has none, or
                // loading throws, the version recorded in the reference itself is logged, so one
                // failing assembly never stops the list.
                var refs = Assembly.Load(referencedAssembly);
                var attr = refs.GetCustomAttributes(false).OfType<AssemblyInformationalVersionAttribute>().FirstOrDefault();
                if (attr != null)
                {
                    seLogger.LogInformation($"{referencedAssembly.Name} ({attr.InformationalVersion})");
                }
                else
                {
                    seLogger.LogInformation($"{referencedAssembly.Name} ({referencedAssembly.Version})");
                }
            }
            catch
            {
                seLogger.LogInformation($"{referencedAssembly.Name} ({referencedAssembly.Version})");
            }
        }
        seLogger.LogInformation("--------------------------------------------------------------");

        peLogger.LogInformation($"Version: {version},"); // Don't remove the trailing comma, used for parsing
    }
}
