/*
 * Checks four backend behaviours, each on a fresh Context built from a DesktopFull startup
 * configuration and a new session. A diff session refuses to load models without a licence. The
 * report generator adds its diagram section only when asked. A diff-mode session's UI
 * configuration is not an external diff. Invalid public filters survive a rejected private save.
 * The last test swaps a path on the shared user configuration and restores it afterwards.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.UserSavedFilters;
using AlraNex.Backend.Implementation;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.Models;
using AlraNex.Backend.Implementation.ReportGenerator;
using AlraNex.Backend.Implementation.UserSessions;
using AlraNex.Configuration;
using MelteBex.Components.Licensing.RLM;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace AlraNex.Tests;

/// <summary>
/// Runs in the "AppData" xUnit collection, so these tests never run in parallel with other tests in
/// that collection; this matters because one test changes the process-wide user configuration.
/// </summary>
[Collection("AppData")]
public class BackendTests
{
   [Fact]
   public async Task DiffSessionLoadsNoModelWithoutALicence()
   {
      // As the Desktop start does: the context, then the licence check, then loading the models.
      var context = new Context(NullLoggerFactory.Instance, new StartupConfiguration(Edition.DesktopFull, null).WithSession(new AlraNexSession()));
      // The licence controller is installed on Context statically, before the models load, just as
      // the Desktop start does; the later load reads that controller rather than one held by this
      // context.
      var licenseController = new LicenseController(AlraNexConfiguration.Licensing.LicenseSettingsDesktop, NullLoggerFactory.Instance);
      Context.SetLicenseController(licenseController);
      licenseController.CheckLicense(null);

      // The failed licence shows up in the returned response rather than as an exception: it has
      // an error, is not completed, and holds exactly one information entry titled "License
      // Error".
      var response = await context.DiffController.LoadModels(CancellationToken.None);
      Assert.True(response.HasError);
      Assert.False(response.IsCompleted);
      Assert.Equal("License Error", Assert.Single(response.Information).Title);
   }

   [Fact]
   public void ChangeReportShowsDiagramPicturesOnlyWhenAskedFor()
   {
      // One generator turns the same report to HTML with pictures, then without.
      var context = new Context(NullLoggerFactory.Instance, new StartupConfiguration(Edition.DesktopFull, null).WithSession(new AlraNexSession()));
      XNamespace r = "http://www.meltebex.com";
      // The smallest report that has a diagram section: a root holding diagramPictures with one
      // diagramPicture, all in the report namespace r.
      var report = new XDocument(new XElement(r + "report", new XElement(r + "diagramPictures", new XElement(r + "diagramPicture"))));
      var generator = new ReportGenerator(context);
      // The second argument of Xml2Html decides whether the "Diagrams" heading is written; the
      // same generator and document are used for both calls.
      Assert.Contains("<h2>Diagrams</h2>", generator.Xml2Html(report, true));
      Assert.DoesNotContain("<h2>Diagrams</h2>", generator.Xml2Html(report, false));
   }

   [Fact]
   public void UiConfigurationOfADiffSessionIsNoExternalDiff()
   {
      var context = new Context(NullLoggerFactory.Instance, new StartupConfiguration(Edition.DesktopFull, null).WithSession(new AlraNexSession()));
      // The config is asked for with a new session whose Mode is Diff, not with the session the
      // context was created with.
      var config = new UserSessionManager(context).GetOrCreateConfig(new AlraNexSession { Mode = StartupMode.Diff });
      Assert.True(config.DiffMode);
      Assert.False(config.ExternalDiffMode);
   }

   [Fact]
   public void InvalidPublicFiltersStayListedAfterAPrivateFilterIsSaved()
   {
      // A public filters file with a bad filter id; then the user saves a private filter with a bad id.
      var csv = Path.Combine(Directory.CreateTempSubdirectory().FullName, "PublicFilters.csv");
      // The first CSV line is a heading; each later line is "name;filter".
      File.WriteAllLines(csv, ["Impacted Elements", "Public;Name = 'A'"]);
      var configuration = UserConfigurationManager.Instance.Configuration;
      var previous = configuration.PublicFiltersCsvFilePath;
      // PublicFiltersCsvFilePath lives on a singleton shared by every test, so its old value is
      // saved and put back in the finally block, even when an assert fails.
      configuration.PublicFiltersCsvFilePath = csv;
      try
      {
         var manager = new UserSavedFiltersManager(new Context(NullLoggerFactory.Instance, new StartupConfiguration(Edition.DesktopFull, null).WithSession(new AlraNexSession())));
         // The private filter is rejected with InvalidFilterName. The next assert checks that this
         // rejected save leaves the invalid public filter "Public" as the only entry in the public
         // invalid list.
         var status = manager.SavePrivateFilter(UserSavedFilter.FilterTarget.ImpactedElements, new UserSavedFilter("Private", "Name = 'B'"));
         Assert.Equal(SaveFilterStatus.Status.InvalidFilterName, status.State);
         Assert.Equal("Public", Assert.Single(manager.PublicFilters.InvalidElementFilters).Name);
      }
      finally
      {
         configuration.PublicFiltersCsvFilePath = previous;
      }
   }
}
