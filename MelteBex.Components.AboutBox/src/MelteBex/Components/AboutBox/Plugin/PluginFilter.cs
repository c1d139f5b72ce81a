namespace MelteBex.Components.AboutBox.Plugin;

/// <summary>
/// Filter to control the PluginLoader
/// </summary>
public class PluginFilter
{
    /// <summary>
    /// Go find the plugin for this specified Filename
    /// </summary>
    private string _FileName;
    /// <summary>
    /// FileName and PluginName are plain strings; an unset value stays null.
    /// </summary>
    public string FileName { get { return _FileName; } set { _FileName = value; } }
    /// <summary>
    /// Go find the plugin with this specified Pluginname
    /// </summary>
    private string _PluginName;
    public string PluginName { get { return _PluginName; } set { _PluginName = value; } }
    /// <summary>
    /// Only Accept a specific Hostplugin
    /// </summary>
    private PluginNeededHostType _NeededHostType;
    /// <summary>
    /// Defaults to Generic, the enum's zero value, when not set.
    /// </summary>
    public PluginNeededHostType NeededHostType { get { return _NeededHostType; } set { _NeededHostType = value; } }
    /// <summary>
    /// Understand the functiongroup the plugin needs to understand
    /// </summary>
    private string _FunctionGroupGUID;
    /// <summary>
    /// A string GUID, matched against IPlugin.FunctionGroupGUID, which is also a string.
    /// </summary>
    public string FunctionGroupGUID { get { return _FunctionGroupGUID; } set { _FunctionGroupGUID = value; } }
}
