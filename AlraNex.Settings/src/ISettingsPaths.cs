/*
 * Declares three settings file paths that implementers supply, each read-only.
 */
namespace AlraNex.Settings;

public interface ISettingsPaths
{
    string UserAppSettingsFile { get; }
    string UserConfigurationFile { get; }
    string AppSettingsFile { get; }
}
