/*
 * Logging loads the add-in's NLog configuration from the application base directory and builds one
 * Microsoft.Extensions.Logging factory backed by NLog. It stores that factory in the backend
 * LogManager, so the add-in and the backend share a single instance. InitializeLogging tries
 * NLog.EaAddin.config first, then NLog.EaAddin.dll.nlog, and throws if neither exists.
 * GetLoggerFactory creates the factory lazily on first call. LogSystemInfo and LogEaInfo write
 * version and environment details through the NLog logger named "SystemLogger".
 */
using System.Reflection;
using AlraNex.Configuration;
using AlraNex.UI.Components;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NLog;
using NLog.Config;
using NLog.Extensions.Logging;

namespace AlraNex.EAAddin;

public static class Logging
{
    /// <summary>
    /// Created at type load, before any configuration is loaded. ReconfigExistingLoggers later
    /// applies the loaded targets to it.
    /// </summary>
    private static readonly Logger SystemLogger = LogManager.GetLogger("SystemLogger");
    /// <summary>
    /// Set only when GetLoggerFactory builds the factory itself.
    /// </summary>
    private static ServiceCollection services;

    public static void InitializeLogging()
    {
        var dir = AppContext.BaseDirectory;
        var nlogConfigPath = Path.Combine(dir, "NLog.EaAddin.config");
        if (!File.Exists(nlogConfigPath))
        {
            nlogConfigPath = Path.Combine(dir, "NLog.EaAddin.dll.nlog");
        }

        if (File.Exists(nlogConfigPath))
        {
            // Errors in the configuration file throw here instead of being ignored by NLog.
            LogManager.ThrowConfigExceptions = true;
            LogManager.Configuration = new XmlLoggingConfiguration(nlogConfigPath);
            // Loggers obtained before this point, such as SystemLogger, are switched to the new
            // configuration.
            LogManager.ReconfigExistingLoggers();

            // Runs only after NLog is configured, so the factory handed to AlraNexConfiguration
            // writes to the loaded targets.
            AlraNexConfiguration.InitializeLogger(GetLoggerFactory());
        }
        else
        {
            throw new FileNotFoundException("Log configuration was not found, initialization of logging failed.", nlogConfigPath);
        }
    }

    public static void LogSystemInfo()
    {
        var referencedAssemblies = Assembly.GetExecutingAssembly().GetReferencedAssemblies();
        var executingAssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        // Uses the informational version attribute if present, otherwise the plain assembly
        // version.
        var executingAssemblyInformationalVersion = Assembly.GetExecutingAssembly().GetCustomAttributes<AssemblyInformationalVersionAttribute>().Select(x => x.InformationalVersion).FirstOrDefault() ?? executingAssemblyVersion;

        SystemLogger.Info("AlraNex Version: " + executingAssemblyInformationalVersion);
        SystemLogger.Info("--------------------Referenced Assemblies---------------------");
        foreach (var assemblyName in referencedAssemblies)
        {
            try
            {
                // Try to load it and check if the info version attribute contains more information
                var attribute = Assembly.Load(assemblyName).GetCustomAttributes<AssemblyInformationalVersionAttribute>().FirstOrDefault();
                if (attribute != null)
                {
                    SystemLogger.Info(assemblyName.Name + " (" + attribute.InformationalVersion + ")");
                }
                else
                {
                    SystemLogger.Info(assemblyName.Name + " (" + assemblyName.Version + ")");
                }
            }
            catch
            {
                SystemLogger.Info(assemblyName.Name + " (" + assemblyName.Version + ")");
            }

        }

        SystemLogger.Info("--------------------------------------------------------------");
    }

    public static void LogEaInfo(IExtendedRepository repository)
    {
        SystemLogger.Info("--------------------------------------------------------------");
        SystemLogger.Info("Enterprise Architect:");
        // A null repository still prints the labels, with empty values, because of the
        // null-conditional calls.
        SystemLogger.Info($"LibraryVersion: {repository?.GetLibraryVersion()}");
        SystemLogger.Info("EAEdition: " + repository?.GetEAEdition());
        SystemLogger.Info("EAEditionEx: " + repository?.GetEAEditionEx());
        SystemLogger.Info(Environment.Is64BitProcess ? "Addin: 64-bit process" : "Addin: 32-bit process");
        SystemLogger.Info("--------------------------------------------------------------");
    }

    private static ILoggerFactory LoggerFactory
    {
        // The factory lives on the backend's LogManager, so a factory set there by other code is
        // reused here as well.
        get => AlraNex.Backend.Implementation.LogManager.LoggerFactory;
        set => AlraNex.Backend.Implementation.LogManager.LoggerFactory = value;
    }

    public static ILoggerFactory GetLoggerFactory()
    {
        // Only the first call, or a call made after the shared factory has been cleared, builds a
        // new service collection and provider.
        if (LoggerFactory == null)
        {
            services = new ServiceCollection();
            // This uses the current NLog configuration, such as the add-in config file loaded by
            // InitializeLogging.
            services.AddLogging(config => { config.ClearProviders(); config.AddNLog(); });
            var serviceProvider = services.BuildServiceProvider();
            LoggerFactory = serviceProvider.GetRequiredService<ILoggerFactory>();
        }
        return LoggerFactory;
    }

    /// <summary>
    /// Returns null if the shared factory was set by other code before GetLoggerFactory ever had to
    /// build it.
    /// </summary>
    public static ServiceCollection GetServices()
    {
        return services;
    }
}
