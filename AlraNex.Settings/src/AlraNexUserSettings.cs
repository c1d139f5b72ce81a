/*
 * Bundles user settings into a common section and a web section, both created on construction so
 * neither starts null; DefaultSettingsService exposes one instance as UserSettings.
 */
namespace AlraNex.Settings
{
    public class AlraNexUserSettings
    {
        private CommonUserSettings _commonSettings = new CommonUserSettings();
        private WebUserSettings _webSettings = new WebUserSettings();

        public CommonUserSettings CommonSettings { get => _commonSettings; set => _commonSettings = value; }
        public WebUserSettings WebSettings { get => _webSettings; set => _webSettings = value; }
    }
}
