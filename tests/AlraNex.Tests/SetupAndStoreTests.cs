using System;
using System.IO;
using AlraNex.Desktop.Setup.CustomActions;
using MelteBex.Components.ConfigurationStore;
using WixToolset.Dtf.WindowsInstaller;
using Xunit;

namespace AlraNex.Tests;

/// <summary>
/// The first test changes a process-wide environment variable; xUnit doesn't run tests of the same
/// collection in parallel.
/// </summary>
[Collection("AppData")]
public class SetupAndStoreTests
{
   [Fact]
   public void InstallPublicFiltersWritesSettingsAndKeepsBackups()
   {
      var home = Directory.CreateTempSubdirectory().FullName;
      var old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
      // Points the configuration folder into the temp folder; the old value is restored in
      // finally, and a null removes the variable.
      Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
      try
      {
         var folder = Path.Combine(home, "MelteBex", "AlraNex");
         Directory.CreateDirectory(folder);
         File.WriteAllText(Path.Combine(folder, "Configuration.xml"), "old");

         Assert.Equal(ActionResult.Success, CustomActions.InstallPublicFilters(new Session(TextWriter.Null)));
         // Running twice makes the second run back up what the first wrote; that is why the .bak
         // starts with "<?xml" and not "old".
         Assert.Equal(ActionResult.Success, CustomActions.InstallPublicFilters(new Session(TextWriter.Null)));

         var config = File.ReadAllText(Path.Combine(folder, "Configuration.xml"));
         Assert.Contains(Path.Combine(folder, "Filters", "PublicFiltersDemo.csv"), config);
         Assert.StartsWith("<?xml", File.ReadAllText(Path.Combine(folder, "Configuration.bak")));
         var filters = File.ReadAllLines(Path.Combine(folder, "Filters", "PublicFiltersDemo.csv"));
         Assert.Equal("impacted elements", filters[0]);
         Assert.Contains("", filters);
         // The first run finds no CSV to back up, so two runs leave exactly one backup.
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
      var store = ConfigurationStoreFactory.Create();
      Assert.Equal("ConfigurationStoreLinux", store.ImplementingClassName);
      Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MelteBex"), store.LLApplicationData);
      // No ConfigurationStore.json beside the assembly: the error is kept and the defaults stay.
      Assert.IsType<FileNotFoundException>(store.Error);
      Assert.EndsWith("\\MDGTechnologies", store.MdgTechnologiesPath);
      Assert.True(store.SaveDiagramFrames);
   }
}
