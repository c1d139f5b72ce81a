/*
 * Holds two private handlers for setting-change and settings-save events; both bodies are empty.
 */
namespace AlraNex.Desktop.Properties;

using System.Configuration;
using System.ComponentModel;

internal sealed class Settings
{
    private void SettingChangingEventHandler(object sender, SettingChangingEventArgs e)
    {
    }

    private void SettingsSavingEventHandler(object sender, CancelEventArgs e)
    {
    }
}
