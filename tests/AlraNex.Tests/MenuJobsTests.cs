using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.Implementation;
using AlraNex.Backend.Implementation.Controllers;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.Models;
using AlraNex.Backend.Implementation.ReportGenerator;
using AlraNex.Backend.Implementation.Utils;
using AlraNex.Configuration;
using AlraNex.DiffAndMerge.DataContracts.Model;
using Microsoft.Extensions.Logging.Abstractions;
using UpdateServer;
using Xunit;

namespace AlraNex.Tests;

[Collection("AppData")]
public class MenuJobsTests
{
   [Fact]
   public void ChangeReportOfTwoLoadedModelsListsTheirChanges()
   {
      // Two-way session (old model as base and B, new one as A), set up as the start does once the licence check has passed.
      var oldModel = EaDbReaderTests.CreateModel("Car");
      var session = new AlraNexSession().UpdateFromArguments(oldModel, oldModel, EaDbReaderTests.CreateModel("Auto"));
      var startup = new StartupConfiguration(Edition.DesktopFull, null).WithSession(session);
      SessionFileManager.SetBaselineAllowedModelSourcesRead(startup.AllowedModelSourcesRead);
      var context = new Context(NullLoggerFactory.Instance, startup);
      context.SetActiveSessionContext(session);
      context.DiffAndMergeService.LoadModels(new Progress<DiffAndMergeProgress>());
      context.DiffController.Diff();
      context.DiffController.PreMerge();
      context.DiffController.TreeCache();
      context.DiffController.ChangedElements();
      context.DiffController.ChangedDiagrams();

      // What the change report dialog does.
      var controller = new ChangeReportController(context);
      var task = controller.CreateNewChangeReportTask(new ChangeReportController.ChangeReportRequest
      {
         OutputDirectory = Directory.CreateTempSubdirectory().FullName,
         ElementsQuery = new ImpactedElementsQuery { Mode = QueryMode.Element },
         DiagramsQuery = new ImpactedElementsQuery { Mode = QueryMode.Diagram }
      });
      var report = new ChangeReportController.ChangeReport { Id = task.Id };
      var progress = new Progress<DiffAndMergeProgress>();
      controller.GenerateXml(context, context.GetActivePreMergeContext(), progress, DateTime.Now, false, task, report);
      controller.GenerateHtml(new ReportGenerator(context), progress, DateTime.Now, false, task, report);

      Assert.Equal(1, task.NumberOfChanges);
      XNamespace r = "http://www.meltebex.com";
      var element = Assert.Single(XDocument.Load(task.FileName + ".xml").Descendants(r + "element"));
      Assert.Equal(EaDbReaderTests.ClassGuid, element.Attribute("guid")?.Value);
      var name = Assert.Single(element.Descendants(r + "property"), p => p.Attribute("name")?.Value == "Name");
      Assert.Equal(("Car", "Auto"), (name.Attribute("oldValue")?.Value, name.Attribute("newValue")?.Value));
      Assert.Empty(new ReportGenerator(context).Validate(task.FileName + ".xml"));
      var html = File.ReadAllText(task.FileName + ".htm");
      Assert.Contains("<td>Model.Auto</td>", html);
      Assert.Contains("<td>Car</td>", html);
      Assert.True(controller.CleanUp(task.Id));
   }

   [Fact]
   public async Task UpdateCheckAgainstTheStandInFindsOnlyANewerVersion()
   {
      LogManager.LoggerFactory = NullLoggerFactory.Instance;
      var installed = AlraNexVersion.Detailed;
      var versionFile = Path.Combine(Directory.CreateTempSubdirectory().FullName, "AlraNexVersion.xml");
      var standIn = new UpdateStandIn(versionFile);
      var (app, url) = await standIn.StartAsync();
      // The setting the update check reads, as a user puts it in the program's configuration file.
      var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
      config.AppSettings.Settings.Add("UpdateUrl", url + "/downloads/alranex/AlraNexVersion.xml");
      config.Save();
      ConfigurationManager.RefreshSection("appSettings");
      try
      {
         static string VersionFile(Version v) => $"<item><version>{v}</version><url>http://127.0.0.1/get</url><changelog>http://127.0.0.1/notes</changelog></item>";

         File.WriteAllText(versionFile, VersionFile(new Version(installed.Major, installed.Minor + 1, 0)));
         var newer = UpdateManager.Get();
         Assert.True(newer.UpdateAvailable);
         Assert.Equal(new Version(installed.Major, installed.Minor + 1, 0).ToString(), newer.AvailableVersion);
         Assert.Equal(installed.ToString(), newer.InstalledVersion);

         File.WriteAllText(versionFile, VersionFile(installed));
         var same = UpdateManager.Get();
         Assert.False(same.UpdateAvailable);
         Assert.Equal(installed.ToString(), same.AvailableVersion);

         Assert.Equal(2, standIn.Checks.Count);
         Assert.All(standIn.Checks, query => Assert.Equal(installed.ToString(), query["Version"]));
      }
      finally
      {
         config.AppSettings.Settings.Remove("UpdateUrl");
         config.Save();
         ConfigurationManager.RefreshSection("appSettings");
         await app.StopAsync();
      }
   }
}
