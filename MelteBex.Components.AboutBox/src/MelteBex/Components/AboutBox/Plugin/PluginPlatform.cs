namespace MelteBex.Components.AboutBox.Plugin;

/// <summary>
/// describes which platform the Plugin supports
/// </summary>
public enum PluginPlatform
{
    /// <summary>
    /// Plugin will run on all platforms
    /// </summary>
    Generic = 0,
    /// <summary>
    /// Plugin will only run on mobile
    /// </summary>
    Mobile = 1,
    /// <summary>
    /// Plugin will only run on desktop
    /// </summary>
    Desktop = 2
}
