using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.Backend.Implementation;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.Models;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace AlraNex.Tests;

/// <summary>The jobs the 070 components run through the 022 controllers once three models are loaded behind the licence check.</summary>
[Collection("AppData")]
public class MergeJobsTests
{
   internal const string AddedGuid = "{55555555-5555-5555-5555-555555555555}";

   /// <summary>A .qeax made as EaDbReaderTests.CreateModel makes it, with more rows.</summary>
   private static string CreateModel(string className, string moreSql = "")
   {
      var path = EaDbReaderTests.CreateModel(className);
      if (moreSql.Length > 0)
      {
         using var connection = new SQLiteConnection($"Data Source={path}");
         connection.Open();
         using var command = connection.CreateCommand();
         command.CommandText = moreSql;
         command.ExecuteNonQuery();
      }
      return path;
   }

   /// <summary>As the start does after the licence check: the session from -b -m -t, the context, then loading, diff and pre-merge.</summary>
   private static Context Start(string @base, string mine, string theirs, string output = "")
   {
      var session = new AlraNexSession();
      session.UpdateFromArguments(@base, mine, theirs, output);
      session.Mode = StartupMode.MergeVisualGui;
      var configuration = new StartupConfiguration(Edition.DesktopFull, null).WithSession(session);
      var context = new Context(NullLoggerFactory.Instance, configuration);
      SessionFileManager.SetBaselineAllowedModelSourcesRead(configuration.AllowedModelSourcesRead);
      SessionFileManager.SetBaselineAllowedModelSourcesWrite(configuration.AllowedModelSourcesWrite);
      context.SessionFileManager.SetActiveSessionContext(session);
      var progress = new Progress<DiffAndMergeProgress>(_ => { });
      context.DiffAndMergeService.LoadModels(progress, CancellationToken.None);
      context.DiffController.Diff();
      context.DiffController.PreMerge();
      context.DiffController.TreeCache();
      context.DiffController.ChangedElements();
      context.DiffController.ChangedDiagrams();
      return context;
   }

   [Fact]
   public void VisualMergeTakesFromBranchAndValidates()
   {
      var context = Start(CreateModel("MyClass"), CreateModel("MyClass",
            $"INSERT INTO t_object (Object_ID, Object_Type, Name, Package_ID, ea_guid) VALUES (4, 'Class', 'Added', 1, '{AddedGuid}');"),
         CreateModel("Renamed"));

      var merged = context.GetModelData()[Branch.Merged].WeltaTroFacade;
      Assert.Equal("Renamed", ((IMyNamedElement)merged.GetModelObject(Identifier.Create(EaDbReaderTests.ClassGuid))).Name);
      Assert.Equal("Added", ((IMyNamedElement)merged.GetModelObject(Identifier.Create(AddedGuid))).Name);

      var used = context.MergeController.UseFromBranch(new ClientPostCommand { Elements = [EaDbReaderTests.ClassGuid], Branch = Branch.Base });
      Assert.Contains(EaDbReaderTests.ClassGuid, used.MergeEntriesAffected);
      Assert.Equal("MyClass", ((IMyNamedElement)merged.GetModelObject(Identifier.Create(EaDbReaderTests.ClassGuid))).Name);

      var validated = context.MergeController.Validate();
      Assert.True(validated.IsCompleted);
   }
}
