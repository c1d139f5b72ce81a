using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Jama.Addin.Properties;

using MelteBex.Components.Licensing.RLM;
using MelteBex.Components.Licensing.RLM.UI;

using Microsoft.Extensions.Logging;

namespace AlraNex.Connect.Jama.Addin.Licensing;

/// <summary>
/// Plugin specific licensing class. This class inherits the common add-in licensing class
/// where most licensing functionality is implemented
/// </summary>
internal class AddinLicensing(
    LicenseControllerSettings licenseControllerSettings,
    IMessageBoxService messageBoxService,
    ILoggerFactory loggerFactory)
    : AlraNex.Connect.Common.Addin.Licensing.AddinLicensing(licenseControllerSettings, messageBoxService, loggerFactory)
{
    /// <summary>
    /// Set the product logo present in the license window.
    /// </summary>
    /// <param name="licenseDialog">License dialog instance.</param>
    protected override void SetProductLogo(LicenseDialog licenseDialog)
    {
        // The logo comes from the embedded bitmap resource of this add-in, looked up through the
        // generated resource class.
        licenseDialog.LicenseInfo.SetProductLogo(Resources.AlraNex_Connect_Jama);
    }
}
