using MelteBex.Components.Licensing.RLM;

namespace AlraNex.EAAddin;

/// <summary>
/// Checks the licence again through the controller; when none is valid the user is told why and
/// the command stays blocked.
/// </summary>
public class LicenseGate(LicenseController licenseController)
{
    public bool IsApprovedLicenseAvailable { get; private set; }

    public void DoLicenseCheck()
    {
        var response = licenseController.CheckLicense(null);
        IsApprovedLicenseAvailable = response?.IsLicenseValid == true;
        if (!IsApprovedLicenseAvailable)
        {
            Dialogs.ShowWarningDialog("No valid AlraNex license was found. Please activate a license to use this feature.", response?.LastErrorMessage);
        }
    }
}
