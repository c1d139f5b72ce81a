/*
 * Runs menu jobs end to end on real models: the change report dialog rendered with bUnit, the
 * update check against a local UpdateStandIn host, the log export of the Web edition, and the
 * expansion of saved filters. The tests that need models repeat the start sequence by hand. They
 * build an AlraNexSession from the model paths, wrap it in a StartupConfiguration, set the static
 * baseline of readable model sources, create the Context, activate the session, then load and
 * diff. The update and log tests change process-wide state, namely the exe configuration file and
 * UserSessionManager.CurrentEdition, and put it back in finally blocks.
 */
using System;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.UserSavedFilters;
using AlraNex.Backend.Implementation;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.Models;
using AlraNex.Backend.Implementation.ReportGenerator;
using AlraNex.Backend.Implementation.UserSessions;
using AlraNex.Backend.Implementation.Utils;
using AlraNex.Blazor;
using AlraNex.Blazor.Dialogs;
using AlraNex.DiffAndMerge.DataContracts.Model;
using Bunit;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using NLog.Extensions.Logging;
using UpdateServer;
using Xunit;

namespace AlraNex.Tests;

/// <summary>
/// Shares the AppData collection so xUnit runs it one test at a time with the other classes that
/// set the static model-source and edition settings.
/// </summary>
[Collection("AppData")]
public class MenuJobsTests
{
   [Fact]
   public void ChangeReportOfTwoLoadedModelsListsTheirChanges()
   {
      // Two-way session (old model as base and B, new one as A), set up as the start does once the licence check has passed.
      var oldModel = EaDbReaderTests.CreateModel("Car");
      // Base and B are the same file, so every change found comes from A: one element whose Name
      // goes from Car to Auto.
      var session = new AlraNexSession().UpdateFromArguments(oldModel, oldModel, EaDbReaderTests.CreateModel("Auto"));
      var startup = new StartupConfiguration(Edition.DesktopFull, null).WithSession(session);
      // This setting is static and shared by every SessionFileManager; it is taken from this
      // startup's allowed sources before any model is loaded.
      SessionFileManager.SetBaselineAllowedModelSourcesRead(startup.AllowedModelSourcesRead);
      var context = new Context(NullLoggerFactory.Instance, startup);
      context.SetActiveSessionContext(session);
      context.DiffAndMergeService.LoadModels(new Progress<DiffAndMergeProgress>());
      // The steps run in the start's order, each after the one before it; the report below is
      // built on the state these calls leave in the context.
      context.DiffController.Diff();
      context.DiffController.PreMerge();
      context.DiffController.TreeCache();
      context.DiffController.ChangedElements();
      context.DiffController.ChangedDiagrams();

      // The menu's "Generate Report..." dialog: a folder that does not exist is refused, an existing one gets the report.
      var folder = Directory.CreateTempSubdirectory().FullName;
      // BunitContext renders Blazor components in memory and is disposed at the end of the test.
      using var ui = new BunitContext();
      // Registers NullLogger<T> for every ILogger<T>, so any typed logger the rendered component
      // asks for resolves to one that writes nothing.
      ui.Services.AddSingleton(typeof(ILogger<>), typeof(NullLogger<>));
      var dialog = ui.Render<ChangeReport>(p => p.Add(d => d.BlazorAppContext, new BlazorAppContext(NullLoggerFactory.Instance, context)));
      // Change raises the input's change event with this value, as a user typing a path would; the
      // missing subfolder is never created.
      dialog.Find("#change_report_folder").Change(Path.Combine(folder, "missing"));
      dialog.Find("#change_report_generate").Click();
      // Generation does not finish within the click, so WaitForAssertion retries the check after
      // each render for up to 30 seconds instead of asserting once.
      dialog.WaitForAssertion(() => Assert.Contains("is not an existing folder", dialog.Find(".alert-danger").TextContent), TimeSpan.FromSeconds(30));
      dialog.Find("#change_report_folder").Change(folder);
      dialog.Find("#change_report_generate").Click();
      dialog.WaitForAssertion(() => Assert.Contains("Changes1", dialog.Find("#change_report_result").TextContent), TimeSpan.FromSeconds(30));

      // Assert.Single returns the one export_*.xml in the folder and fails on zero or several.
      var report = Assert.Single(Directory.GetFiles(folder, "export_*.xml"));
      XNamespace r = "http://www.meltebex.com";
      // The report holds a single element entry, for the renamed class. Its Name property carries
      // the base value as oldValue and the A value as newValue.
      var element = Assert.Single(XDocument.Load(report).Descendants(r + "element"));
      Assert.Equal(EaDbReaderTests.ClassGuid, element.Attribute("guid")?.Value);
      var name = Assert.Single(element.Descendants(r + "property"), p => p.Attribute("name")?.Value == "Name");
      Assert.Equal(("Car", "Auto"), (name.Attribute("oldValue")?.Value, name.Attribute("newValue")?.Value));
      // The test expects Validate to report nothing for the XML it just wrote.
      Assert.Empty(new ReportGenerator(context).Validate(report));
      // An .htm of the same name is expected beside the XML, with the new qualified name
      // Model.Auto and the old name Car in table cells.
      var html = File.ReadAllText(Path.ChangeExtension(report, ".htm"));
      Assert.Contains("<td>Model.Auto</td>", html);
      Assert.Contains("<td>Car</td>", html);
   }

