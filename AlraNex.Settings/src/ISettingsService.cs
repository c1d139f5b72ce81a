using System;
using System.Text.Json;
using System.Threading.Tasks;
using AlraNex.ModelSourceConnector.Contract;
using Microsoft.Extensions.Logging;

// ReSharper disable once CheckNamespace so that we do not need to mess around with the assembly config

namespace AlraNex.Settings
{
    /// <summary>
    /// Supplies app, user and filter settings, loads the filter configuration, saves user settings
    /// and announces app-setting changes.
    /// </summary>
    public interface ISettingsService
    {
        void LoadFilterConfiguration();
        AlraNexAppSettings AppSettings { get; }
        AlraNexUserSettings UserSettings { get; }
        Task SaveUserSettingsAsync();
        event EventHandler AppSettingsChanged;
        AlraNexFilterConfiguration FilterConfiguration { get; }
    }
}
