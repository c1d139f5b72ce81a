/*
 * Holds user preferences: theme, sync mode, disclaimer and model-details visibility, what's-new
 * suppression and a default session. One instance lives under AlraNexUserSettings.CommonSettings.
 */
using AlraNex.Configuration.Shared;
using AlraNex.Settings.Models;

namespace AlraNex.Settings
{
    public class CommonUserSettings
    {
        /// <summary>
        /// Fields without an initializer take C# defaults: bools are false, enums take the member
        /// with value 0, and the string is null.
        /// </summary>
        private bool _isDiagramDisclaimerHidden;
        private SharedConstants.SyncBy _syncBy;
        private bool _areModelDetailsShown;
        private SharedConstants.Theme _theme;
        /// <summary>
        /// Starts null, not empty, so any code comparing it with a version string has to allow for
        /// null.
        /// </summary>
        private string _installedVersion;
        private bool _dontShowWhatsNewAgainForCurrentVersion;
        private bool _neverShowWhatsNew;
        /// <summary>
        /// Created through the parameterless constructor, so its Base, A and B configs exist but
        /// their alias, connection string and model type are null.
        /// </summary>
        private SerializableSession defaultSession = new SerializableSession();

        public bool IsDiagramDisclaimerHidden { get => _isDiagramDisclaimerHidden; set => _isDiagramDisclaimerHidden = value; }
        public SharedConstants.SyncBy SyncBy { get => _syncBy; set => _syncBy = value; }
        public bool AreModelDetailsShown { get => _areModelDetailsShown; set => _areModelDetailsShown = value; }
        public SharedConstants.Theme Theme { get => _theme; set => _theme = value; }
        public string InstalledVersion { get => _installedVersion; set => _installedVersion = value; }
        public bool DontShowWhatsNewAgainForCurrentVersion { get => _dontShowWhatsNewAgainForCurrentVersion; set => _dontShowWhatsNewAgainForCurrentVersion = value; }
        public bool NeverShowWhatsNew { get => _neverShowWhatsNew; set => _neverShowWhatsNew = value; }
        public SerializableSession DefaultSession { get => defaultSession; set => defaultSession = value; }
    }
}
