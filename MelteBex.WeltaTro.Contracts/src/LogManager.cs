#nullable enable

using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NLog.Extensions.Logging;

namespace MelteBex.WeltaTro.Contracts;

/// <summary>
/// Central instance for creating the one Microsoft.Extensions.Logging.ILoggerFactory used by this app
/// </summary>
public class LogManager {
    /// <summary>
    /// Lazy&lt;T&gt; with the default mode builds the single instance thread-safely on first
    /// access; the factory itself is created separately.
    /// </summary>
    private static readonly Lazy<LogManager> LazyInstance = new(() => new LogManager());

    private ILoggerFactory? _loggerFactory;

    public static LogManager Instance => LazyInstance.Value;
        
    /// <summary>
    /// Null until a factory has been created or set; the CreateLogger methods call
    /// InitializeIfNeeded first, but reading this property directly does not.
    /// </summary>
    public static ILoggerFactory LoggerFactory => Instance._loggerFactory!;
    
    /// <summary>
    /// Creates the LoggerFactory if it does not exist yet
    /// </summary>
    private static void InitializeIfNeeded() {
        // The check and the assignment are not locked, so two threads racing here may each build a
        // factory and the last one wins.
        if (Instance._loggerFactory == null) {
            CreateNLogLoggerFactory("NLog.config");
        }
    }

    /// <summary>
    /// Creates the LoggerFactory using NLog. Logging settings are defined in NLog.config.
    /// </summary>
    public static void CreateNLogLoggerFactory(string nlogConfigFile = "NLog.config") {
        // Each call builds a new service provider and replaces the current factory; loggers
        // created earlier stay bound to the factory they came from.
        var services = new ServiceCollection();
        services.AddLogging(logging => {
            // Removes any default providers so NLog is the only logging output.
            logging.ClearProviders();
            logging.AddNLog(nlogConfigFile);
        });
        var serviceProvider = services.BuildServiceProvider();
        Instance._loggerFactory = serviceProvider.GetRequiredService<ILoggerFactory>();
    }

    /// <summary>
    /// Lets a host or test inject its own factory; calling this before the first CreateLogger
    /// prevents the NLog default from being built.
    /// </summary>
    public static void SetLoggerFactory(ILoggerFactory loggerFactory) {
        Instance._loggerFactory = loggerFactory;
    }

    /// <summary>
    /// Creates a logger instance for a given type.
    /// </summary>
    public static ILogger CreateLogger<T>() {
        return CreateLogger(typeof(T));
    }
        
    /// <summary>
    /// Creates a logger instance for a given type.
    /// </summary>
    public static ILogger CreateLogger(Type type) {
        InitializeIfNeeded();
        return LoggerFactory.CreateLogger(type);
    }
        
    /// <summary>
    /// Creates a logger instance for a given name.
    /// </summary>
    public static ILogger CreateLogger(string name) {
        InitializeIfNeeded();
        return LoggerFactory.CreateLogger(name);
    }
}
