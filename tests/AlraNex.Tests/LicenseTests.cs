using AlraNex.Configuration;
using MelteBex.Components.Licensing.RLM;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace AlraNex.Tests;

[Collection("AppData")]
public class LicenseTests
{
   [Fact]
   public void DesktopLicenceCheckRefusesWithoutLicenceOrDemo()
   {
      var controller = new LicenseController(AlraNexConfiguration.Licensing.LicenseSettingsDesktop, NullLoggerFactory.Instance);
      var response = controller.CheckLicense();
      Assert.False(response.IsLicenseValid);
      Assert.Equal(LicenseStatus.LicenseWrongProduct, response.Status);
      Assert.Contains("No authorization for product (-1)", response.LastErrorMessage);
   }

   [Fact]
   public void WebLicenceCheckRefusesWithoutTryingADemo()
   {
      var response = new LicenseController(AlraNexConfiguration.Licensing.LicenseSettingsWeb, NullLoggerFactory.Instance).CheckLicense();
      Assert.False(response.IsLicenseValid);
      Assert.Equal(LicenseStatus.LicenseDataNotFound, response.Status);
   }
}
