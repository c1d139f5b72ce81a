/*
 * Runs the connector, wrapper and REST client against a local server started by
 * PolarionStandIn.StartAsync with a PolarionStore and one accepted token, and stops it in finally.
 * CreateStore gives every test project P1 with the ea_guid and my_uml_type fields. Auth turns a
 * URL and token into the authentication provider. For export, CreateEaPackage copies the
 * EABase.qea template to a temp .qeax and fills it through Sql. Tests then edit that file with
 * further Sql calls between exports. SetupAndStoreTests also uses Sql.
 */
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.Authentication;
using AlraNex.Connect.Common.Mapping;
using AlraNex.Connect.Polarion.Components.Documents;
using AlraNex.Connect.Polarion.Components.RestApi;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Documents;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.Credentials;
using AlraNex.Connect.Polarion.WeltaTro.Connector;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Facade;
using PolarionServer;
using Xunit;

namespace AlraNex.Tests;

public class PolarionTests
{
   /// <summary>
   /// GUIDs of the package and classes that CreateEaPackage inserts. Exported work items are
   /// matched back to these EA elements through their ea_guid field.
   /// </summary>
   internal const string PackageGuid = "{AAAAAAAA-0000-0000-0000-000000000001}";
   internal const string BrakeGuid = "{AAAAAAAA-0000-0000-0000-000000000002}";
   internal const string WheelGuid = "{AAAAAAAA-0000-0000-0000-000000000003}";

   /// <summary>
   /// A minimal mapping in which UML classes are requirement work items and Name goes to title.
   /// Other tests extend it by replacing the closing &lt;/Rule&gt; and &lt;/Mapping&gt; tags, so
   /// those tags must stay exactly as written.
   /// </summary>
   private const string Mapping = """
      <Mapping>
        <Rule umlType="Class" externalType="requirement">
          <Property uml="Name" external="title"/>
        </Rule>
      </Mapping>
      """;

   /// <summary>The mapping with a link rule: a dependency is a link of the given role from its source.</summary>
   internal static string WithLinkRule(string mapping, string role) => mapping.Replace("</Mapping>", $"""
        <LinkRule umlType="Dependency">
          <External name="linkField" value="{role}"/>
        </LinkRule>
      </Mapping>
      """);

   internal const string DependencyGuid = "{AAAAAAAA-0000-0000-0000-000000000004}";

   /// <summary>A dependency from Wheel to Brake in the package of CreateEaPackage.</summary>
   internal const string WheelToBrake = "INSERT INTO t_connector (Connector_ID, Connector_Type, Start_Object_ID, End_Object_ID, ea_guid) VALUES (1, 'Dependency', 3, 2, @dependency);";

   /// <summary>A .qeax from the shipped template: package "Reqs" in the root with the classes Brake, Wheel (nested in Brake) and Pedal.</summary>
   internal static string CreateEaPackage()
   {
      // Each call gets a fresh temp folder, so tests never share or overwrite one another's model
      // file.
      var path = Path.Combine(Directory.CreateTempSubdirectory().FullName, "model.qeax");
      // The template must be in the test output folder, because File.Copy throws if the source
      // file is missing.
      File.Copy(Path.Combine(System.AppContext.BaseDirectory, "EABase.qea"), path);
      // Reqs (Package_ID 2) sits under Model (Package_ID 1, parent 0). Its Package object row
      // reuses the package GUID and has PDATA1 '2', matching Reqs's Package_ID. Wheel's ParentID 2
      // nests it in Brake (Object_ID 2). WheelToBrake's Start 3 and End 2 refer to Wheel and
      // Brake.
      Sql(path, """
         INSERT INTO t_package (Package_ID, Name, Parent_ID, ea_guid) VALUES (1, 'Model', 0, @root);
         INSERT INTO t_package (Package_ID, Name, Parent_ID, ea_guid) VALUES (2, 'Reqs', 1, @package);
         INSERT INTO t_object (Object_ID, Object_Type, Name, Package_ID, ea_guid, PDATA1) VALUES (1, 'Package', 'Reqs', 1, @package, '2');
         INSERT INTO t_object (Object_ID, Object_Type, Name, Package_ID, ea_guid) VALUES (2, 'Class', 'Brake', 2, @brake);
         INSERT INTO t_object (Object_ID, Object_Type, Name, Package_ID, ParentID, ea_guid) VALUES (3, 'Class', 'Wheel', 2, 2, @wheel);
         INSERT INTO t_object (Object_ID, Object_Type, Name, Package_ID, ea_guid) VALUES (4, 'Class', 'Pedal', 2, @pedal);
         """, ("@root", EaDbReaderTests.RootGuid), ("@package", PackageGuid), ("@brake", BrakeGuid), ("@wheel", WheelGuid), ("@pedal", "{AAAAAAAA-0000-0000-0000-000000000005}"));
      return path;
   }

