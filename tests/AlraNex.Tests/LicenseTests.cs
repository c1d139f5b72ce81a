/*
 * Checks what LicenseController answers when no licence is installed. The desktop settings report
 * a wrong-product status with the authorization error text, and the web settings report that no
 * licence data was found. A pasted key that is not a licence, or a licence file that does not
 * exist, comes back as a failed result with a fixed message.
 */
using System.IO;
using AlraNex.Configuration;
using MelteBex.Components.Licensing.RLM;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace AlraNex.Tests;

/// <summary>
/// Tests in the same xUnit collection never run in parallel, so these checks do not overlap with
/// the other AppData classes.
/// </summary>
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

   [Fact]
   public void WrongKeyAndMissingLicenceFileAreToldInWords()
   {
      // As the licence page applies a pasted key, and a licence file is applied by its path.
      var controller = new LicenseController(AlraNexConfiguration.Licensing.LicenseSettingsWeb, NullLoggerFactory.Instance);
      var key = controller.ApplyLicenseKey("not a licence key");
      Assert.Equal((false, "The license key is invalid."), (key.Success, key.Message));
      // CreateTempSubdirectory makes a new empty folder, so missing.lic inside it cannot exist and
      // the path check has to fail.
      var file = controller.ApplyLicenseFile(Path.Combine(Directory.CreateTempSubdirectory().FullName, "missing.lic"));
      Assert.Equal((false, "Invalid path or file."), (file.Success, file.Message));
   }
}
