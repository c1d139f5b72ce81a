/*
 * Exercises the installer's public-filters custom action, the Linux configuration store, a
 * settings file that is locked at startup, and ModelRepository's refusal of a fatally inconsistent
 * model. The class is in the AppData collection, so xUnit will not run it in parallel with other
 * tests of that collection. Tests that change the user's environment or settings file restore them
 * in finally.
 */
using System;
using System.IO;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.Implementation;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Configuration;
using AlraNex.Desktop.Setup.CustomActions;
using AlraNex.Packager.Exceptions;
using AlraNex.Packager.ModelLocation;
using AlraNex.Packager.Repositories.Model;
using AlraNex.Packager.Versioning;
using MelteBex.Components.ConfigurationStore;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Converter.MyUmlAndEa;
using MelteBex.WeltaTro.Facade;
using Microsoft.Extensions.Logging.Abstractions;
using WixToolset.Dtf.WindowsInstaller;
using Xunit;

namespace AlraNex.Tests;

[Collection("AppData")]
public class SetupAndStoreTests
{
   [Fact]
   public void InstallPublicFiltersWritesSettingsAndKeepsBackups()
   {
      var home = Directory.CreateTempSubdirectory().FullName;
      var old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
      // Points the custom action's configuration folder at a temp folder. The previous value is
      // restored in finally.
      Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
      try
      {
         var folder = Path.Combine(home, "MelteBex", "AlraNex");
         Directory.CreateDirectory(folder);
         // Trace: the first run backs up "old" to Configuration.bak and writes new XML. The second
         // run backs up that XML in turn, which is why the .bak starts with <?xml.
         File.WriteAllText(Path.Combine(folder, "Configuration.xml"), "old");

         Assert.Equal(ActionResult.Success, CustomActions.InstallPublicFilters(new Session(TextWriter.Null)));
         Assert.Equal(ActionResult.Success, CustomActions.InstallPublicFilters(new Session(TextWriter.Null)));

         var config = File.ReadAllText(Path.Combine(folder, "Configuration.xml"));
         Assert.Contains(Path.Combine(folder, "Filters", "PublicFiltersDemo.csv"), config);
         Assert.StartsWith("<?xml", File.ReadAllText(Path.Combine(folder, "Configuration.bak")));
         var filters = File.ReadAllLines(Path.Combine(folder, "Filters", "PublicFiltersDemo.csv"));
         Assert.Equal("impacted elements", filters[0]);
         Assert.Contains("", filters);
         // After two runs exactly one extra copy matching PublicFiltersDemo_*.csv exists.
         Assert.Single(Directory.GetFiles(Path.Combine(folder, "Filters"), "PublicFiltersDemo_*.csv"));
      }
      finally
      {
         Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
      }
   }

   [Fact]
   public void LinuxStoreTakesSystemFoldersAndFileDefaults()
   {
      // The test expects the factory to pick the Linux store on this platform.
      var store = ConfigurationStoreFactory.Create();
      Assert.Equal("ConfigurationStoreLinux", store.ImplementingClassName);
      Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MelteBex"), store.LLApplicationData);
      // No ConfigurationStore.json beside the assembly: the error is kept and the defaults stay.
      Assert.IsType<FileNotFoundException>(store.Error);
      Assert.EndsWith("\\MDGTechnologies", store.MdgTechnologiesPath);
      Assert.True(store.SaveDiagramFrames);
   }

   [Fact]
   public void SettingsFileLockedAtStartIsNotOverwrittenWithDefaults()
   {
      // The user's settings file is held open by another program while the start reads it.
      var path = AlraNexConfiguration.Paths.DefaultSettingsFilePath;
      Directory.CreateDirectory(Path.GetDirectoryName(path)!);
      var kept = File.Exists(path) ? File.ReadAllText(path) : null;
      const string user = """[{"Key":"syncBy","Value":"Element"}]""";
      File.WriteAllText(path, user);
      try
      {
         Context context;
         // FileShare.None makes every other open of the file fail while Context is built.
         using (File.Open(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
         {
            context = new Context(NullLoggerFactory.Instance, new StartupConfiguration(Edition.Web, null));
         }
         // Settings are saved on close, once the other program has let go of the file.
         context.Settings.Persist();
         Assert.Equal(user, File.ReadAllText(path));
      }
      finally
      {
         if (kept == null) File.Delete(path); else File.WriteAllText(path, kept);
      }
   }

   [Fact]
   public void ModelRepositoryRefusesAFatallyBrokenModelOnEveryInitialize()
   {
      // A connector whose DiagramID names no diagram is a fatal model error.
      var model = EaDbReaderTests.CreateModel();
      // DiagramID 99 has no matching diagram row in the model, which makes this connector a fatal
      // inconsistency.
      PolarionTests.Sql(model, "INSERT INTO t_connector (Connector_ID, Connector_Type, Start_Object_ID, End_Object_ID, DiagramID, ea_guid) " +
         "VALUES (1, 'Dependency', 1, 3, 99, '{55555555-5555-5555-5555-555555555555}');");
      var info = EaDbConnectionProvider.ResolveConnectionString(model, false);
      using var connection = EaDbConnectionProvider.OpenNewDbConnection(info);
      using var reader = new EaDbWholeModelReader(info.ProviderName, connection);
      var intermediate = IntermediateRepositoryFactory.CreateIntermediateRepository();
      // Reads the file through ToUmlConverter into the intermediate repository and wraps its view
      // in a facade, the inputs ModelRepository takes.
      var facade = WeltaTroFacadeFactory.CreateFacade(intermediate.GetView(intermediate.Read(new ToUmlConverter(reader))), false);
      var loggerFactory = NullLoggerFactory.Instance;
      var repository = new ModelRepository(loggerFactory, intermediate, facade, new ModelRepositoryConfiguration(new StringVersionStrategy(),
         new FixedModelLocationStrategy(loggerFactory, "Referenced Components", "MPMS Specification and Configuration", SpecNamingStrategy.NameAndGuid, true)));

      // Initialize is called twice: the second call must fail with the same message rather than
      // succeed because of state left by the first.
      Assert.Equal("Model has fatal inconsistencies, this is not allowed.", Assert.ThrowsAny<PackagerException>(repository.Initialize).Message);
      Assert.Equal("Model has fatal inconsistencies, this is not allowed.", Assert.ThrowsAny<PackagerException>(repository.Initialize).Message);
   }
}
