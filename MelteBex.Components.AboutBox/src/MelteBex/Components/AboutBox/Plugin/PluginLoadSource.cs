using System.Linq;

namespace MelteBex.Components.AboutBox.Plugin;

/// <summary>
/// Defines which way the plugin has been loaded
/// </summary>
public enum PluginLoadSource
{
    /// <summary>
    /// loaded from file
    /// </summary>
    File = 0,
    /// <summary>
    /// loaded from WebService
    /// </summary>
    WebService = 1,
    /// <summary>
    /// Loaded from a Database
    /// </summary>
    Database = 2,
    /// <summary>
    /// loaded from host. e.g. included in the exe directly
    /// </summary>
    Host = 3,
    /// <summary>
    /// Unknown
    /// </summary>
    Unknown = 4
}
