/*
 * Groups application-wide settings into one object: a start URL plus the UI behavior, default
 * filter, security, authentication and model-source sections, each its own class.
 * DefaultSettingsService creates one instance and exposes it as AppSettings.
 */
namespace AlraNex.Settings
{
    public class AlraNexAppSettings
    {
        /// <summary>
        /// Starts empty rather than null, so readers get a string without a null check unless a
        /// caller sets null.
        /// </summary>
        private string _StartUrl = "";
        /// <summary>
        /// Each section is created up front, so a fresh instance, such as the one
        /// DefaultSettingsService builds, has a complete tree with every section's defaults.
        /// </summary>
        private UIBehavior _UIBehavior = new UIBehavior();
        private DefaultFilter _DefaultFilter = new DefaultFilter();
        private Security _security = new Security();
        private Authentication _authentication = new Authentication();
        private ModelSourceConfiguration _modelSourceConfiguration = new ModelSourceConfiguration();

        public string StartUrl { get => _StartUrl; set => _StartUrl = value; }
        public UIBehavior UIBehavior { get => _UIBehavior; set => _UIBehavior = value; }
        public DefaultFilter DefaultFilter { get => _DefaultFilter; set => _DefaultFilter = value; }
        public Security Security { get => _security; set => _security = value; }
        public Authentication Authentication { get => _authentication; set => _authentication = value; }
        public ModelSourceConfiguration ModelSourceConfiguration { get => _modelSourceConfiguration; set => _modelSourceConfiguration = value; }
    }
}