   [Fact]
   public async Task UpdateCheckAgainstTheStandInFindsOnlyANewerVersion()
   {
      // Sets the static logger factory to one that discards everything written to it.
      LogManager.LoggerFactory = NullLoggerFactory.Instance;
      // The served versions below are derived from the running build's version, so the test holds
      // whatever that version is.
      var installed = AlraNexVersion.Detailed;
      var versionFile = Path.Combine(Directory.CreateTempSubdirectory().FullName, "AlraNexVersion.xml");
      var standIn = new UpdateStandIn(versionFile);
      // Starts a local host that serves versionFile; url is its base address, and the update path
      // is appended to it below.
      var (app, url) = await standIn.StartAsync();
      // The setting the update check reads, as a user puts it in the program's configuration file.
      var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
      // Adds UpdateUrl to the test host's exe configuration and saves it to disk. RefreshSection
      // then makes ConfigurationManager reread appSettings instead of using its cached copy.
      config.AppSettings.Settings.Add("UpdateUrl", url + "/downloads/alranex/AlraNexVersion.xml");
      config.Save();
      ConfigurationManager.RefreshSection("appSettings");
      try
      {
         // Builds the item XML the update check reads, with the version plus download and change
         // log addresses on the loopback host.
         static string VersionFile(Version v) => $"<item><version>{v}</version><url>http://127.0.0.1/get</url><changelog>http://127.0.0.1/notes</changelog></item>";

         // Raises the minor part by one and resets the build to zero. For example, an installed
         // 3.4.2 is served 3.5.0, which has to be reported as available.
         File.WriteAllText(versionFile, VersionFile(new Version(installed.Major, installed.Minor + 1, 0)));
         var newer = UpdateManager.Get();
         Assert.True(newer.UpdateAvailable);
         Assert.Equal(new Version(installed.Major, installed.Minor + 1, 0).ToString(), newer.AvailableVersion);
         Assert.Equal(installed.ToString(), newer.InstalledVersion);

         // Serving exactly the installed version must not count as an update, though it is still
         // reported as the available version.
         File.WriteAllText(versionFile, VersionFile(installed));
         var same = UpdateManager.Get();
         Assert.False(same.UpdateAvailable);
         Assert.Equal(installed.ToString(), same.AvailableVersion);

         // Two Get calls give two recorded requests, and each request carries the installed
         // version in its Version query parameter.
         Assert.Equal(2, standIn.Checks.Count);
         Assert.All(standIn.Checks, query => Assert.Equal(installed.ToString(), query["Version"]));
      }
      finally
      {
         // Removes and saves the setting so the exe configuration on disk is as before, then stops
         // the host, even when an assertion above failed.
         config.AppSettings.Settings.Remove("UpdateUrl");
         config.Save();
         ConfigurationManager.RefreshSection("appSettings");
         await app.StopAsync();
      }
   }

