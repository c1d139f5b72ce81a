using System.Linq;
using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.Backend.Implementation.Models;
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using Xunit;

namespace AlraNex.Tests;

/// <summary>EA connectors (t_connector rows) in the models the start loads and diffs past its licence check.</summary>
[Collection("AppData")]
public class EaConnectorTests
{
   private const string DependencyGuid = "{99999999-0000-0000-0000-000000000001}";

   /// <summary>A dependency from MyClass (Object_ID 1) to Noted (4), or the given end, added to EaModelTests' base model.</summary>
   private static string Model(int end = 4, string sql = "") => EaModelTests.CreateModel(sql:
      "INSERT INTO t_connector (Connector_ID, Connector_Type, Start_Object_ID, End_Object_ID, ea_guid) VALUES (1, 'Dependency', 1, @end, @dependency);" + sql,
      values: [("@end", end), ("@dependency", DependencyGuid)]);

   [Fact]
   public void AddedDependencyIsListedAsNewOnMine()
   {
      var session = new AlraNexSession();
      session.UpdateFromArguments("", Model(), EaModelTests.CreateModel());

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
      session.UpdateFromArguments("", Model(end: 3), Model());

      var diff = EaModelTests.LoadAndDiff(EaModelTests.NewContext(), session);

      var entry = diff.DiffEntries.Single(e => e.Guid == DependencyGuid);
      Assert.Equal(DiffState.Modified, entry.Items[Branch.Mine].DiffState);
      Assert.Equal("Inner", ((IMyNamedElement)Assert.IsAssignableFrom<IMyDependency>(entry.Items[Branch.Mine].Element).Supplier).Name);
   }

   [Fact]
   public void DependencyRetargetedToAClassTheOtherSideRemovedIsAConflictTheUserDecides()
   {
      // Theirs points the dependency at Inner (Object_ID 3), which mine removes.
      var context = MergeJobsTests.Start(Model(), Model(sql: "DELETE FROM t_object WHERE Object_ID = 3;"), Model(end: 3));

      Assert.True(context.DiffController.PreMerge().HasConflicts);
      var merged = context.GetModelData()[Branch.Merged].WeltaTroFacade;
      Assert.Equal("Inner", ((IMyNamedElement)Assert.IsAssignableFrom<IMyDependency>(merged.GetModelObject(Identifier.Create(DependencyGuid))).Supplier).Name);
      // The user takes mine's removal: the dependency, which needs its end, goes with the class.
      context.MergeController.UseFromBranch(new ClientPostCommand { Elements = [EaDbReaderTests.InnerGuid], Branch = Branch.Mine });
      Assert.Null(merged.GetModelObject(Identifier.Create(EaDbReaderTests.InnerGuid)));
      Assert.Null(merged.GetModelObject(Identifier.Create(DependencyGuid)));
   }
}
