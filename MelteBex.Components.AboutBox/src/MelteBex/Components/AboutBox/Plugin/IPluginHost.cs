using System.Collections.Generic;
using System.Linq;

namespace MelteBex.Components.AboutBox.Plugin;

/// <summary>
/// Basic Hostplugin Interface
/// </summary>
public interface IPluginHost
{
    /// <summary>
    /// Human readable Plugin Name
    /// </summary>
    string Name { get; }
    /// <summary>
    /// Unique GUID which identifies the plugin
    /// </summary>
    string GUID { get; }
    /// <summary>
    /// Description about the plugin functionality
    /// </summary>
    string Description { get; }
    /// <summary>
    /// The platform this plugin can run on
    /// </summary>
    PluginPlatform Platform { get; }
    /// <summary>
    /// List of all added Plugins
    /// </summary>
    AvailableBasePlugins AvailablePlugins { get; set; }
    /// <summary>
    /// Add a Plugin
    /// </summary>
    /// <param name="Plugin"></param>
    /// <param name="assemblyInfo"></param>
    void AddPlugin(IPlugin Plugin, System.Reflection.Assembly assemblyInfo);
    /// <summary>
    /// Add Plugin from File
    /// </summary>
    /// <param name="fileName"></param>
    void AddPluginFromFile(string fileName);
    /// <summary>
    /// Load the plugins using the specified filter
    /// </summary>
    /// <param name="Filter"></param>
    void LoadPlugins(PluginFilter Filter);
    /// <summary>
    /// Load the plugins from a specific path using the specified filter
    /// </summary>
    /// <param name="Path"></param>
    /// <param name="Filter"></param>
    void LoadPlugins(string Path, PluginFilter Filter);
    /// <summary>
    /// Closes the plugin
    /// </summary>
    /// <param name="Plugin"></param>
    void PluginClose(IPlugin Plugin);
}
