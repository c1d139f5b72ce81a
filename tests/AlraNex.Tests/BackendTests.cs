using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.Implementation;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.Models;
using AlraNex.Configuration;
using MelteBex.Components.Licensing.RLM;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace AlraNex.Tests;

[Collection("AppData")]
public class BackendTests
{
   [Fact]
   public async Task DiffSessionLoadsNoModelWithoutALicence()
   {
      // As the Desktop start does: the context, then the licence check, then loading the models.
      var context = new Context(NullLoggerFactory.Instance, new StartupConfiguration(Edition.DesktopFull, null).WithSession(new AlraNexSession()));
      var licenseController = new LicenseController(AlraNexConfiguration.Licensing.LicenseSettingsDesktop, NullLoggerFactory.Instance);
      // The licence controller is set statically on Context, before any models are loaded.
      Context.SetLicenseController(licenseController);
      // With no valid licence LoadModels must answer with one "License Error" entry instead of
      // loading.
      licenseController.CheckLicense(null);

      var response = await context.DiffController.LoadModels(CancellationToken.None);
      Assert.True(response.HasError);
      Assert.False(response.IsCompleted);
      Assert.Equal("License Error", Assert.Single(response.Information).Title);
   }
}