   internal static void Sql(string path, string sql, params (string Name, object Value)[] values)
   {
      using var connection = new SQLiteConnection($"Data Source={path}");
      connection.Open();
      using var command = connection.CreateCommand();
      command.CommandText = sql;
      foreach (var (name, value) in values)
      {
         command.Parameters.AddWithValue(name, value);
      }
      command.ExecuteNonQuery();
   }

   private static PolarionStore CreateStore()
   {
      // Project P1's name, Project One, is what the loaded model's root package is expected to be
      // called.
      var store = new PolarionStore();
      store.AddProject("P1", "Project One");
      store.AddUser("jdoe", "John Doe");
      store.AddCustomField("P1", "~", "ea_guid", "EA Guid");
      store.AddCustomField("P1", "~", "my_uml_type", "UML Type");
      return store;
   }

   /// <summary>
   /// "/polarion" is appended to the bare server URL, the same prefix the raw REST call later in
   /// this class uses before /rest/v1.
   /// </summary>
   private static PolarionRestApiAuthenticationProvider Auth(string url, string token) =>
      new(new ServerAuthentication { ServerUrl = url + "/polarion", AuthenticationType = AuthenticationType.AccessToken, AccessToken = token });

   [Fact]
   public async Task TestConnectionReportsConnectedOnlyWithTheRightToken()
   {
      // The server accepts only the token given here. The failure tests pass any other token to
      // Auth.
      var (app, url) = await PolarionStandIn.StartAsync(CreateStore(), "tok");
      try
      {
         // As the server configuration view model (031) checks a login: project "1", no package.
         var setting = new PolarionRestApiSetting { ExternalId = "1", EaConnectionString = "dummy.qeax" };
         // Same setting both times, so Success depends on the token alone.
         Assert.True((await new PolarionRestApiConnector(setting, Auth(url, "tok")).ValidateCredentialsAsync(default)).Success);
         Assert.False((await new PolarionRestApiConnector(setting, Auth(url, "wrong")).ValidateCredentialsAsync(default)).Success);
      }
      finally
      {
         // Stopping in finally keeps a failed assert from leaving the server listening.
         await app.StopAsync();
      }
   }

