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
   private const string DependencyGuid = "{99999999-0000-0000-0000-000000000001}", EngineDependencyGuid = "{99999999-0000-0000-0000-000000000002}",
      WheelGuid = "{99999999-0000-0000-0000-000000000003}";

   /// <summary>
   /// EaModelTests' base model (MyClass, Noted with a note, Sub{Inner}) with the class Wheel (Object_ID 5), a dependency from MyClass (1) to
   /// Noted (4), or the given end, and one from Noted to Inner (3, Connector_ID 2); changed by the given SQL.
   /// </summary>
   internal static string Model(int end = 4, string sql = "", string className = "MyClass", params (string Name, object Value)[] values) => EaModelTests.CreateModel(className,
      "INSERT INTO t_object (Object_ID, Object_Type, Name, Package_ID, ea_guid) VALUES (5, 'Class', 'Wheel', 1, @wheel);" +
      "INSERT INTO t_connector (Connector_ID, Connector_Type, Start_Object_ID, End_Object_ID, ea_guid) VALUES (1, 'Dependency', 1, @end, @dependency);" +
      "INSERT INTO t_connector (Connector_ID, Connector_Type, Start_Object_ID, End_Object_ID, ea_guid) VALUES (2, 'Dependency', 4, 3, @engineDependency);" + sql,
      [("@wheel", WheelGuid), ("@end", end), ("@dependency", DependencyGuid), ("@engineDependency", EngineDependencyGuid), .. values]);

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
      // Theirs points the dependency at Wheel (Object_ID 5), which mine removes.
      var context = MergeJobsTests.Start(Model(), Model(sql: "DELETE FROM t_object WHERE Object_ID = 5;"), Model(end: 5));

      Assert.True(context.DiffController.PreMerge().HasConflicts);
      var merged = context.GetModelData()[Branch.Merged].WeltaTroFacade;
      Assert.Equal("Wheel", Supplier(merged, DependencyGuid));
      // The user takes mine's removal: the dependency is merged as mine has it, to Noted.
      context.MergeController.UseFromBranch(new ClientPostCommand { Elements = [WheelGuid], Branch = Branch.Mine });
      Assert.Null(merged.GetModelObject(Identifier.Create(WheelGuid)));
      Assert.Equal("Noted", Supplier(merged, DependencyGuid));
   }

   [Fact]
   public void DependencyRemovedWhoseEndTheOtherSideRenamedIsRemovedWithoutConflict()
   {
      // Mine removes the dependency from Noted to Inner; theirs renames Inner.
      var context = MergeJobsTests.Start(Model(), Model(sql: "DELETE FROM t_connector WHERE Connector_ID = 2;"),
         Model(sql: "UPDATE t_object SET Name = @name WHERE Object_ID = 3;", values: ("@name", "InnerA")));

      Assert.False(context.DiffController.PreMerge().HasConflicts);
      var merged = context.GetModelData()[Branch.Merged].WeltaTroFacade;
      Assert.Null(merged.GetModelObject(Identifier.Create(EngineDependencyGuid)));
      Assert.Equal("InnerA", ((IMyNamedElement)merged.GetModelObject(Identifier.Create(EaDbReaderTests.InnerGuid))).Name);
   }

   private static string Supplier(MelteBex.WeltaTro.Facade.IWeltaTroFacade facade, string guid) =>
      ((IMyNamedElement)Assert.IsAssignableFrom<IMyDependency>(facade.GetModelObject(Identifier.Create(guid))).Supplier).Name;
}
