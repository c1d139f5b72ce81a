/*
 * Describes a Polarion server with a fixed minimum supported version and help page, and passes
 * both to the ServerInfo base together with the caller's values. Support is decided by comparing
 * the parsed server version with that minimum.
 */
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Common.Addin.Settings;
using System;

namespace AlraNex.Connect.Polarion.Addin.Services
{
    public record PolarionServerInfo : ServerInfo, IPolarionServerInfo
    {
        protected const string POLARION_VERSION_MIN = "3.25.12";
        protected const string HELPPAGE_URI = "https://help.vendor.example/polarion/System-Requirements.html";
        protected Version _serverVersionMin = new Version(POLARION_VERSION_MIN);

        /// <summary>
        /// Uses the minimum version constant, the given URL, true and an empty string. This
        /// overload takes no server setting.
        /// </summary>
        internal PolarionServerInfo(string originalServerUrl) : base(POLARION_VERSION_MIN, originalServerUrl, true, string.Empty)
        { }

        public PolarionServerInfo(
            string version,
            bool success,
            string errorMessage,
            bool showAdditionalInfo,
            bool useOverriddenVersion,
            ServerSetting server) : base(version, POLARION_VERSION_MIN, success, errorMessage, showAdditionalInfo, HELPPAGE_URI, useOverriddenVersion, server)
        {
        }

        protected override bool IsServerVersionSupported()
        {
            // Equal versions count as supported. With the minimum 3.25.12, a server at 3.25.12
            // passes and one at 3.25.11 fails.
            if (ServerVersion.Version >= _serverVersionMin)
            {
                return true;
            }
            return false;
        }
    }
}