   [Fact]
   public async Task PolarionProjectLoadsAsAUmlModelByTheMapping()
   {
      var store = CreateStore();
      store.AddWorkItem("P1", new JsonObject { ["type"] = "requirement", ["title"] = "Req 1" });
      // One item has no ea_guid and one has. The second item's GUID must come back as its
      // element's Identifier.Id.
      store.AddWorkItem("P1", new JsonObject { ["type"] = "requirement", ["title"] = "Req 2", ["ea_guid"] = "{11111111-2222-3333-4444-555555555555}" });
      var (app, url) = await PolarionStandIn.StartAsync(store, "tok");
      try
      {
         var setting = new PolarionRestApiSetting(Directory.CreateTempSubdirectory().FullName) { ExternalId = "P1" };
         var connector = new PolarionRestApiConnector(setting, Auth(url, "tok"));
         // An empty result means every type and field the mapping names exists on the server, read
         // through the connector.
         Assert.Empty(await new PolarionMappingValidator(connector).ValidateAsync(new Map(Mapping)));
         Assert.Contains("requirement", (await connector.GetItemTypesAsync(default)).Keys);

         var wrapper = new PolarionRestWrapper(connector, setting, Mapping, PackageGuid);
         await wrapper.LoadModelAsync(false, null);
         // The single root object is the project loaded as a package. Its owned classes are the
         // work items the Rule maps.
         var facade = WeltaTroFacadeFactory.CreateFacade(wrapper.Model.View, false);

         var project = Assert.IsAssignableFrom<IMyPackage>(Assert.Single(facade.GetRootModelObjects()));
         Assert.Equal("Project One", project.Name);
         var requirements = project.OwnedElements.OfType<IMyClass>().ToList();
         // Sorted before comparing, so the order in which the server returns items does not
         // matter.
         Assert.Equal(new[] { "Req 1", "Req 2" }, requirements.Select(r => r.Name).Order());
         Assert.Contains(requirements, r => r.Identifier.Id == "{11111111-2222-3333-4444-555555555555}");
      }
      finally
      {
         await app.StopAsync();
      }
   }

   [Fact]
   public async Task AServerErrorWhileReadingReachesTheCaller()
   {
      var (app, url) = await PolarionStandIn.StartAsync(CreateStore(), "tok");
      try
      {
         // The server model is read on the reader's own thread; a refused request ends the load, not the process.
         var setting = new PolarionRestApiSetting(Directory.CreateTempSubdirectory().FullName) { ExternalId = "P1" };
         var wrapper = new PolarionRestWrapper(new PolarionRestApiConnector(setting, Auth(url, "wrong")), setting, Mapping, PackageGuid);
         // With the refused token, the failed read must come out of the awaited load.
         // ThrowsAnyAsync accepts any exception type.
         await Assert.ThrowsAnyAsync<System.Exception>(() => wrapper.LoadModelAsync(false, null));
      }
      finally
      {
         await app.StopAsync();
      }
   }

   [Fact]
   public async Task LookupFieldsAreAnErrorWhenTheEnumerationsCannotBeRead()
   {
      var (app, url) = await PolarionStandIn.StartAsync(CreateStore(), "tok");
      try
      {
         // With a refused token no enumeration is read; the mapping validator must not get that as a project without any.
         var setting = new PolarionRestApiSetting { ExternalId = "P1", EaConnectionString = "NoRelatedEaModel" };
         // ThrowsAsync demands exactly ApiConnectorException. An empty result would count as a
         // project without enumerations and fail the test.
         await Assert.ThrowsAsync<ApiConnectorException>(() => new PolarionRestApiConnector(setting, Auth(url, "wrong")).GetLookupFieldsWithValuesAsync(default));
      }
      finally
      {
         await app.StopAsync();
      }
   }

