using System.Linq;
using AlraNex.Backend.Implementation.Models;
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Xunit;

namespace AlraNex.Tests;

/// <summary>EA connectors (t_connector rows) in the models the start loads and diffs past its licence check.</summary>
[Collection("AppData")]
public class EaConnectorTests
{
   private const string DependencyGuid = "{99999999-0000-0000-0000-000000000001}";

   /// <summary>A connector of the given type from MyClass (Object_ID 1) to Noted (4) of EaModelTests' base model.</summary>
   private static string Connector(string type, int end = 4) =>
      $"INSERT INTO t_connector (Connector_ID, Connector_Type, Start_Object_ID, End_Object_ID, ea_guid) VALUES (1, '{type}', 1, {end}, '{DependencyGuid}');";

   [Fact]
   public void AddedDependencyIsListedAsNewOnMine()
   {
      var session = new AlraNexSession();
      session.UpdateFromArguments("", EaModelTests.CreateModel(sql: Connector("Dependency")), EaModelTests.CreateModel());

      var diff = EaModelTests.LoadAndDiff(EaModelTests.NewContext(), session);

      var entry = diff.DiffEntries.Single(e => e.Guid == DependencyGuid);
      Assert.Equal(DiffState.New, entry.Items[Branch.Mine].DiffState);
      var dependency = Assert.IsAssignableFrom<IMyDependency>(entry.Items[Branch.Mine].Element);
      Assert.Equal("MyClass", ((IMyNamedElement)dependency.Client).Name);
      Assert.Equal("Noted", ((IMyNamedElement)dependency.Supplier).Name);
   }

   [Fact]
   public void RetargetedDependencyIsListedAsModifiedOnMine()
   {
      // Mine points the dependency at Inner (Object_ID 3) instead of Noted.
      var session = new AlraNexSession();
      session.UpdateFromArguments("", EaModelTests.CreateModel(sql: Connector("Dependency", end: 3)), EaModelTests.CreateModel(sql: Connector("Dependency")));

      var diff = EaModelTests.LoadAndDiff(EaModelTests.NewContext(), session);

      var entry = diff.DiffEntries.Single(e => e.Guid == DependencyGuid);
      Assert.Equal(DiffState.Modified, entry.Items[Branch.Mine].DiffState);
      Assert.Equal("Inner", ((IMyNamedElement)Assert.IsAssignableFrom<IMyDependency>(entry.Items[Branch.Mine].Element).Supplier).Name);
   }
}
