/*
 * Builds small models in memory and diffs them. Build creates a model with one package holding a
 * string literal and an integer literal, always under the same fixed identifiers, so the copies
 * built for each branch match object by object. The test changes only the string in Theirs and
 * checks that the diff reports it once as modified and leaves the unchanged integer out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Internal.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace AlraNex.Tests;

public class BuiltPartsTests
{
   /// <summary>
   /// With fixed identifiers, the objects in every branch's model share their GUIDs, and the diff
   /// entries are found by these GUIDs.
   /// </summary>
   private static readonly Identifier ModelId = Identifier.Create("{20000000-0000-0000-0000-000000000001}");
   private static readonly Identifier PackageId = Identifier.Create("{20000000-0000-0000-0000-000000000002}");
   private static readonly Identifier TextId = Identifier.Create("{20000000-0000-0000-0000-000000000003}");
   private static readonly Identifier CountId = Identifier.Create("{20000000-0000-0000-0000-000000000004}");

   private static IWeltaTroFacade Build(IIntermediateRepository repository, string text, int count)
   {
      // Each branch gets its own facade, on a view of the shared repository's empty model.
      var facade = WeltaTroFacadeFactory.CreateFacade(repository.GetView(repository.EmptyModel));
      var model = facade.CreateNewModelObject<IMyModel>(null, ModelId);
      var package = facade.CreateNewModelObject<IMyPackage>(model.Identifier, PackageId);
      facade.CreateNewModelObject<IMyLiteralString>(package.Identifier, TextId).Value = text;
      facade.CreateNewModelObject<IMyLiteralInteger>(package.Identifier, CountId).Value = count;
      return facade;
   }

   /// <summary>Each literal kind now has two built rules on Value (e.g. LiteralStringRule and LiteralStringDiffRule): together they report one plain change.</summary>
   [Fact]
   public void ChangedLiteralValueIsReportedOnceAsModified()
   {
      var repository = IntermediateRepositoryFactory.CreateIntermediateRepository();
      var data = new ModelDataCollection(repository, new Dictionary<Branch, IWeltaTroFacade>
      {
         [Branch.Base] = Build(repository, "a", 1),
         [Branch.Theirs] = Build(repository, "b", 1),
         [Branch.Mine] = Build(repository, "a", 1),
      });
      data[Branch.Merged] = data[Branch.Theirs].GetNewView();
      var diff = new DiffContext(data, DiffRuleManager.GetInstance(NullLoggerFactory.Instance), new List<KeyValuePair<Identifier, Branch>>());
      DiffManager.GetInstance(NullLoggerFactory.Instance).Diff(diff, new Progress<DiffAndMergeProgress>(_ => { }));

      // Only Theirs changes the text, from a to b, so the entry's A item is Modified. Its Value
      // property is also Modified and appears exactly once, despite the two rules on Value.
      var text = diff.DiffEntries.Single(e => e.Guid == TextId.Id).Items[Branch.A];
      Assert.Equal(DiffState.Modified, text.DiffState);
      Assert.Equal(DiffState.Modified, text.Properties.Single(p => p.Key.Name == "Value").Value);
      // The integer is 1 in every branch, so it gets no diff entry at all.
      Assert.DoesNotContain(diff.DiffEntries, e => e.Guid == CountId.Id);
   }
}
