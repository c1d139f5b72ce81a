/*
 * Adapts the shared add-in licensing for the Polarion add-in. The constructor passes its settings,
 * message box service and logger factory straight to the base class. The only behaviour it changes
 * is which product logo the license dialog shows, and that logo comes from the add-in's resources.
 */
using AlraNex.Connect.Common.Addin.Services;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Polarion.Addin.Properties;
using MelteBex.Components.Licensing.RLM;
using MelteBex.Components.Licensing.RLM.UI;
using Microsoft.Extensions.Logging;

namespace AlraNex.Connect.Common.Addin.Licensing;

/// <summary>
/// Contains info about license requirements for the addin.
/// </summary>
class PolarionAddinLicensing : AddinLicensing
{
    public PolarionAddinLicensing(LicenseControllerSettings settings, IMessageBoxService messageBoxService,
        ILoggerFactory loggerFactory) : base(
        settings, messageBoxService, loggerFactory)
    {

    }

    protected override void SetProductLogo(LicenseDialog licenseDialog)
    {
        licenseDialog.LicenseInfo.SetProductLogo(global::AlraNex.Connect.Polarion.Addin.Properties.Resources.AlraNex_Connect_Polarion);
    }
}
