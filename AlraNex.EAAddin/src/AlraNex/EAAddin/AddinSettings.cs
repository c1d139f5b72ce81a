/*
 * AddinSettings is a single shared object that exposes the add-in's settings as typed properties.
 * Each property reads or writes one named key through an AddinSettingsBackend, which this class
 * creates with the logger factory from Logging. Theme is stored as its enum name and parsed back
 * without regard to case, falling back to Light. Callers can check IsReadable, create the file
 * with EnsureSettingsFileExistsAsync, write values with Persist, or dump every key with
 * LogAllSettings.
 */
using AlraNex.Configuration;
using Microsoft.Extensions.Logging;

namespace AlraNex.EAAddin
{
    public class AddinSettings
    {
        private readonly ILogger<AddinSettings> logger;
        
        /// <summary>
        /// The instance is built the first time the type is used, so its backend and logger come
        /// from whatever logger factory Logging has at that moment.
        /// </summary>
        private static readonly AddinSettings instance = new AddinSettings();
        
        public static AddinSettings Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// An empty static constructor is the usual C# idiom that stops the type from being marked
        /// beforefieldinit, so the instance is created only on first use of the class.
        /// </summary>
        static AddinSettings()
        {
        }

        /// <summary>
        /// This field initializer runs before the constructor body, so the backend exists before
        /// the logger is assigned.
        /// </summary>
        private readonly AddinSettingsBackend backendSettings = new AddinSettingsBackend(Logging.GetLoggerFactory());

        private AddinSettings()
        {
            logger = Logging.GetLoggerFactory().CreateLogger<AddinSettings>();
        }

        public bool IsReadable()
        {
            return this.backendSettings.IsReadable();
        }

        public bool DisableGitCheck
        {
            get => this.backendSettings.Get<bool>("DisableGitCheck");
            set => this.backendSettings.Set("DisableGitCheck", value);
        }

        public bool DisableModelUpdatesCheck
        {
            get => this.backendSettings.Get<bool>("DisableModelUpdatesCheck");
            set => this.backendSettings.Set("DisableModelUpdatesCheck", value);
        }

        public string GitPath
        {
            get => this.backendSettings.Get<string>("GitPath");
            set => this.backendSettings.Set("GitPath", value);
        }

        public AlraNexConstants.Theme Theme
        {
            get => GetTheme();
            set => this.backendSettings.Set("Theme", value.ToString());
        }

        /// <summary>
        /// Unknown names make Enum.Parse throw, which is logged as a warning. Those names, empty or
        /// whitespace values, and failures to read all end in Light.
        /// </summary>
        private AlraNexConstants.Theme GetTheme()
        {
            try
            {
                var themeString = this.backendSettings.Get<string>("Theme");
                if (!string.IsNullOrWhiteSpace(themeString))
                {
                    // Trim and ignoreCase let a stored value such as " light " still parse to
                    // Light.
                    return (AlraNexConstants.Theme)Enum.Parse(typeof(AlraNexConstants.Theme), themeString.Trim(), true);
                }
            }
            catch (Exception e)
            {
                this.logger.LogWarning(e.Message);
            }
            return AlraNexConstants.Theme.Light;
        }

        public string FilePath => this.backendSettings.FilePath;

        public void Persist()
        {
            this.backendSettings.Persist();
        }

        public async Task EnsureSettingsFileExistsAsync()
        {
            await backendSettings.EnsureSettingsFileExistsAsync();
        }

        public void LogAllSettings()
        {
            var allSettings = this.backendSettings.GetAll();
            // The pad width is the longest key plus one. With keys "GitPath" (7) and
            // "DisableGitCheck" (15), maxChars is 16, so GitPath gets 9 spaces and DisableGitCheck
            // gets 1, which lines the colons up.
            var maxChars = allSettings.Select(setting => setting.Key).Max(key => key.Length)+1;

            this.logger.LogInformation("------------- Addin Git Settings -----------");
            foreach (var setting in allSettings)
            {
                var postfix = new String(' ', maxChars-setting.Key.Length);
                this.logger.LogInformation($"{setting.Key}{postfix}: '{setting.Value}'");
            }
            this.logger.LogInformation("--------------------------------------------");
        }
    }
}
