/*
 * Builds small model files on disk, opens them through the same start-up path the application
 * takes, and checks the diffs, merges, diagram impact, change reports and element types that
 * result. CreateModel adds a class named Noted (Object_ID 4) and any extra SQL to EaDbReaderTests'
 * base file, and CreateModels derives base, theirs and mine from it. LoadAndDiff configures a
 * Context and SessionFileManager's static baselines, makes the session active, then loads and
 * diffs, so it needs a Context from NewContext and a session whose arguments are already set.
 * States reduces one diff entry to "Theirs Mine" text so that one assertion checks both branches.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.Backend.Implementation;
using AlraNex.Backend.Implementation.Configuration;
using AlraNex.Backend.Implementation.Controllers;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.Models;
using AlraNex.Configuration;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.ModelSourceConnector;
using AlraNex.ModelSourceConnector.Contract;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace AlraNex.Tests;

/// <summary>EA models opened as the start does once its licence check has passed.</summary>
[Collection("AppData")]
public class EaModelTests
{
   /// <summary>
   /// Guid of the class that CreateModel always inserts as Object_ID 4, named Noted with the note
   /// 'old'.
   /// </summary>
   internal const string NotedGuid = "{55555555-5555-5555-5555-555555555555}";
   /// <summary>
   /// Guid of the class that only mine in CreateModels adds, as Object_ID 5 in Package_ID 2 (Sub).
   /// </summary>
   internal const string AddedGuid = "{66666666-6666-6666-6666-666666666666}";

   /// <summary>The base model of EaDbReaderTests plus a class with a note, changed by the given SQL with the given parameters.</summary>
   internal static string CreateModel(string className = "MyClass", string sql = "", params (string Name, object Value)[] values)
   {
      // The base file is made first; the Noted row and the caller's SQL then run on it in one
      // batch, so that SQL can refer to Object_ID 4, as the note update in CreateModels does.
      var path = EaDbReaderTests.CreateModel(className);
      // @noted is always bound, and the caller's values are appended after it in the same
      // parameter list.
      PolarionTests.Sql(path, "INSERT INTO t_object (Object_ID, Object_Type, Name, Note, Package_ID, ea_guid) VALUES (4, 'Class', 'Noted', 'old', 1, @noted);" + sql,
         [("@noted", NotedGuid), .. values]);
      return path;
   }

   /// <summary>Theirs renames a class; mine removes one, adds one and changes a note.</summary>
   private static (string Base, string Theirs, string Mine) CreateModels() => (
      CreateModel(),
      CreateModel("Renamed"),
      CreateModel(sql: """
         DELETE FROM t_object WHERE Object_ID = 3;
         INSERT INTO t_object (Object_ID, Object_Type, Name, Package_ID, ea_guid) VALUES (5, 'Class', 'Added', 2, @added);
         UPDATE t_object SET Note = 'new' WHERE Object_ID = 4;
         """, values: ("@added", AddedGuid)));

   /// <summary>Past the licence check the start sets the allowed sources and the session, then loads and diffs.</summary>
   internal static IDiffContext LoadAndDiff(Context context, IAlraNexSession session)
   {
      // The configuration carries the session, and it is applied to the context before its allowed
      // sources are read on the next lines.
      var configuration = new StartupConfiguration(Edition.DesktopFull, null).WithSession(session);
      context.InitializeFromStartupConfiguration(configuration);
      // Both baselines are set through static members before the session is made active on the
      // SessionFileManager created below.
      SessionFileManager.SetBaselineAllowedModelSourcesRead(configuration.AllowedModelSourcesRead);
      SessionFileManager.SetBaselineAllowedModelSourcesWrite(configuration.AllowedModelSourcesWrite);
      new SessionFileManager(context).SetActiveSessionContext(session);
      // One progress reporter serves both the load and the diff, and nothing here reads from it.
      var progress = new Progress<DiffAndMergeProgress>();
      // Loading must finish before Diff; a model file that cannot be opened makes this method
      // throw, which MissingModelFileIsReportedAndNotCreated relies on.
      context.DiffAndMergeService.LoadModels(progress, CancellationToken.None);
      return context.DiffAndMergeService.Diff(progress);
   }

   /// <summary>
   /// Logging is discarded, and each test builds its own Context rather than sharing one.
   /// </summary>
   internal static Context NewContext() => new(NullLoggerFactory.Instance, null);

   /// <summary>
   /// For example, an entry changed only in theirs gives "Modified Unmodified"; Single throws if
   /// the guid has no entry or more than one.
   /// </summary>
   private static string States(IDiffContext diff, string guid)
   {
      var entry = diff.DiffEntries.Single(e => e.Guid == guid);
      return $"{entry.Items[Branch.Theirs].DiffState} {entry.Items[Branch.Mine].DiffState}";
   }

   [Fact]
   public void ThreeModelsDiffWithTheirStates()
   {
      // UpdateFromArguments takes base first, then mine, then theirs.
      var (@base, theirs, mine) = CreateModels();
      var session = new AlraNexSession();
      session.UpdateFromArguments(@base, mine, theirs);

      var diff = LoadAndDiff(NewContext(), session);

      // Only theirs renames MyClass, so theirs is Modified and mine Unmodified.
      Assert.Equal("Modified Unmodified", States(diff, EaDbReaderTests.ClassGuid));
      Assert.Equal("Renamed", ((IMyNamedElement)diff.DiffEntries.Single(e => e.Guid == EaDbReaderTests.ClassGuid).Items[Branch.Theirs].Element).Name);
      // Only mine changes Noted's note from 'old' to 'new'.
      Assert.Equal("Unmodified Modified", States(diff, NotedGuid));
      // Only mine deletes Inner (Object_ID 3).
      Assert.Equal("Unmodified Removed", States(diff, EaDbReaderTests.InnerGuid));
      // The added class is in neither base nor theirs, so it is Nonexistence on theirs and New on
      // mine.
      Assert.Equal("Nonexistence New", States(diff, AddedGuid));
      // The packages above them come along unchanged, for the tree.
      Assert.Equal(4, diff.DiffEntries.Count(e => States(diff, e.Guid) != "Unmodified Unmodified"));
   }

   [Fact]
   public void PackageOptionLimitsTheDiffToThatPackage()
   {
      // Two models: without a base, theirs is the base too.
      var (_, theirs, mine) = CreateModels();
      var session = new AlraNexSession();
      session.UpdateFromArguments("", mine, theirs);
      // Filtering on Sub keeps only that package, so MyClass's rename and Noted's note change are
      // outside it and drop out, leaving Inner's removal and the class added under Package_ID 2.
      session.Filter = [Identifier.Create(EaDbReaderTests.SubGuid)];

      var diff = LoadAndDiff(NewContext(), session);

      // Both sequences are sorted because the order of the entries is not what is being tested.
      Assert.Equal(new[] { EaDbReaderTests.InnerGuid, AddedGuid }.Order(), diff.DiffEntries.Where(e => States(diff, e.Guid) != "Unmodified Unmodified").Select(e => e.Guid).Order());
   }

   [Fact]
   public void ViewOpensOneModelAgainstTheEmptyModel()
   {
      // As Program does for --view: the file is theirs, mine the repository's empty model.
      var context = NewContext();
      var session = new AlraNexSession();
      // Base and mine are empty, and the one created model goes in as theirs.
      session.UpdateFromArguments("", "", CreateModel());
      session.Mode = StartupMode.StartDiffWithOptionalConfig;
      // Mine's connection string is pointed at the repository's empty model, so every element of
      // theirs shows as Removed on mine.
      session.Mine.ConnectionString = ModelSourceConfig.ObjectId.GetConnectionStringWithSchema(context.GlobalRepository.EmptyModel.ToString());

      var diff = LoadAndDiff(context, session);

      // The root package Model is listed as well, which makes five entries.
      Assert.Equal(new[] { "Inner", "Model", "MyClass", "Noted", "Sub" }, diff.DiffEntries.Select(e => ((IMyNamedElement)e.Items[Branch.Theirs].Element).Name).Order());
      Assert.All(diff.DiffEntries, e => Assert.Equal(DiffState.Removed, e.Items[Branch.Mine].DiffState));
   }

   [Theory]
   [InlineData(false)]
   [InlineData(true)]
   public void MergeDecisionOverridesFromTheCommandLineOrTheSessionFileDecideTheMergedModel(bool fromSessionFile)
   {
      // Theirs renames the class to Auto; mine renames it to Vehicle and changes the note. The overrides take the class from mine, the note from theirs.
      var @base = EaConnectorTests.Model();
      // The merged output is written next to the base file and read back below with
      // MergeJobsTests.ReadRaw.
      var output = Path.Combine(Path.GetDirectoryName(@base)!, "merged.rawumm");
      var session = new AlraNexSession();
      // Mine renames the class to Vehicle and sets the note to 'new', while theirs only renames it
      // to Auto; the fourth argument is the merged output.
      session.UpdateFromArguments(@base, EaConnectorTests.Model(className: "Vehicle", sql: "UPDATE t_object SET Note = @note WHERE Object_ID = 4;", values: ("@note", "new")),
         EaConnectorTests.Model(className: "Auto"), output);
      // As Program reads --mergeDecisionOverrides={class}:Mine,{noted}:Theirs.
      session.MergeDecisionOverrides = [new(Identifier.Create(EaDbReaderTests.ClassGuid), Branch.Mine), new(Identifier.Create(NotedGuid), Branch.Theirs)];
      // The true case saves the overrides in a session file, loads them back and checks that both
      // are still there.
      if (fromSessionFile)
      {
         // As Program loads -d; the file's output is stripped on loading, so the run is given the same output again.
         var file = Path.Combine(Path.GetDirectoryName(@base)!, "session.ltses");
         var sessionFileManager = new SessionFileManager(NewContext());
         sessionFileManager.SaveSession(session, SessionSaveType.OnlySessionFile, file);
         session = (AlraNexSession)sessionFileManager.LoadSessionFromFile(file, true);
         session.Merged.ConnectionString = output;
         Assert.Equal(2, session.MergeDecisionOverrides.Count);
      }

      // The headless merge applies the overrides: the class comes from mine (Vehicle) and the note
      // from theirs, which still has 'old'.
      var context = MergeJobsTests.MergeHeadless(session);

      // The in-memory merged model and the file written to output are both checked, so the
      // overrides must reach the saved result as well.
      foreach (var merged in new[] { context.GetModelData()[Branch.Merged].WeltaTroFacade, MergeJobsTests.ReadRaw(output) })
      {
         Assert.Equal("Vehicle", ((IMyNamedElement)merged.GetModelObject(Identifier.Create(EaDbReaderTests.ClassGuid))).Name);
         Assert.Equal("old", ((IMyNamedElement)merged.GetModelObject(Identifier.Create(NotedGuid))).Documentation);
      }
   }

   [Fact]
   public void MissingModelFileIsReportedAndNotCreated()
   {
      var (@base, theirs, _) = CreateModels();
      // The missing file goes in mine's slot; the load must fail and must not create it.
      var missing = Path.Combine(Path.GetDirectoryName(@base)!, "missing.qeax");
      var session = new AlraNexSession();
      session.UpdateFromArguments(@base, missing, theirs);

      var error = Assert.ThrowsAny<Exception>(() => LoadAndDiff(NewContext(), session));

      // The whole exception string is searched, which includes inner exceptions, so the
      // FileDoesNotExist marker may come from any level.
      Assert.Contains("FileDoesNotExist", error.ToString());
      Assert.False(File.Exists(missing));
   }

   [Fact]
   public void ClassesAndConnectorsReadWithTheirEaType()
   {
      const string associationGuid = "{77777777-7777-7777-7777-777777777777}", dependencyGuid = "{88888888-8888-8888-8888-888888888888}";
      var path = CreateModel("MyClass", """
         INSERT INTO t_connector (Connector_ID, Connector_Type, Start_Object_ID, End_Object_ID, ea_guid) VALUES (1, 'Association', 1, 4, @association);
         INSERT INTO t_connector (Connector_ID, Connector_Type, Start_Object_ID, End_Object_ID, ea_guid) VALUES (2, 'Dependency', 4, 1, @dependency);
         """, ("@association", associationGuid), ("@dependency", dependencyGuid));
      // The file is read directly through the adapter rather than through the diff service.
      var info = EaDbConnectionProvider.ResolveConnectionString(path, false);
      using var connection = EaDbConnectionProvider.OpenNewDbConnection(info);
      using var reader = new EaDbWholeModelReader(info.ProviderName, connection);
      // ToList runs the walk over the single root's owned elements before the GetObject lookups
      // below.
      reader.GetOwned(Assert.Single(reader.GetRootIdentifiers())).ToList();

      // EaType reads the EaType tag from an object's MetaInfo, so classes and the two kinds of
      // connector can each be told apart.
      string EaType(string guid) => reader.GetObject(Identifier.Create(guid)).MetaInfo.GetInfoTag(MetaInfoTags.EaType);
      Assert.Equal("Class", EaType(EaDbReaderTests.ClassGuid));
      Assert.Equal("Association", EaType(associationGuid));
      Assert.Equal("Dependency", EaType(dependencyGuid));
   }

   /// <summary>
   /// The cases rename MyClass only (1 diagram, 1 change), rename Inner too (Overview and SubView,
   /// 2 changes), or also move MyClass's node to left 200 (2 diagrams, 4 changes).
   /// </summary>
   [Theory]
   [InlineData("Inner", 10, 1, 1)]
   [InlineData("Renamed", 10, 2, 2)]
   [InlineData("Renamed", 200, 2, 4)]
   public void ClassChangedOnADiagramImpactsThatDiagram(string inner, int left, int impactedCount, int changes)
   {
      // All three models show MyClass on "Overview", Inner on "SubView" (in Sub) and Noted on "Quiet"; theirs renames the class
      // and only it (so no diagram changes itself), or Inner too, or also moves the class on Overview (so Overview and its node change).
      const string diagramGuid = "{77777777-0000-0000-0000-000000000001}", connectorGuid = "{77777777-0000-0000-0000-000000000002}", diagram = """
         INSERT INTO t_diagram (Diagram_ID, Package_ID, ParentID, Diagram_Type, Name, ea_guid) VALUES (1, 1, 0, 'Logical', 'Overview', @diagram),
            (2, 2, 0, 'Logical', 'SubView', @subView), (3, 1, 0, 'Logical', 'Quiet', @quiet);
         INSERT INTO t_diagramobjects (Diagram_ID, Object_ID, RectTop, RectLeft, RectRight, RectBottom) VALUES (1, 1, -10, @left, @left + 100, -60),
            (2, 3, -10, 10, 110, -60), (3, 4, -10, 10, 110, -60);
         INSERT INTO t_connector (Connector_ID, Connector_Type, Start_Object_ID, End_Object_ID, ea_guid) VALUES (1, 'Dependency', 1, 4, @connector);
         INSERT INTO t_diagramlinks (DiagramID, ConnectorID, Instance_ID) VALUES (1, 1, 1);
         UPDATE t_object SET Name = @inner WHERE Object_ID = 3;
         """;
      // Overview comes first and Quiet last, so diagramGuids[..1] is Overview and
      // diagramGuids[..2] adds SubView; Quiet is never expected.
      string[] diagramGuids = [diagramGuid, "{77777777-0000-0000-0000-000000000003}", "{77777777-0000-0000-0000-000000000004}"];
      // This local Model hides EaConnectorTests.Model; all three files share the same guids, so
      // they differ only in names and the node's left edge.
      string Model(string className, string innerName, int nodeLeft) => CreateModel(className, diagram, ("@diagram", diagramGuid), ("@subView", diagramGuids[1]),
         ("@quiet", diagramGuids[2]), ("@connector", connectorGuid), ("@left", nodeLeft), ("@inner", innerName));
      var unchanged = Model("MyClass", "Inner", 10);
      // The unchanged file serves as both base and mine, so every change comes from theirs.
      var context = MergeJobsTests.Start(unchanged, unchanged, Model("Renamed", inner, left));

      // Every ImpactedDiagramsMode must give the same sorted set of diagrams.
      foreach (var mode in Enum.GetValues<ImpactedDiagramsMode>())
         Assert.Equal(diagramGuids[..impactedCount], context.DiffController.SearchImpactedDiagrams(new() { Mode = QueryMode.Diagram, ItemsPerPage = 50 }, mode)
            .ChangeVms.Select(vm => vm.Guid).Order());
      // Only Overview shows MyClass, so the changed class lists exactly that one diagram.
      var changedClass = context.DiffController.SearchImpactedElements(new ImpactedElementsQuery { Mode = QueryMode.Element, ItemsPerPage = 50 }).ChangeVms.Single(vm => vm.Guid == EaDbReaderTests.ClassGuid);
      Assert.Equal(diagramGuid, Assert.Single(changedClass.DiagramsWithElement));
      // Overview in the merged model holds one graph edge, and that edge's Element is the
      // dependency connector.
      var edge = ((MelteBex.DataModels.MyUml.DiagramInterchange.IMyDiagram)context.GetModelData()[Branch.Merged].WeltaTroFacade.GetModelObject(Identifier.Create(diagramGuid))).OwnedElements.OfType<MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphEdge>().Single();
      Assert.Equal(connectorGuid, edge.Element.Identifier.Id);
      var reports = new ChangeReportController(context);
      // The report goes into a new temporary directory, and the task receives its counts and file
      // name.
      var task = reports.CreateNewChangeReportTask(new() { OutputDirectory = Directory.CreateTempSubdirectory().FullName, ElementsQuery = new() { Mode = QueryMode.Element }, DiagramsQuery = new() { Mode = QueryMode.Diagram } });
      reports.GenerateXml(context, context.GetActivePreMergeContext(), new Progress<DiffAndMergeProgress>(), DateTime.Now, true, task, new() { Id = task.Id });
      Assert.Equal((impactedCount, changes), (task.NumberOfImpactedDiagrams, task.NumberOfChanges));
      // The change table lists no unchanged entry; the impacted diagrams are pictured.
      var xml = File.ReadAllText(task.FileName + ".xml");
      Assert.DoesNotContain("\"Unmodified\"", xml);
      // Picture guids are compared in document order against the prefix of diagramGuids, without
      // sorting.
      Assert.Equal(diagramGuids[..impactedCount], System.Text.RegularExpressions.Regex.Matches(xml, "diagramPicture guid=\"([^\"]+)").Select(m => m.Groups[1].Value));
      // Validating the merged result must produce no entry in the Error state.
      Assert.DoesNotContain(InformationState.Error, context.MergeController.Validate().Information.Cast<InformationEntry>().Select(entry => entry.State));
   }

   [Fact]
   public void MagicDrawElementsHaveTheirNamesThroughTheFacade()
   {
      var file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "vehicles.mdxml");
      File.WriteAllText(file, """
         <uml:package xmlns:uml="http://www.omg.org/spec/UML/20131001" xmlns:sp="http://www.omg.org/spec/UML/20131001/StandardProfile">
           <sp:packagedElement uml:id="P1" uml:name="Package" name="Vehicles" sp:packagedElement="" sp:OWNEDMEMBER="">
             <sp:packagedElement uml:id="C1" uml:name="Class" name="Car"/></sp:packagedElement></uml:package>
         """);
      // Reading is allowed only for mdxml sources and writing for none, which is enough to open
      // this file read-only.
      var resolver = new AllowedModelSourceResolver();
      resolver.Init(ModelSources.Mdxml, ModelSources.None);

      // The factory picks a validator for the file's type, and its facade opens the file read-only
      // over a new intermediate repository.
      var source = new ModelSourceFactory(resolver, NullLoggerFactory.Instance).GetModelSourceValidator(file);
      var facade = source.GetUmlFacadeFactory(null, ReadOptions.Default, IntermediateRepositoryFactory.CreateIntermediateRepository(), ConnectionMode.ReadOnly).WeltaTroFacade;

      var package = Assert.IsAssignableFrom<IMyPackage>(Assert.Single(facade.GetRootModelObjects()));
      Assert.Equal("Vehicles", package.Name);
      Assert.Equal("Car", Assert.Single(package.OwnedElements.OfType<IMyClass>()).Name);
   }
}
