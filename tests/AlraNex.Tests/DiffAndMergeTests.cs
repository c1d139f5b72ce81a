/*
 * Builds tiny models in one in-memory intermediate repository for the base, theirs (A) and mine
 * (B) branches. It runs the backend's diff and, where needed, its pre-merge over them, then checks
 * the results. The tests cover per-branch diff states, merge decisions, conflict descriptions, how
 * moved SysML relationship ends are reported, and removing a child from a snapshot entry. Every
 * branch reuses the same fixed identifiers, so the diff pairs up elements by their Guid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Internal.Diff;
using AlraNex.DiffAndMerge.Implementation.Internal.Merge;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ObjectStore;
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.Facade;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;
using SysML = MelteBex.DataModels.MySysML2;

namespace AlraNex.Tests;

public class DiffAndMergeTests
{
   /// <summary>
   /// Fixed ids shared by every branch that is built, so an element such as the car class has the
   /// same Guid in base, theirs and mine; the values only need to be distinct.
   /// </summary>
   private static readonly Identifier ModelId = Identifier.Create("{10000000-0000-0000-0000-000000000001}");
   private static readonly Identifier PackageId = Identifier.Create("{10000000-0000-0000-0000-000000000002}");
   private static readonly Identifier CarId = Identifier.Create("{10000000-0000-0000-0000-000000000003}");
   private static readonly Identifier AddedId = Identifier.Create("{10000000-0000-0000-0000-000000000004}");
   private static readonly Identifier FeatureId = Identifier.Create("{10000000-0000-0000-0000-000000000005}");
   private static readonly Identifier OtherId = Identifier.Create("{10000000-0000-0000-0000-000000000006}");
   private static readonly Identifier ThirdId = Identifier.Create("{10000000-0000-0000-0000-000000000007}");
   private static readonly Identifier RelationshipId = Identifier.Create("{10000000-0000-0000-0000-000000000008}");

   /// <summary>
   /// Builds model "M" owning package "P", which owns class CarId named carName unless keepCar is
   /// false, and class AddedId ("Added") if addClass is true. Each call gets its own view of the
   /// repository's empty model.
   /// </summary>
   private static IWeltaTroFacade Build(IIntermediateRepository repository, string carName, bool keepCar = true, bool addClass = false)
   {
      var facade = WeltaTroFacadeFactory.CreateFacade(repository.GetView(repository.EmptyModel));
      var model = facade.CreateNewModelObject<IMyModel>(null, ModelId);
      model.Name = "M";
      var package = facade.CreateNewModelObject<IMyPackage>(model.Identifier, PackageId);
      package.Name = "P";
      if (keepCar) facade.CreateNewModelObject<IMyClass>(package.Identifier, CarId).Name = carName;
      if (addClass) facade.CreateNewModelObject<IMyClass>(package.Identifier, AddedId).Name = "Added";
      return facade;
   }

   /// <summary>Three-way diff and pre-merge as the backend runs them: base, theirs (A) and mine (B) in one repository.</summary>
   private static (DiffContext Diff, PreMergeContext PreMerge, ModelDataCollection Data) DiffAndPreMerge(string theirCar, string myCar, bool myCarKept = true)
   {
      var repository = IntermediateRepositoryFactory.CreateIntermediateRepository();
      // Base always has the car named "Car". Theirs renames it to theirCar. Mine renames it to
      // myCar, can drop it, and always adds the class "Added".
      var data = new ModelDataCollection(repository, new Dictionary<Branch, IWeltaTroFacade>
      {
         [Branch.Base] = Build(repository, "Car"),
         [Branch.Theirs] = Build(repository, theirCar),
         [Branch.Mine] = Build(repository, myCar, myCarKept, addClass: true),
      });
      // The merged branch starts as a new view of theirs. The assertions show that pre-merge then
      // brings mine's changes into it, so "Added" is present there afterwards.
      data[Branch.Merged] = data[Branch.Theirs].GetNewView();
      // Progress reports are discarded; the managers only need somewhere to send them.
      var progress = new Progress<DiffAndMergeProgress>(_ => { });
      var diff = new DiffContext(data, DiffRuleManager.GetInstance(NullLoggerFactory.Instance), new List<KeyValuePair<Identifier, Branch>>());
      // The diff must run before the PreMergeContext is built, because that context is created
      // from the filled DiffContext.
      DiffManager.GetInstance(NullLoggerFactory.Instance).Diff(diff, progress);
      var preMerge = new PreMergeContext(diff, MergeRuleManager.Instance);
      new MergeManager(NullLoggerFactory.Instance, preMerge, new StackDependencyResolver()).PreMerge(MergeRuleManager.Instance, progress);
      return (diff, preMerge, data);
   }

   [Fact]
   public void ChangesOfBothSidesAreFoundAndMerged()
   {
      // Theirs renames Car to "Auto"; mine keeps "Car" but adds the class "Added", so each side
      // changes something different.
      var (diff, preMerge, data) = DiffAndPreMerge("Auto", "Car");

      // Branch.A is theirs and Branch.B is mine: the rename is Modified in A, Unmodified in B, and
      // the new class is New in B.
      var renamed = diff.DiffEntries.Single(e => e.Guid == CarId.Id);
      Assert.Equal(DiffState.Modified, renamed.Items[Branch.A].DiffState);
      Assert.Equal(DiffState.Unmodified, renamed.Items[Branch.B].DiffState);
      Assert.Equal(DiffState.New, diff.DiffEntries.Single(e => e.Guid == AddedId.Id).Items[Branch.B].DiffState);

      // Without a clash, each element takes the side that changed it: the car uses A and the added
      // class uses B. The merged model ends with "Auto" and "Added".
      Assert.Equal(MergeState.UseA, preMerge.MergeGraph.Vertices.Single(v => v.Guid == CarId.Id).MergeInfo);
      Assert.Equal(MergeState.UseB, preMerge.MergeGraph.Vertices.Single(v => v.Guid == AddedId.Id).MergeInfo);
      var merged = data[Branch.Merged].WeltaTroFacade;
      Assert.Equal("Auto", ((IMyNamedElement)merged.GetModelObject(CarId)).Name);
      Assert.Equal("Added", ((IMyNamedElement)merged.GetModelObject(AddedId)).Name);
   }

   [Fact]
   public void ChangesAgainstEachOtherAreConflicts()
   {
      // Both sides rename the car ("Auto" versus "Wagen"), so its merge vertex carries a property
      // conflict.
      var bothRenamed = DiffAndPreMerge("Auto", "Wagen").PreMerge.MergeGraph.Vertices.Single(v => v.Guid == CarId.Id);
      Assert.Contains(bothRenamed.Conflicts, c => c.Description == "Property modified in A as well as B.");

      // Theirs renames the car while mine deletes it, which gives the element-level conflict
      // instead.
      var renamedAndRemoved = DiffAndPreMerge("Auto", "Car", myCarKept: false).PreMerge.MergeGraph.Vertices.Single(v => v.Guid == CarId.Id);
      Assert.Contains(renamedAndRemoved.Conflicts, c => c.Description == "Element modified in A, removed in B.");
   }

   /// <summary>A SysML package with three features; the first owns a relationship whose ends setEnds sets to it and to the given other feature.</summary>
   private static IWeltaTroFacade BuildSysML(IIntermediateRepository repository, SysML.AllSysMLTypes type, Identifier other, Action<IModelObject, SysML.IMyFeature, SysML.IMyFeature> setEnds)
   {
      var view = repository.GetView(repository.EmptyModel);
      var facade = WeltaTroFacadeFactory.CreateFacade(view);
      // Creates an object of the given SysML type under the given id, adds it to the view, and
      // sets its owner (null makes it a root). It then returns the facade's object for that id, so
      // the caller can set its properties.
      IModelObject Make(SysML.AllSysMLTypes ofType, Identifier id, Identifier owner)
      {
         var metaInfo = new MetaInfoBuilder();
         metaInfo.SetSysMLType(ofType);
         view.AddObject(view.CreateNewObject(metaInfo.ToMetaInfo(), id));
         view.SetOwner(id, owner);
         return facade.GetModelObject(id);
      }
      Make(SysML.AllSysMLTypes.Package, PackageId, null);
      // A third feature exists so the relationship's other end can point at OtherId in one branch
      // and at ThirdId in another.
      foreach (var id in new[] { FeatureId, OtherId, ThirdId }) Make(SysML.AllSysMLTypes.Feature, id, PackageId);
      // The relationship is owned by FeatureId; setEnds receives it together with FeatureId and
      // the chosen other feature to set its ends.
      setEnds(Make(type, RelationshipId, FeatureId), (SysML.IMyFeature)facade.GetModelObject(FeatureId), (SysML.IMyFeature)facade.GetModelObject(other));
      return facade;
   }

   /// <summary>The relationship's diff in theirs (A), where its other end moved from OtherId to ThirdId, as property name to state.</summary>
   private static Dictionary<string, DiffState> DiffOfMovedEnd(SysML.AllSysMLTypes type, Action<IModelObject, SysML.IMyFeature, SysML.IMyFeature> setEnds)
   {
      var repository = IntermediateRepositoryFactory.CreateIntermediateRepository();
      // Base and mine point the other end at OtherId and theirs at ThirdId, so only A differs from
      // base.
      var data = new ModelDataCollection(repository, new Dictionary<Branch, IWeltaTroFacade>
      {
         [Branch.Base] = BuildSysML(repository, type, OtherId, setEnds),
         [Branch.Theirs] = BuildSysML(repository, type, ThirdId, setEnds),
         [Branch.Mine] = BuildSysML(repository, type, OtherId, setEnds),
      });
      data[Branch.Merged] = data[Branch.Theirs].GetNewView();
      var diff = new DiffContext(data, DiffRuleManager.GetInstance(NullLoggerFactory.Instance), new List<KeyValuePair<Identifier, Branch>>());
      DiffManager.GetInstance(NullLoggerFactory.Instance).Diff(diff, new Progress<DiffAndMergeProgress>(_ => { }));
      // The relationship's A item, as property name to diff state, lets a test look up one
      // property by its name.
      return diff.DiffEntries.Single(e => e.Guid == RelationshipId.Id).Items[Branch.A].Properties.ToDictionary(p => p.Key.Name, p => p.Value);
   }

   [Fact]
   public void ChangedChainingFeatureIsReported()
   {
      // FeatureChaining has one end to set: ChainingFeature moves to the other feature, and its
      // state must be Modified.
      var chaining = DiffOfMovedEnd(SysML.AllSysMLTypes.FeatureChaining, (r, owner, other) => ((SysML.IMyFeatureChaining)r).ChainingFeature = other);
      Assert.Equal(DiffState.Modified, chaining["ChainingFeature"]);
   }

   [Fact]
   public void ChangedRedefinedFeatureIsReportedAsSuch()
   {
      // The Redefinition is set through its specialization ends. Specific is the owner and stays
      // put, while General moves. The assertions expect these to be reported under the names
      // RedefinedFeature (Modified) and RedefiningFeature (Unmodified).
      var redefinition = DiffOfMovedEnd(SysML.AllSysMLTypes.Redefinition, (r, owner, other) => { ((SysML.IMySpecialization)r).Specific = owner; ((SysML.IMySpecialization)r).General = other; });
      Assert.Equal(DiffState.Modified, redefinition["RedefinedFeature"]);
      Assert.Equal(DiffState.Unmodified, redefinition["RedefiningFeature"]);
   }

   [Fact]
   public void ChildGivenOutOfOrderIsRemovedFromItsEntry()
   {
      // A snapshot entry lists its roots in the order of its views, here the higher object id first.
      var roots = new[] { CarId, OtherId }.Select(id => new ModelEntry(new IntermediateObject(new MetaInfo(), id)).ObjectId).OrderDescending().ToArray();
      var snapshot = new ModelEntry(new IntermediateObject(new MetaInfo(), ModelId), roots, new List<IntermediateReference>());
      // Removing the second root leaves exactly the first one among the snapshot's SubObjects.
      Assert.Equal([roots[0]], snapshot.WithoutObject(roots[1]).SubObjects);
   }
}