   [Fact]
   public async Task ExportWritesTheEaPackageToPolarion()
   {
      var store = CreateStore();
      // A text field for the Alias property that ExportAsync's mapping adds.
      store.AddCustomField("P1", "~", "alias_text", "Alias", "text");
      // Req 1 and Req 2 have no EA counterpart. They are the "2 only on the server" in every
      // report below.
      store.AddWorkItem("P1", new JsonObject { ["type"] = "requirement", ["title"] = "Req 1" });
      store.AddWorkItem("P1", new JsonObject { ["type"] = "requirement", ["title"] = "Req 2" });
      var (app, url) = await PolarionStandIn.StartAsync(store, "tok");
      try
      {
         string model = CreateEaPackage();
         // The package now holds Reqs, Brake, Wheel, Pedal and the Wheel→Brake dependency.
         Sql(model, WheelToBrake, ("@dependency", DependencyGuid));
         // Repeats the full export on every call. It uses a new setting folder and rereads the EA
         // file, so Sql edits made between calls take effect. It then loads, exports, clears and
         // reloads the server model, so the returned comparison reflects what the server holds
         // after the export.
         async Task<string> ExportAsync()
         {
            // What the add-in's export creates: the setting, the EA wrapper and the server wrapper.
            var setting = new PolarionRestApiSetting(Directory.CreateTempSubdirectory().FullName) { ExternalId = "P1", EaConnectionString = model };
            var ea = new EnterpriseArchitectWrapper(model, PackageGuid, setting);
            await ea.LoadModelAsync();
            // The mapping adds Alias→alias_text inside the Rule and a Dependency link rule with
            // role relates_to.
            var wrapper = new PolarionRestWrapper(new PolarionRestApiConnector(setting, Auth(url, "tok"), true), setting,
               WithLinkRule(Mapping.Replace("</Rule>", "  <Property uml=\"Alias\" external=\"alias_text\"/>\n        </Rule>"), "relates_to"), PackageGuid);
            await wrapper.LoadModelAsync(true, null);
            await wrapper.ExportAsync(ea.Model.View, ea.TrackerPackageId, false);
            // As the add-in's sync reports it: against the server read again after the export.
            wrapper.ClearModel();
            await wrapper.LoadModelAsync(true, null);
            return ea.CompareWith(wrapper, setting.ExternalId);
         }

         // The server's link matches the dependency by its ends and kind; only the two items that were there before are only on the server.
         Assert.Equal("P1: 7 server item(s), 5 element(s) in the package; 2 only on the server, 0 only in EA.", await ExportAsync());
         // Only exported items carry ea_guid, so Req 1 and Req 2 drop out here.
         var items = store.WorkItems("P1").Where(i => i.Attributes["ea_guid"] != null).ToList();
         Assert.Equal(new[] { "Brake", "Pedal", "Wheel" }, items.Select(i => i.Attributes["title"]!.ToString()).Order());
         var brake = items.Single(i => i.Attributes["ea_guid"]?.ToString() == BrakeGuid);
         var wheel = items.Single(i => i.Attributes["ea_guid"]?.ToString() == WheelGuid);
         // Wheel's nesting in Brake becomes a parent link from Wheel's item to Brake's.
         Assert.Contains(("parent", brake.Key), wheel.Links);
         // The dependency starts at Wheel, so the relates_to link sits on Wheel's item and points
         // to Brake's.
         Assert.Contains(("relates_to", brake.Key), wheel.Links);
         // CreateEALinkAsync reads each work item (GetWorkItemAsync) and links it back to its EA element.
         Assert.All(items, item => Assert.Contains(item.Attributes["ea_guid"]!.ToString(),
            Assert.Single(item.Attributes["hyperlinks"]!.AsArray(), h => h!["role"]!.ToString() == "ref_ext")!["uri"]!.ToString()));

         // After a rename, a second export must update Brake's existing item rather than add one.
         // The title list has five entries, and Wheel keeps its parent link to the same key.
         Sql(model, "UPDATE t_object SET Name = 'Disc brake' WHERE Object_ID = 2;");
         await ExportAsync();
         items = store.WorkItems("P1");
         Assert.Equal(new[] { "Disc brake", "Pedal", "Req 1", "Req 2", "Wheel" }, items.Select(i => i.Attributes["title"]!.ToString()).Order());
         Assert.Contains(("parent", brake.Key), items.Single(i => i.Key == wheel.Key).Links);

         // An update whose only change is a custom text field is sent too.
         Sql(model, "UPDATE t_object SET Alias = 'Front' WHERE Object_ID = 2;");
         await ExportAsync();
         // A text custom field is stored as an object, and its text is under value.
         Assert.Equal("Front", store.WorkItems("P1").Single(i => i.Key == brake.Key).Attributes["alias_text"]?["value"]?.ToString());

         // Re-pointed in EA to Wheel->Pedal, the server keeps only the new link; deleted, the link goes. The parent link, the items and a link of a role the mapping doesn't map stay.
         Assert.True((await new PolarionRestClient(new PolarionRestApiSetting(), Auth(url, "tok")).AddLinkAsync(new KeyLink(wheel.Key, brake.Key, "branched_from"))).IsSuccess);
         string pedal = items.Single(i => i.Attributes["title"]!.ToString() == "Pedal").Key;
         // Re-points the one connector to end at Object_ID 4, Pedal, so the counts stay the same
         // as before.
         Sql(model, "UPDATE t_connector SET End_Object_ID = 4;");
         Assert.Equal("P1: 7 server item(s), 5 element(s) in the package; 2 only on the server, 0 only in EA.", await ExportAsync());
         // Sorted links: the unmapped branched_from and the parent link stay, and relates_to now
         // targets Pedal instead of Brake.
         Assert.Equal(new[] { ("branched_from", brake.Key), ("parent", brake.Key), ("relates_to", pedal) }, store.WorkItems("P1").Single(i => i.Key == wheel.Key).Links.Order());
         Sql(model, "DELETE FROM t_connector;");
         // Without the connector, EA has 4 elements and the server 6: the relates_to link has been
         // removed.
         Assert.Equal("P1: 6 server item(s), 4 element(s) in the package; 2 only on the server, 0 only in EA.", await ExportAsync());
         Assert.Equal(new[] { ("branched_from", brake.Key), ("parent", brake.Key) }, store.WorkItems("P1").Single(i => i.Key == wheel.Key).Links.Order());
         // Still Req 1, Req 2, Brake, Wheel and Pedal: removing links deletes no work item.
         Assert.Equal(5, store.WorkItems("P1").Count);
      }
      finally
      {
         await app.StopAsync();
      }
   }

