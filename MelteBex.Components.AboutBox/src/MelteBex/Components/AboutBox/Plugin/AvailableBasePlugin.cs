using System.Reflection;

namespace MelteBex.Components.AboutBox.Plugin;

/// <summary>
/// Available Base Plugin
/// </summary>
public class AvailableBasePlugin
{
    /// <summary>
    /// Instance of the Plugin
    /// </summary>
    private IPlugin _Instance;
    /// <summary>
    /// The plugin together with the assembly it came from and the way it was loaded, as one entry
    /// in AvailableBasePlugins.
    /// </summary>
    public IPlugin Instance
    {
        get { return _Instance; }
        set { _Instance = value; }
    }
    /// <summary>
    /// Assembly Information
    /// </summary>
    private Assembly _AssemblyInfo;
    public Assembly AssemblyInfo
    {
        get { return _AssemblyInfo; }
        set { _AssemblyInfo = value; }
    }
    /// <summary>
    /// Load Source of the Plugin
    /// </summary>
    private PluginLoadSource _LoadSource;
    public PluginLoadSource LoadSource
    {
        get { return _LoadSource; }
        set { _LoadSource = value; }
    }
}
