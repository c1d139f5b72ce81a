namespace MelteBex.Components.AboutBox.Plugin;

/// <summary>
/// Describes which kind of Host the Plugin needs
/// </summary>
public enum PluginNeededHostType
{
    /// <summary>
    /// Plugin can run on all Hosttypes
    /// </summary>
    Generic = 0,
    /// <summary>
    /// Plugin can only run on the optionaly defined Host
    /// </summary>
    Specific = 1,
    /// <summary>
    /// When no type is defined inside the plugin
    /// </summary>
    NotDefined = 2
}