   [Fact]
   public async Task ExportToABranchedDocumentReportsThatBranchingIsNotSupported()
   {
      var store = CreateStore();
      // Specs/Reqs in P1 is recorded as branched from Specs/Master.
      store.AddDocument("P1", "Specs", "Reqs", branchedFrom: "Specs/Master");
      var (app, url) = await PolarionStandIn.StartAsync(store, "tok");
      try
      {
         // As the add-in's export sets up a package configured for the document "Specs/Reqs".
         var setting = new PolarionRestApiSetting(Directory.CreateTempSubdirectory().FullName) { ExternalId = "P1", EaConnectionString = CreateEaPackage() };
         setting.DocumentSetting.SetLocationDocument("Specs/Reqs", false);
         var wrapper = new PolarionRestWrapper(new PolarionRestApiConnector(setting, Auth(url, "tok"), true), setting, Mapping, PackageGuid);
         // The load for export fails before any export step runs.
         var error = await Assert.ThrowsAsync<BranchingNotSupportedException>(() => wrapper.LoadModelAsync(true, null));
         // The expected text includes the space before the line break.
         Assert.Equal("Exporting to a branch is not supported by the Polarion server. \nDeselect branching or export to an existing project.", error.Message);
      }
      finally
      {
         await app.StopAsync();
      }
   }

   [Fact]
   public async Task AnElementIsFoundByItsGuidInItsProject()
   {
      var store = CreateStore();
      store.AddProject("P2", "Project Two");
      store.AddCustomField("P2", "~", "ea_guid", "EA Guid");
      // The item exists only in P2, so the lookup succeeds only if the connector searches the
      // project that ExternalId names.
      string id = store.AddWorkItem("P2", new JsonObject { ["type"] = "requirement", ["title"] = "Req", ["ea_guid"] = BrakeGuid });
      var (app, url) = await PolarionStandIn.StartAsync(store, "tok");
      try
      {
         // Open item looks the element up in the project of its package.
         var setting = new PolarionRestApiSetting { ExternalId = "P2", EaConnectionString = "NoRelatedEaModel" };
         // The result is project-qualified: P2, a slash, then the id that AddWorkItem returned.
         Assert.Equal($"P2/{id}", await new PolarionRestApiConnector(setting, Auth(url, "tok")).FindItemExternalIdByGuidAsync(BrakeGuid, default));
      }
      finally
      {
         await app.StopAsync();
      }
   }

