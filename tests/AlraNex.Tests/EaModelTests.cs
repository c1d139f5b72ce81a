using System;
using System.Data.SQLite;
using System.Linq;
using System.Threading;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.Implementation;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.Models;
using AlraNex.Configuration;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Model;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace AlraNex.Tests;

/// <summary>EA models opened as the start does once its licence check has passed.</summary>
[Collection("AppData")]
public class EaModelTests
{
   internal const string NotedGuid = "{55555555-5555-5555-5555-555555555555}";
   internal const string AddedGuid = "{66666666-6666-6666-6666-666666666666}";

   /// <summary>The base model of EaDbReaderTests plus a class with a note, changed by the given SQL.</summary>
   internal static string CreateModel(string className = "MyClass", string sql = "")
   {
      var path = EaDbReaderTests.CreateModel(className);
      using var connection = new SQLiteConnection($"Data Source={path}");
      connection.Open();
      using var command = connection.CreateCommand();
      command.CommandText = $"INSERT INTO t_object (Object_ID, Object_Type, Name, Note, Package_ID, ea_guid) VALUES (4, 'Class', 'Noted', 'old', 1, '{NotedGuid}');" + sql;
      command.ExecuteNonQuery();
      return path;
   }

   /// <summary>Theirs renames a class; mine removes one, adds one and changes a note.</summary>
   private static (string Base, string Theirs, string Mine) CreateModels() => (
      CreateModel(),
      CreateModel("Renamed"),
      CreateModel(sql: $"""
         DELETE FROM t_object WHERE Object_ID = 3;
         INSERT INTO t_object (Object_ID, Object_Type, Name, Package_ID, ea_guid) VALUES (5, 'Class', 'Added', 2, '{AddedGuid}');
         UPDATE t_object SET Note = 'new' WHERE Object_ID = 4;
         """));

   /// <summary>The classes the Desktop start creates, with the session given, past the licence check.</summary>
   private static Context Start(AlraNexSession session)
   {
      var configuration = new StartupConfiguration(Edition.DesktopFull, null).WithSession(session);
      var context = new Context(NullLoggerFactory.Instance, configuration);
      SessionFileManager.SetBaselineAllowedModelSourcesRead(configuration.AllowedModelSourcesRead);
      SessionFileManager.SetBaselineAllowedModelSourcesWrite(configuration.AllowedModelSourcesWrite);
      new SessionFileManager(context).SetActiveSessionContext(session);
      return context;
   }

   [Fact]
   public void ThreeModelsDiffWithTheirStates()
   {
      var (@base, theirs, mine) = CreateModels();
      var session = new AlraNexSession();
      session.UpdateFromArguments(@base, mine, theirs);
      var context = Start(session);
      var progress = new Progress<DiffAndMergeProgress>();

      context.DiffAndMergeService.LoadModels(progress, CancellationToken.None);
      var diff = context.DiffAndMergeService.Diff(progress);

      Assert.Empty(diff.Information.Where(i => i.State == InformationState.Error));
      foreach (var e in diff.DiffEntries) Console.WriteLine(e.Guid + " " + string.Join(",", e.Items.Select(k => k.Key + "=" + k.Value.DiffState + ":" + (k.Value.Element as MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement)?.Name)));
   }
}
