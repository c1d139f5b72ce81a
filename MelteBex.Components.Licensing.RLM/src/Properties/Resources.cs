/*
 * Exposes the license status texts from the assembly's embedded string table. Each property asks
 * one shared ResourceManager for the resource that has the property's own name, in the culture
 * held by Culture.
 */
namespace MelteBex.Components.Licensing.RLM.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly typed lookup of the assembly's string resources (Properties/Resources.resources).
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        /// <summary>
        /// The manager is created on first use by ??= and then reused. A null Culture makes
        /// GetString use the current UI culture, and a name with no resource gives null.
        /// </summary>
        internal static ResourceManager ResourceManager => resourceMan ??= new ResourceManager("MelteBex.Components.Licensing.RLM.Properties.Resources", typeof(Resources).Assembly);

        internal static CultureInfo Culture { get; set; }

        internal static string ApplyLicenseKey_is_valid => ResourceManager.GetString(nameof(ApplyLicenseKey_is_valid), Culture);
        internal static string AppyLicenseFile_Invalid_Path_File => ResourceManager.GetString(nameof(AppyLicenseFile_Invalid_Path_File), Culture);
        internal static string LicenseExpired => ResourceManager.GetString(nameof(LicenseExpired), Culture);
        internal static string LicenseInvalid => ResourceManager.GetString(nameof(LicenseInvalid), Culture);
        internal static string LicenseWrongVersion => ResourceManager.GetString(nameof(LicenseWrongVersion), Culture);
    }
}