   [Fact]
   public async Task OverwritingIntoADocumentThatIsNotThereIsAnError()
   {
      var store = CreateStore();
      string id = store.AddWorkItem("P1", new JsonObject { ["type"] = "requirement", ["title"] = "Req" });
      var (app, url) = await PolarionStandIn.StartAsync(store, "tok");
      try
      {
         // The copy cannot be moved into the document, so the overwrite did not do what was asked.
         var result = await new PolarionRestClient(new PolarionRestApiSetting(), Auth(url, "tok")).OverwriteWorkItemAsync(new KeyWorkItem("P1", id), attachToDocument: "P1/Specs/Reqs");
         Assert.False(result.IsSuccess);
         Assert.Contains("Error moving workitem", result.ErrorMessage);
      }
      finally
      {
         await app.StopAsync();
      }
   }

   [Fact]
   public async Task OverwritingKeepsTheTargetRevisionAnOutgoingLinkIsPinnedTo()
   {
      var store = CreateStore();
      string target = store.AddWorkItem("P1", new JsonObject { ["type"] = "requirement", ["title"] = "Target" });
      string id = store.AddWorkItem("P1", new JsonObject { ["type"] = "requirement", ["title"] = "Req" });
      var (app, url) = await PolarionStandIn.StartAsync(store, "tok");
      try
      {
         // The source relates to the target as it was when created (revision 1001).
         using var http = new HttpClient();
         http.DefaultRequestHeaders.Authorization = new("Bearer", "tok");
         // A raw linkedworkitems body pinning the link to revision 1001. TARGET is replaced with
         // the target's id, giving P1/<id>.
         var link = """{"data":[{"type":"linkedworkitems","attributes":{"role":"relates_to","revision":"1001"},"relationships":{"workItem":{"data":{"type":"workitems","id":"P1/TARGET"}}}}]}""".Replace("TARGET", target);
         (await http.PostAsync($"{url}/polarion/rest/v1/projects/P1/workitems/{id}/linkedworkitems", new StringContent(link, System.Text.Encoding.UTF8, "application/json"))).EnsureSuccessStatusCode();

         var copy = await new PolarionRestClient(new PolarionRestApiSetting(), Auth(url, "tok")).OverwriteWorkItemAsync(new KeyWorkItem("P1", id));
         var copied = Assert.Single(copy.Item.Relationships.LinkedWorkItems.Data, l => l.Link.Role == "relates_to");
         // The copy's relates_to link must keep both the target and its pinned revision.
         Assert.Equal(($"P1/{target}", "1001"), ((string)copied.Link.Target, copied.Revision));
      }
      finally
      {
         await app.StopAsync();
      }
   }

   [Fact]
   public void DeletedWorkItemsOfADocumentAreFoundByTheirKeys()
   {
      // As GetWorkItemsByDocumentAsync keeps the loaded work items that no part of the document holds (the recycle bin).
      var hierarchy = new RestDocumentHierarchy("P1", new DocumentConfiguration());
      hierarchy.AddDeletedItem(new WorkItem { Key = new KeyWorkItem("P1", "P1-1"), Revision = "1001", Attributes = { Id = "P1-1" } });
      hierarchy.AddDeletedItem(new WorkItem { Key = new KeyWorkItem("P1", "P1-2"), Revision = "1002", Attributes = { Id = "P1-2" } });
      // Found by key even though it was only ever added as deleted. IsDeleted is set, and the
      // revision is taken from the WorkItem.
      Assert.True(hierarchy.TryGetItemByKey(new KeyWorkItem("P1", "P1-2"), out var item));
      Assert.True(item.IsDeleted);
      Assert.Equal(("P1-2", "1002"), (item.Id, item.KeyWithRevision.Revision));
   }
}
