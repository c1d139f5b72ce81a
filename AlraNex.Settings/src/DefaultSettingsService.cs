/*
 * Implements ISettingsService with in-memory defaults only. The constructor builds fresh app, user
 * and filter settings objects, while loading, saving and change notification do nothing.
 */
using System;
using System.Threading.Tasks;
using AlraNex.Configuration.Shared;
using Microsoft.Extensions.Logging;

namespace AlraNex.Settings
{
    public class DefaultSettingsService : ISettingsService
    {
        private readonly AlraNexAppSettings _alraNexAppSettings;
        private readonly AlraNexUserSettings _alraNexUserSettings;
        private readonly AlraNexFilterConfiguration _alraNexFilterConfiguration;

        public AlraNexAppSettings AppSettings => _alraNexAppSettings;
        public AlraNexUserSettings UserSettings => _alraNexUserSettings;
        public AlraNexFilterConfiguration FilterConfiguration => _alraNexFilterConfiguration;

        /// <summary>
        /// Each object is created once here, and the readonly fields make each property return the
        /// same instance for the service's lifetime; the contents of those objects stay mutable.
        /// </summary>
        public DefaultSettingsService()
        {
            _alraNexAppSettings = new AlraNexAppSettings();
            _alraNexUserSettings = new AlraNexUserSettings();
            _alraNexFilterConfiguration = new AlraNexFilterConfiguration();
        }

        /// <summary>
        /// The accessors are empty, so added handlers are discarded and subscribers are never
        /// called.
        /// </summary>
        event EventHandler ISettingsService.AppSettingsChanged
        {
            add { }
            remove { }
        }

        public void LogAllAddinSettings()
        {
        }

        void ISettingsService.LoadFilterConfiguration()
        {
        }

        /// <summary>
        /// Returns an already-completed task, so awaiting callers continue at once; nothing is
        /// written.
        /// </summary>
        Task ISettingsService.SaveUserSettingsAsync()
        {
            return Task.CompletedTask;
        }
    }
}
