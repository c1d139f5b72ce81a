/*
 * Holds token passthrough switches: disabled by default, HTTPS-only, and an allowed-host list that
 * starts empty, not null.
 */
namespace AlraNex.Settings
{
    public class TokenPassthrough
    {
        private bool _enabled = false;
        private bool _onlyAllowPasstroughOverHttps = true;
        private string[] _allowedHosts = new string[0];

        public bool Enabled { get => _enabled; set => _enabled = value; }
        /// <summary>
        /// Serializers and callers must use the property name as spelled.
        /// </summary>
        public bool OnlyAllowPasstroughOverHttps { get => _onlyAllowPasstroughOverHttps; set => _onlyAllowPasstroughOverHttps = value; }
        public string[] AllowedHosts { get => _allowedHosts; set => _allowedHosts = value; }
    }
}