   [Fact]
   public void ExportLogsOfTheWebEditionPacksThisRunsLog()
   {
      // Logging as the Web host sets it up (NLog with the NLog.config it ships); a diff made in a Web session behind the licence check.
      using var logging = new ServiceCollection().AddLogging(b => b.ClearProviders().AddNLog("NLog.config")).BuildServiceProvider();
      var oldModel = EaDbReaderTests.CreateModel("Car");
      var newModel = EaDbReaderTests.CreateModel("Auto");
      var session = new AlraNexSession().UpdateFromArguments(oldModel, oldModel, newModel);
      var startup = new StartupConfiguration(Edition.Web, null).WithSession(session);
      SessionFileManager.SetBaselineAllowedModelSourcesRead(startup.AllowedModelSourcesRead);
      // The Context logs through the NLog-backed factory built from NLog.config. The archive check
      // at the end depends on this, since it looks for the new model's path in a .log entry.
      var context = new Context(logging.GetRequiredService<ILoggerFactory>(), startup);
      context.SetActiveSessionContext(session);
      context.DiffAndMergeService.LoadModels(new Progress<DiffAndMergeProgress>());
      context.DiffController.Diff();

      // The menu's "Export Logs..." to the chosen file, in the Web edition its start sets.
      var zip = Path.Combine(Directory.CreateTempSubdirectory().FullName, "logs.zip");
      // CurrentEdition is static, so its old value is saved here and put back in finally for the
      // tests that run after this one.
      var edition = UserSessionManager.CurrentEdition;
      UserSessionManager.CurrentEdition = Edition.Web;
      try
      {
         // Exports through the BlazorAppContext's LogsController into an existing temp folder. The
         // second export targets a folder named after the zip plus .gone, which is never created,
         // so it is expected to fail.
         Assert.True(new BlazorAppContext(NullLoggerFactory.Instance, context).LogsController.ExportLogsArchive(zip).Success);
         // A chosen folder that is gone gets no archive, and the export says so.
         Assert.False(context.logsController.ExportLogsArchive(Path.Combine(zip + ".gone", "logs.zip")).Success);
      }
      finally
      {
         UserSessionManager.CurrentEdition = edition;
      }
      using var archive = ZipFile.OpenRead(zip);
      // The zip must contain a .log entry whose text includes the new model's path, which shows
      // that the diff run above was logged.
      Assert.Contains(archive.Entries, e => e.FullName.EndsWith(".log") && new StreamReader(e.Open()).ReadToEnd().Contains(newModel));
   }

   [Fact]
   public void SavedFiltersExpandByNameAndFiltersNamingEachOtherStillResolve()
   {
      // Private filters as a user saves them for the impacted elements list.
      var context = new Context(NullLoggerFactory.Instance, new StartupConfiguration(Edition.Web, null));
      // Private filters saved for the impacted elements target; each name starts with # and can
      // appear inside another filter's expression.
      var filters = new BlazorAppContext(NullLoggerFactory.Instance, context).FilterService;
      var target = UserSavedFilter.FilterTarget.ImpactedElements;
      filters.PrivateFilters.SetFilter(target, new UserSavedFilter("#Red:", "color = red"));
      // #Ping's expression names #Pong and #Pong's names #Ping, so expanding either one reaches
      // the other again.
      filters.PrivateFilters.SetFilter(target, new UserSavedFilter("#Ping", "#Pong | a"));
      filters.PrivateFilters.SetFilter(target, new UserSavedFilter("#Pong", "#Ping | b"));

      // A filter with no other filter in its expression expands to its saved text unchanged.
      Assert.Equal("color = red", filters.Resolve("#Red:", true));
      // The cyclic pair is resolved on a worker task with a 30 second limit, so an expansion that
      // never ends fails the test instead of hanging the run.
      var resolving = Task.Run(() => filters.Resolve("#Ping", true));
      Assert.True(resolving.Wait(TimeSpan.FromSeconds(30)));
   }
}
