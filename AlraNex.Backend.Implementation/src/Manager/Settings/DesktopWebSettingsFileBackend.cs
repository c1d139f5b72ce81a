using System.Collections.Generic;
using System.Linq;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Configuration;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Configuration.Enums;
#endif
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.Manager.Settings;

public class DesktopWebSettingsFileBackend : SettingsFileBackend
{
    public DesktopWebSettingsFileBackend(ILoggerFactory loggerFactory) : base(loggerFactory, AlraNexConfiguration.Paths.DefaultSettingsFilePath)
    {
    }

    /// <summary>
    /// An unparsable settings file is deleted on load, so the next save writes a fresh file instead
    /// of being blocked by the unreadable-file check in SaveSettings.
    /// </summary>
    protected override bool ShouldDeleteSettingsFileOnParseException()
    {
        return true;
    }

    protected override List<SettingPair> GetDefaultSettings()
    {
        // The same static list instance is returned every time, so edits made after load alter the
        // defaults too.
        return DefaultSettings;
    }

    protected override void PostProcess(List<SettingPair> settings)
    {
        // Deprecated keys are removed before the syncBy check so a loaded file ends with a single
        // sync setting.
        RemoveDeprecatedSettings(settings);
        RemoveInvalidSyncBySettingFroDesktopWeb(settings);
    }

    private void RemoveDeprecatedSettings(List<SettingPair> settings)
    {
        var deprecatedSettingsKeys = new[]
        {
            "syncPan", 
            "syncElement", 
            "syncDisabled"
        };
        
        foreach (var deprecatedSetting in deprecatedSettingsKeys)
        {
            settings.RemoveAll(x => x.Key == deprecatedSetting);
        }
    }

    /// <summary>
    /// Adds a "syncBy" setting with the value "Pan" if no "syncBy" setting is contained.
    /// </summary>
    private void RemoveInvalidSyncBySettingFroDesktopWeb(List<SettingPair> settings)
    {
        // Only adds syncBy when it is missing; an existing syncBy value is kept whatever it holds.
        if (settings.All(x => x.Key != "syncBy"))
        {
            settings.Add(new SettingPair { Key = "syncBy", Value = AlraNexConstants.SyncBy.PanAndZoom.ToString()});
        }
    }

    private static readonly List<SettingPair> DefaultSettings = new()
    {
        new SettingPair { Key = "syncBy", Value = AlraNexConstants.SyncBy.PanAndZoom.ToString() },
        new SettingPair { Key = "isDiagramDisclaimerHidden", Value = false }
    };
}
