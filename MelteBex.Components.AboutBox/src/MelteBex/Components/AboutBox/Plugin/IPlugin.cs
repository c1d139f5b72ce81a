namespace MelteBex.Components.AboutBox.Plugin;

/// <summary>
/// Basic Plugin Interfaces
/// </summary>
public interface IPlugin
{
    /// <summary>
    /// Holds the Instance of the Host to allow the communication between Hostplugin & Plugin
    /// </summary>
    IPluginHost Host { get; set; }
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
    /// The Plugin needs this type of host
    /// </summary>
    PluginNeededHostType NeededHostType { get; }
    /// <summary>
    /// This Functiongroup Identifies which funktiongroup this plugin needs
    /// </summary>
    string FunctionGroupGUID { get; }
    /// <summary>
    /// Description of the supported Functiongroup
    /// </summary>
    string FunctionGroupDescription { get; }
    /// <summary>
    /// Can optionaly define a special host
    /// </summary>
    string NeededHostGUID { get; }
    /// <summary>
    /// Can optionaly define a special license key
    /// </summary>
    string PluginLicenseKey { get; }
    /// <summary>
    /// Dispose method
    /// </summary>
    void Dispose();
    /// <summary>
    /// Initialize the plugin
    /// </summary>
    void Initialize();
    /// <summary>
    /// Try to validate the license with the passed user license
    /// </summary>
    /// <param name="LicenseKey"></param>
    void ValidateLicense(string LicenseKey);
}
