using System;
using System.Linq;
using System.Reflection;
using AlraNex.ModelSourceConnector.Contract;
using Microsoft.Extensions.Logging;

namespace AlraNex.Settings
{
    public class LogUtils
    {
        /// <summary>
        /// Logs the informational version and each referenced assembly to "SystemLogger", then the
        /// version alone to "PerformanceLogger".
        /// </summary>
        public static void LogSystemInfo(ILoggerFactory loggerFactory)
        {
            var logger = loggerFactory.CreateLogger("SystemLogger");
            var performanceLogger = loggerFactory.CreateLogger("PerformanceLogger");
            // Lists only this assembly's manifest references, not every assembly loaded in the
            // process.
            var referencedAssemblies = Assembly.GetExecutingAssembly().GetReferencedAssemblies();

            var infoVersion = AlraNexSettingsAssemblyInfo.AssemblyInformationalVersion;

            logger.LogInformation("AlraNex Version: " + infoVersion);
            logger.LogInformation("--------------------Referenced Assemblies---------------------");

            foreach (var asmName in referencedAssemblies)
            {
                var version = "";

                try
                {
                    // Set before the load so the finally still logs name and manifest version if
                    // Assembly.Load throws; that exception is caught so later references are
                    // still logged.
                    version = $"{asmName.Name} ({asmName.Version})";
                    var asm = Assembly.Load(asmName);
                    var asmInfoVersion = asm.GetCustomAttributes<AssemblyInformationalVersionAttribute>().FirstOrDefault();
                    //if the assembly was built with an explicit informational version,
                    //this should be the preferred method to get the version
                    if (asmInfoVersion != null)
                    {
                        version = asmName.Name + " (" + asmInfoVersion.InformationalVersion + ")";
                    }

                }
                catch (Exception)
                {
                    // the manifest name and version set above are logged instead
                }
                finally
                {
                    logger.LogInformation(version);
                }
            }
            logger.LogInformation("--------------------------------------------------------------");

            performanceLogger.LogInformation("Version: " + infoVersion + ",");
        }
    }
}
