/*
 * Runs merge jobs on three small models loaded as base, mine and theirs. These include taking
 * elements, properties and diagram changes from a branch, a value typed by the user, writing and
 * rereading a raw model, saved marks in the session, and the command-line merge. Models are .qeax
 * files made by EaDbReaderTests.CreateModel and extended with SQL, or raw models exported from an
 * intermediate repository. Start runs the start sequence for a visual merge and returns the
 * Context whose controllers the tests call. MergeHeadless does the same for an automatic merge
 * through DiffAndMergeManager and writes the output. The raw model source is allowed through
 * static settings only around the steps that read or write it, and is reset to None afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.Implementation;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.Models;
using AlraNex.Backend.Implementation.Utils;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.ModelSourceConnector.Contract;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace AlraNex.Tests;

/// <summary>The jobs the 070 components run through the 022 controllers once three models are loaded behind the licence check.</summary>
[Collection("AppData")]
public class MergeJobsTests
{
   /// <summary>
   /// Guid of the extra class that the first test inserts into mine only.
   /// </summary>
   internal const string AddedGuid = "{55555555-5555-5555-5555-555555555555}";

   /// <summary>A .qeax made as EaDbReaderTests.CreateModel makes it, with more rows.</summary>
   internal static string CreateModel(string className, string moreSql = "", params (string Name, object Value)[] values)
   {
      // Starts from the plain model. A non-empty moreSql is then run against the same file, with
      // values supplying the @ names it uses; an empty moreSql returns the model unchanged.
      var path = EaDbReaderTests.CreateModel(className);
      if (moreSql.Length > 0)
      {
         PolarionTests.Sql(path, moreSql, values);
      }
      return path;
   }

   /// <summary>As the start does after the licence check: the session from -b -m -t, the context, then loading, diff and pre-merge.</summary>
   internal static Context Start(string @base, string mine, string theirs, string output = "")
   {
      var session = new AlraNexSession();
      // The second path fills branch B and the third branch A, as in the tests below, where
      // theirs' values show under BranchA and mine's under BranchB.
      session.UpdateFromArguments(@base, mine, theirs, output);
      // Visual merge mode; MergeHeadless uses MergeAutoNoGui instead.
      session.Mode = StartupMode.MergeVisualGui;
      var configuration = new StartupConfiguration(Edition.DesktopFull, null).WithSession(session);
      var context = new Context(NullLoggerFactory.Instance, configuration);
      // Both baselines are static and are set from this configuration before the session is
      // activated and its models are loaded.
      SessionFileManager.SetBaselineAllowedModelSourcesRead(configuration.AllowedModelSourcesRead);
      SessionFileManager.SetBaselineAllowedModelSourcesWrite(configuration.AllowedModelSourcesWrite);
      context.SessionFileManager.SetActiveSessionContext(session);
      // A progress whose handler ignores every report, passed because the load and the headless
      // steps take one.
      var progress = new Progress<DiffAndMergeProgress>(_ => { });
      context.DiffAndMergeService.LoadModels(progress, CancellationToken.None);
      // Same order as the start: diff, then pre-merge, then the tree cache and the changed element
      // and diagram lists built on their results.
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
      // Base and mine both hold MyClass, and mine also inserts a class named Added in package 1;
      // theirs only renames the class.
      var context = Start(CreateModel("MyClass"), CreateModel("MyClass",
            "INSERT INTO t_object (Object_ID, Object_Type, Name, Package_ID, ea_guid) VALUES (4, 'Class', 'Added', 1, @guid);", ("@guid", AddedGuid)),
         CreateModel("Renamed"));

      // Pre-merge has already combined both sides: the rename from theirs and the class added in
      // mine.
      var merged = context.GetModelData()[Branch.Merged].WeltaTroFacade;
      Assert.Equal("Renamed", ((IMyNamedElement)merged.GetModelObject(Identifier.Create(EaDbReaderTests.ClassGuid))).Name);
      Assert.Equal("Added", ((IMyNamedElement)merged.GetModelObject(Identifier.Create(AddedGuid))).Name);

      // Cherry-pick: the class as the base has it.
      var used = context.MergeController.UseFromBranch(new ClientPostCommand { Elements = [EaDbReaderTests.ClassGuid], Branch = Branch.Base });
      // The call lists the guid it touched, and the merged name goes back to MyClass.
      Assert.Contains(EaDbReaderTests.ClassGuid, used.MergeEntriesAffected);
      Assert.Equal("MyClass", ((IMyNamedElement)merged.GetModelObject(Identifier.Create(EaDbReaderTests.ClassGuid))).Name);
      // The class added in mine, as the base has it: not there.
      Assert.Contains(AddedGuid, context.MergeController.UseFromBranch(new ClientPostCommand { Elements = [AddedGuid], Branch = Branch.Base }).MergeEntriesAffected);
      // Taking an element from a branch that lacks it removes it from the merged model, so the
      // lookup returns null.
      Assert.Null(merged.GetModelObject(Identifier.Create(AddedGuid)));

      // After both take-overs the merge must validate to completion with no error.
      var validated = context.MergeController.Validate();
      Assert.True(validated.IsCompleted);
      Assert.False(validated.HasError);
   }

   [Fact]
   public void PropertyRenamedOnBothSidesIsAConflictTakenFromABranch()
   {
      // Both rename the class; mine changes the note, theirs renames Inner. Each choice below is the branch pre-merge did not take.
      var output = Path.Combine(Directory.CreateTempSubdirectory().FullName, "merged.rawumm");
      // Both sides rename the class to different names, Mine and Theirs. On top of that, mine sets
      // the note of object 4 and theirs renames object 3 to InnerA.
      var context = Start(EaModelTests.CreateModel(), EaModelTests.CreateModel("Mine", "UPDATE t_object SET Note = 'new' WHERE Object_ID = 4;"),
         EaModelTests.CreateModel("Theirs", "UPDATE t_object SET Name = 'InnerA' WHERE Object_ID = 3;"), output);
      // Two different renames of the same property make pre-merge report a conflict.
      Assert.True(context.DiffController.PreMerge().HasConflicts);
      const string name = "Property_http://www.eclipse.org/uml2/5.0.0/UMLName", note = "Property_http://www.eclipse.org/uml2/5.0.0/UMLDocumentation";
      // Finds one property row of an element by its canonical id among the element's plain
      // properties; Single fails unless exactly one row matches.
      PropertyMergeEntryVm Property(string guid, string id) => context.PropertyMergeController.GetProperties(guid, [PropertyType.Property]).Single(p => p.Id.CanonicalId == id);
      var property = Property(EaDbReaderTests.ClassGuid, name);
      Assert.Equal(MergeState.Conflicted.ToString(), property.MergeState);
      // Base has MyClass, A (theirs) has Theirs and B (mine) has Mine, and pre-merge left Mine in
      // the merged column of the conflicted row.
      Assert.Equal(("MyClass", "Theirs", "Mine", "Mine"), (property.Values.Base, property.Values.BranchA, property.Values.BranchB, property.Values.Merged));
      // Changes made on one side only were taken without conflict: the note from mine and the
      // Inner rename from theirs.
      Assert.Equal("new", Property(EaModelTests.NotedGuid, note).Values.Merged);
      Assert.Equal("InnerA", Property(EaDbReaderTests.InnerGuid, name).Values.Merged);

      // A gives the class Theirs, base brings the note back to old, and B keeps the unrenamed
      // Inner. Each call must name only the parent element as affected.
      foreach (var (guid, id, branch) in new[] { (EaDbReaderTests.ClassGuid, name, Branch.A), (EaModelTests.NotedGuid, note, Branch.Base), (EaDbReaderTests.InnerGuid, name, Branch.B) })
      {
         var taken = context.PropertyMergeController.TakePropertiesFromBranch(new TakePropertiesCommand { ParentElementGuid = guid, Properties = [id], TaggedValues = [], Branch = branch });
         Assert.Equal(guid, Assert.Single(taken.AffectedMergeEntries));
      }
      // The property rows and the merged model must agree on Theirs, old and Inner.
      Assert.Equal(("Theirs", "old", "Inner"), (Property(EaDbReaderTests.ClassGuid, name).Values.Merged, Property(EaModelTests.NotedGuid, note).Values.Merged, Property(EaDbReaderTests.InnerGuid, name).Values.Merged));
      Assert.Equal(("Theirs", "old", "Inner"), Names(context.GetModelData()[Branch.Merged].WeltaTroFacade));
      // A value the user types for the note.
      var typed = Property(EaModelTests.NotedGuid, note);
      // Marking the row as user supplied makes its CustomValue the merged value once the candidate
      // is set, as the next assertion checks.
      typed.UserOverride = MergeState.UserSupplied.ToString();
      typed.CustomValue = "typed";
      context.PropertyMergeController.SetPropertyMergeCandidate(EaModelTests.NotedGuid, typed);
      Assert.Equal(("Theirs", "typed", "Inner"), Names(context.GetModelData()[Branch.Merged].WeltaTroFacade));

      // Written as the menu writes it (the raw model source comes with the licence's options), then read back.
      SessionFileManager.SetAdditionalAllowedModelSourcesWrite(AlraNex.Backend.DataContracts.Models.Configurations.ModelSources.RawUmM);
      // Validation runs before BeginWrite, which writes to output through the MergeTarget
      // connection string. The raw write source is reset to None right after, so later tests start
      // without it.
      Assert.False(context.MergeController.Validate().HasError);
      Assert.False(context.MergeController.BeginWrite(new ClientPostCommand { MergeTarget = new MergeTarget { ConnectionString = output } }).HasError);
      SessionFileManager.SetAdditionalAllowedModelSourcesWrite(AlraNex.Backend.DataContracts.Models.Configurations.ModelSources.None);
      // Reading the written file back gives the same three values, so the write kept both the
      // taken and the typed choices.
      Assert.Equal(("Theirs", "typed", "Inner"), Names(ReadRaw(output)));
   }

   [Fact]
   public void TaggedValueWithNotesKeepsThemWhenTheMergedNotesAreCleared()
   {
      // As the property viewer fills a tag's row: notes in a branch, then the user's merged notes, emptied.
      var tv = new AlraNex.Blazor.Models.PropertyViewer.TaggedValue();
      // The row is marked as having notes before any notes are set. Emptying the merged notes
      // afterwards must not turn that off, and the titles read Tag and Notes.
      tv.HasNotes(true);
      tv.SetNotes(Branch.A, "note", "note");
      tv.SetNotes(Branch.Merged, "", "");
      Assert.True(tv.HasNotes());
      Assert.Equal(("Tag", "Notes"), (tv.GetPrimaryTitle(), tv.GetSecondaryTitle()));
   }

   /// <summary>
   /// Reads the three values the conflict test compares from any facade: the class name, the
   /// documentation of the noted element and the name of the inner class.
   /// </summary>
   private static (string, string, string) Names(MelteBex.WeltaTro.Facade.IWeltaTroFacade facade) =>
      (((IMyNamedElement)facade.GetModelObject(Identifier.Create(EaDbReaderTests.ClassGuid))).Name, ((IMyNamedElement)facade.GetModelObject(Identifier.Create(EaModelTests.NotedGuid))).Documentation,
         ((IMyNamedElement)facade.GetModelObject(Identifier.Create(EaDbReaderTests.InnerGuid))).Name);

   /// <summary>
   /// Initialises a resolver with RawUmM and None, gets the validator for the file, and builds a
   /// read-only facade over a new intermediate repository.
   /// </summary>
   internal static MelteBex.WeltaTro.Facade.IWeltaTroFacade ReadRaw(string file)
   {
      var resolver = new AlraNex.ModelSourceConnector.AllowedModelSourceResolver();
      resolver.Init(ModelSources.RawUmM, ModelSources.None);
      return new AlraNex.ModelSourceConnector.ModelSourceFactory(resolver, NullLoggerFactory.Instance).GetModelSourceValidator(file)
         .GetUmlFacadeFactory(null, MelteBex.WeltaTro.Contracts.ReadOptions.Default, MelteBex.WeltaTro.IntermediateRepositoryFactory.CreateIntermediateRepository(),
            MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration.ConnectionMode.ReadOnly).WeltaTroFacade;
   }

   [Fact]
   public void ReviewMarksAreSavedWithTheSession()
   {
      // Base and mine are equal and theirs renames the class, so the class is among the changed
      // elements.
      var context = Start(CreateModel("MyClass"), CreateModel("MyClass"), CreateModel("Renamed"));
      // MarkReviewed stores the guid in the active session. GetXml serialises the session and
      // FromXml reads it back, so the mark survives a save and reload.
      context.SessionFileController.MarkReviewed(EaDbReaderTests.ClassGuid);
      var saved = ((AlraNexSession)context.SessionFileManager.GetActiveSessionContext()).GetXml();
      Assert.Equal(EaDbReaderTests.ClassGuid, Assert.Single(AlraNexSession.FromXml(saved).ReviewedElements));

      // Unmarking removes the guid from the live session's list, leaving it empty.
      context.SessionFileController.MarkUnreviewed(EaDbReaderTests.ClassGuid);
      Assert.Empty(context.SessionFileManager.GetActiveSessionContext().ReviewedElements);
   }

   /// <summary>
   /// Guid given to the diagram that Diagram inserts.
   /// </summary>
   internal const string DiagramGuid = "{66666666-6666-6666-6666-666666666666}";

   /// <summary>A model with a diagram in the root package showing the class at the given left edge.</summary>
   private static string Diagram(string name, int left) => CreateModel("MyClass",
      "INSERT INTO t_diagram (Diagram_ID, Package_ID, ParentID, Diagram_Type, Name, ea_guid) VALUES (1, 1, 0, 'Logical', @name, @guid);" +
      "INSERT INTO t_diagramobjects (Diagram_ID, Object_ID, RectTop, RectLeft, RectRight, RectBottom, Instance_ID) VALUES (1, 1, -10, @left, @left + 100, -60, 1);",
      ("@name", name), ("@guid", DiagramGuid), ("@left", left));

   /// <summary>
   /// Reads a tag value of an object in the merged model through its model reader; Single throws
   /// unless exactly one tag has that name.
   /// </summary>
   private static string MergedTag(Context context, string id, string name) =>
      ((IModelReader)context.GetModelData()[Branch.Merged].WeltaTroFacade.ModelView).GetObject(Identifier.Create(id)).Tags.Single(t => t.Name == name).Value;

   [Fact]
   public void DiagramChangesAreListedCountedAndTakenOver()
   {
      // Theirs renames the diagram and moves the class on it.
      var context = Start(Diagram("D", 10), Diagram("D", 10), Diagram("D2", 200));

      // Only the one diagram is listed as changed.
      Assert.Equal(DiagramGuid, Assert.Single(context.GetChangedDiagrams()).Guid);
      var diagram = Assert.IsAssignableFrom<IMyDiagram>(context.GetModelData()[Branch.Merged].WeltaTroFacade.GetModelObject(Identifier.Create(DiagramGuid)));
      var node = Assert.Single(diagram.GraphNodes).Identifier.Id;
      // Pre-merge took the move, so the node's RectLeft tag in the merged model is 200.
      Assert.Equal("200", MergedTag(context, node, "RectLeft"));
      Assert.Equal(0, context.DiagramController.NumChanges(Branch.A, DiagramGuid));
      Assert.Equal(1, context.DiagramController.NumChanges(Branch.B, DiagramGuid));

      // Both the diagram and its node are in the ids taken over from B. The diagram name goes back
      // to D and the node goes back to left edge 10, the values of the model given as mine.
      var taken = context.DiagramController.TakeOverDiagramChanges(new TakeOverDiagramChangesPostCommand { Branch = Branch.B, IdsToTakeOver = [DiagramGuid, node] });
      Assert.Contains(node, taken.MergeEntriesAffected);
      Assert.Equal("D", diagram.Name);
      Assert.Equal(DiagramTypes.Logical, diagram.DiagramType);
      Assert.Equal("10", MergedTag(context, node, "RectLeft"));
   }

   /// <summary>
   /// Fixed ids make base, mine and theirs agree on which raw objects are the same.
   /// </summary>
   private static readonly Identifier ModelId = Identifier.Create("{10000000-0000-0000-0000-000000000001}");
   private static readonly Identifier CarId = Identifier.Create("{10000000-0000-0000-0000-000000000003}");
   private static readonly Identifier RawAddedId = Identifier.Create("{10000000-0000-0000-0000-000000000004}");

   /// <summary>
   /// Builds a model M with one class named carName, and with addClass a second class named Added,
   /// then exports the current revision as a raw file in a new temp folder.
   /// </summary>
   private static string CreateRawModel(string carName, bool addClass = false)
   {
      var repository = MelteBex.WeltaTro.IntermediateRepositoryFactory.CreateIntermediateRepository();
      var facade = MelteBex.WeltaTro.Facade.WeltaTroFacadeFactory.CreateFacade(repository.GetView(repository.EmptyModel));
      var model = facade.CreateNewModelObject<IMyModel>(null, ModelId);
      model.Name = "M";
      facade.CreateNewModelObject<IMyClass>(model.Identifier, CarId).Name = carName;
      if (addClass) facade.CreateNewModelObject<IMyClass>(model.Identifier, RawAddedId).Name = "Added";
      var file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "model.rawumm");
      // The writer is disposed when the method returns, which flushes the exported text to the
      // file before its path is used.
      using var writer = new StreamWriter(file);
      new MelteBex.WeltaTro.Raw.ReadRawWriter().Export(repository, facade.ModelView.CurrentRevision, writer);
      return file;
   }

   [Fact]
   public void CommandLineMergeWritesARawModelWithBothSidesChanges()
   {
      var output = Path.Combine(Directory.CreateTempSubdirectory().FullName, "merged.rawumm");
      var session = new AlraNexSession();
      // Mine adds a class and theirs renames Car to Auto; the two changes do not overlap, so the
      // merged output must contain both.
      session.UpdateFromArguments(CreateRawModel("Car"), CreateRawModel("Car", addClass: true), CreateRawModel("Auto"), output);
      MergeHeadless(session);

      var read = ReadRaw(output);
      Assert.Equal("Auto", ((IMyNamedElement)read.GetModelObject(CarId)).Name);
      Assert.Equal("Added", ((IMyNamedElement)read.GetModelObject(RawAddedId)).Name);
   }

   /// <summary>The CommandLineMode block of AlraNexComponent.Start after the licence check, on the session of -s --merge=auto: loads, diffs, pre-merges, validates and writes.</summary>
   internal static Context MergeHeadless(AlraNexSession session)
   {
      // Switches the session to automatic mode with no GUI and turns command-line mode on in the
      // configuration.
      session.Mode = StartupMode.MergeAutoNoGui;
      var configuration = new StartupConfiguration(Edition.DesktopFull, null).WithSession(session).WithCommandLineMode(true);
      var context = new Context(NullLoggerFactory.Instance, configuration);
      // The raw model sources come with the licence's options.
      SessionFileManager.SetAdditionalAllowedModelSourcesRead(AlraNex.Backend.DataContracts.Models.Configurations.ModelSources.RawUmM);
      // The raw sources are allowed before the managers are built and set back to None once the
      // write has been checked.
      SessionFileManager.SetAdditionalAllowedModelSourcesWrite(AlraNex.Backend.DataContracts.Models.Configurations.ModelSources.RawUmM);
      var sessionFileManager = new SessionFileManager(context);
      var diffAndMergeManager = new DiffAndMergeManager(context);
      SessionFileManager.SetBaselineAllowedModelSourcesRead(configuration.AllowedModelSourcesRead);
      SessionFileManager.SetBaselineAllowedModelSourcesWrite(configuration.AllowedModelSourcesWrite);
      sessionFileManager.SetActiveSessionContext(configuration.Session);
      var progress = new Progress<DiffAndMergeProgress>(_ => { });
      diffAndMergeManager.LoadModels(progress, CancellationToken.None);
      // Diff returns the context PreMerge needs; Validate then takes the pre-merge context stored
      // in the Context.
      var diffContext = diffAndMergeManager.Diff(progress);
      diffAndMergeManager.PreMerge(diffContext, progress);
      diffAndMergeManager.Validate(context.GetActivePreMergeContext(), progress);
      var modelData = context.GetModelData();
      // The target branch's root is the default output root. PrepareOutputItem can return another
      // one in targetRootId, which is used unless it is ObjectId.Empty.
      var mergedRootId = modelData[Branch.Target].RootId;
      var outputItem = diffAndMergeManager.PrepareOutputItem(sessionFileManager, null, out var targetRootId);
      if (targetRootId != ObjectId.Empty) mergedRootId = targetRootId;
      // Rebinds the Output branch to the output connection string, with every source allowed for
      // Output, so the validated merge is written there.
      modelData[Branch.Output] = WeltaTroFactoryHelper.UpdateUmlFactory(modelData[Branch.Output], mergedRootId, outputItem.ConnectionString,
         SessionFileManager.GetAllAllowedModelSources(Branch.Output), MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration.ConnectionMode.Specific);
      // Writing must return true and leave no error on the Context.
      Assert.True(diffAndMergeManager.WriteMergedModel(context.GetValidatedMergeContext(), modelData[Branch.Output], progress));
      Assert.False(context.HasError());
      SessionFileManager.SetAdditionalAllowedModelSourcesRead(AlraNex.Backend.DataContracts.Models.Configurations.ModelSources.None);
      SessionFileManager.SetAdditionalAllowedModelSourcesWrite(AlraNex.Backend.DataContracts.Models.Configurations.ModelSources.None);
      return context;
   }
}
