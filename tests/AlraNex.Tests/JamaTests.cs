/*
 * Exercises the Jama connectors against an in-process server started by JamaStandIn.StartAsync
 * over a JamaStore, which each test fills first and inspects afterwards. Every test starts the
 * server, runs inside try, and stops it in finally, so the server is also shut down when an
 * assertion fails. Auth and Setting build the authentication provider and the per-package setting,
 * and Mapping maps a UML class's Name to the name field of the REQ type. The tests cover
 * credential checks, loading a set as a UML package, exporting a package and comparing it with the
 * server read back, and writing items and relationships directly.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using AlraNex.Connect.Common.Authentication;
using AlraNex.Connect.Common.Authentication.Contracts;
using AlraNex.Connect.Common.Mapping;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions;
using AlraNex.Connect.Jama.Components.OpenApi.Authentication;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;
using AlraNex.Connect.Jama.WeltaTro.Adapter.Credentials;
using AlraNex.Connect.Jama.WeltaTro.Connector;
using JamaServer;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Facade;
using Xunit;

namespace AlraNex.Tests;

public class JamaTests
{
   /// <summary>
   /// A single rule makes UML classes items of type REQ, with Name mapped to the name field; the
   /// export test adds a link rule through WithLinkRule.
   /// </summary>
   private const string Mapping = """
      <Mapping>
        <Rule umlType="Class" externalType="REQ">
          <Property uml="Name" external="name"/>
        </Rule>
      </Mapping>
      """;

   /// <summary>OAuth 2 client credentials, the add-in's default sign-in (else Basic with user and password).</summary>
   private static JamaAuthenticationProvider Auth(string url, string user = "alice", string password = "pw", string secret = "secret", bool basic = false) => new(new ServerAuthentication
   {
      ServerUrl = url,
      AuthenticationType = basic ? AuthenticationType.HttpBasic : AuthenticationType.OAuth2,
      ApiCredential = new ApiCredentials { ClientId = "cid", ClientSecret = secret },
      UserCredential = new UserCredentials { Username = user, Password = password }
   });

   /// <summary>The setting the add-in builds for a package: project and set.</summary>
   private static JamaApiSetting Setting(int project, int set, string eaModel = "NoRelatedEaModel") =>
      new(Directory.CreateTempSubdirectory().FullName, true) { ExternalId = project.ToString(), SetId = set, EaConnectionString = eaModel };

   [Fact]
   public async Task TestConnectionReportsConnectedOnlyWithTheRightCredentials()
   {
      var store = new JamaStore();
      int project = store.AddProject("PRJ", "Demo");
      var (app, url) = await JamaStandIn.StartAsync(store, "alice", "pw", "cid", "secret");
      try
      {
         // Set -1 is passed because only the credentials are being checked here.
         Assert.True((await new JamaApiConnector(Setting(project, -1), Auth(url)).ValidateCredentialsAsync()).Success);
         // With OAuth 2, a wrong client secret fails even though the user and password are right.
         Assert.False((await new JamaApiConnector(Setting(project, -1), Auth(url, secret: "wrong")).ValidateCredentialsAsync()).Success);
         Assert.True((await new JamaApiConnector(Setting(project, -1), Auth(url, basic: true)).ValidateCredentialsAsync()).Success);
         Assert.False((await new JamaApiConnector(Setting(project, -1), Auth(url, password: "wrong", basic: true)).ValidateCredentialsAsync()).Success);
         // With Basic, a wrong password fails, and so does an empty user name.
         Assert.False((await new JamaApiConnector(Setting(project, -1), Auth(url, user: "", basic: true)).ValidateCredentialsAsync()).Success);
      }
      finally
      {
         await app.StopAsync();
      }
   }

   [Fact]
   public async Task JamaSetLoadsAsAUmlModelByTheMapping()
   {
      var store = new JamaStore();
      int project = store.AddProject("PRJ", "Demo");
      int requirement = store.AddItemType("REQ", "Requirement", "ea_guid");
      // The set item has no parent, and the requirement type id is passed to it as well.
      int set = store.AddItem(project, store.SetType, null, new JsonObject { ["name"] = "Requirements" }, requirement);
      store.AddItem(project, requirement, set, new JsonObject { ["name"] = "Brake" });
      store.AddItem(project, requirement, set, new JsonObject { ["name"] = "Wheel" });
      var (app, url) = await JamaStandIn.StartAsync(store, "alice", "pw", "cid", "secret");
      try
      {
         var connector = new JamaApiConnector(Setting(project, set), Auth(url));
         // An empty result means the mapping fits the item types that the server reports.
         Assert.Empty(await new JamaMappingValidator(connector).ValidateAsync(new Map(Mapping)));
         Assert.Contains("REQ", (await connector.GetItemTypesAsync(default)).Keys);

         // The root package takes its guid from PolarionTests.PackageGuid.
         var wrapper = new JamaWrapper(connector, Mapping, PolarionTests.PackageGuid);
         await wrapper.LoadModelAsync(false, null);
         var facade = WeltaTroFacadeFactory.CreateFacade(wrapper.Model.View, false);

         var root = Assert.IsAssignableFrom<IMyPackage>(Assert.Single(facade.GetRootModelObjects()));
         Assert.Equal(new[] { "Brake", "Wheel" }, root.OwnedElements.OfType<IMyClass>().Select(c => c.Name).Order());

         // A set with more children than two pages (50 each) loads every one of them.
         for (int i = 2; i < 101; i++)
            store.AddItem(project, requirement, set, new JsonObject { ["name"] = $"Part {i}" });
         // A new connector and wrapper read the set again: the 2 earlier items plus 99 from the
         // loop (i from 2 to 100) make 101.
         var all = new JamaWrapper(new JamaApiConnector(Setting(project, set), Auth(url)), Mapping, PolarionTests.PackageGuid);
         await all.LoadModelAsync(false, null);
         root = Assert.IsAssignableFrom<IMyPackage>(Assert.Single(WeltaTroFacadeFactory.CreateFacade(all.Model.View, false).GetRootModelObjects()));
         Assert.Equal(101, root.OwnedElements.OfType<IMyClass>().Count());
      }
      finally
      {
         await app.StopAsync();
      }
   }

   [Fact]
   public async Task ExportWritesTheEaPackageToJama()
   {
      var store = new JamaStore();
      int project = store.AddProject("PRJ", "Demo");
      int requirement = store.AddItemType("REQ", "Requirement", "ea_guid");
      int set = store.AddItem(project, store.SetType, null, new JsonObject { ["name"] = "Requirements" }, requirement);
      int related = store.AddRelationshipType("Related", isDefault: true);
      store.AddItem(project, requirement, set, new JsonObject { ["name"] = "Req 1" });
      var (app, url) = await JamaStandIn.StartAsync(store, "alice", "pw", "cid", "secret");
      try
      {
         string model = PolarionTests.CreateEaPackage();
         // Adds the WheelToBrake dependency SQL with its guid to the package file.
         PolarionTests.Sql(model, PolarionTests.WheelToBrake, ("@dependency", PolarionTests.DependencyGuid));
         // Each export builds the setting, the model reader and the wrapper anew, so every call
         // sees the current file and server state.
         async Task<string> ExportAsync()
         {
            var setting = Setting(project, set, model);
            var ea = new EnterpriseArchitectWrapper(model, PolarionTests.PackageGuid, setting);
            await ea.LoadModelAsync();
            var wrapper = new JamaWrapper(new JamaApiConnector(setting, Auth(url), null!), PolarionTests.WithLinkRule(Mapping, "Related"), PolarionTests.PackageGuid);
            await wrapper.LoadModelAsync(true, null);
            await wrapper.ExportAsync(ea.Model.View, ea.TrackerPackageId, false);
            // As the add-in's sync reports it: against the server read again after the export.
            wrapper.ClearModel();
            await wrapper.LoadModelAsync(true, null);
            // The comparison is made against the server read again after ClearModel, and it gives
            // the summary line that is asserted below.
            return ea.CompareWith(wrapper, setting.ExternalId);
         }

         // The server's relationship matches the dependency by its ends and kind; only the item that was there before is only on the server.
         Assert.Equal($"{project}: 6 server item(s), 5 element(s) in the package; 1 only on the server, 0 only in EA.", await ExportAsync());
         // Four requirement items: the three classes from the package plus Req 1, which was there
         // before the export.
         var items = store.Items.Values.Where(i => i.ItemType == requirement).ToList();
         Assert.Equal(new[] { "Brake", "Pedal", "Req 1", "Wheel" }, items.Select(i => i.Fields["name"]!.ToString()).Order());
         var brake = items.Single(i => i.Fields["name"]!.ToString() == "Brake");
         // The nesting carries over: Brake sits under the set and Wheel under Brake.
         Assert.Equal(set, brake.Parent);
         var wheel = items.Single(i => i.Fields["name"]!.ToString() == "Wheel");
         Assert.Equal(brake.Id, wheel.Parent);
         var relationship = Assert.Single(store.Relationships.Values);
         Assert.Equal((wheel.Id, brake.Id, related), (relationship.FromItem, relationship.ToItem, relationship.RelationshipType));

         // Renaming Object_ID 2 (Brake) updates the existing item rather than adding one, and the
         // single relationship stays.
         PolarionTests.Sql(model, "UPDATE t_object SET Name = 'Disc brake' WHERE Object_ID = 2;");
         await ExportAsync();
         items = store.Items.Values.Where(i => i.ItemType == requirement).ToList();
         Assert.Equal(new[] { "Disc brake", "Pedal", "Req 1", "Wheel" }, items.Select(i => i.Fields["name"]!.ToString()).Order());
         Assert.Single(store.Relationships.Values);

         // Re-pointed in EA to Wheel->Pedal, the server keeps only the new relationship; deleted, it goes. The nesting, the items and a relationship of a type the mapping doesn't map stay.
         int other = store.RelationshipTypes.Single(t => t["name"]!.ToString() == "Related to")["id"]!.GetValue<int>();
         Assert.True((await new JamaRestApiClient(Auth(url)).CreateRelationshipAsync(wheel.Id, brake.Id, other)).Meta.Id > 0);
         int pedal = items.Single(i => i.Fields["name"]!.ToString() == "Pedal").Id;
         // Points the connector at Object_ID 4, which is Pedal.
         PolarionTests.Sql(model, "UPDATE t_connector SET End_Object_ID = 4;");
         Assert.Equal($"{project}: 6 server item(s), 5 element(s) in the package; 1 only on the server, 0 only in EA.", await ExportAsync());
         // The relationship of the unmapped type survives, and Related now runs from Wheel to
         // Pedal.
         Assert.Equal(new[] { (wheel.Id, brake.Id, other), (wheel.Id, pedal, related) }.Order(), store.Relationships.Values.Select(r => (r.FromItem, r.ToItem, r.RelationshipType)).Order());
         PolarionTests.Sql(model, "DELETE FROM t_connector;");
         // With the connector deleted, both counts fall by one.
         Assert.Equal($"{project}: 5 server item(s), 4 element(s) in the package; 1 only on the server, 0 only in EA.", await ExportAsync());
         Assert.Equal((wheel.Id, brake.Id, other), store.Relationships.Values.Select(r => (r.FromItem, r.ToItem, r.RelationshipType)).Single());
         // All four items and Wheel's parent remain: deleting the connector removed only its
         // relationship.
         Assert.Equal((4, brake.Id), (store.Items.Values.Count(i => i.ItemType == requirement), store.Items[wheel.Id].Parent));
      }
      finally
      {
         await app.StopAsync();
      }
   }

   [Fact]
   public async Task ItemsAndRelationshipsAreWrittenToJama()
   {
      var store = new JamaStore();
      var project = store.AddProject("PRJ", "Demo");
      var requirement = store.AddItemType("REQ", "Requirement", "ea_guid");
      var relationType = store.AddRelationshipType("Related", isDefault: true);
      var (app, url) = await JamaStandIn.StartAsync(store, "alice", "pw", "cid", "secret");
      try
      {
         var client = new JamaRestApiClient(Auth(url));

         // Post places each item directly under the project and blocks on Result to get the new
         // item's id.
         int Post(string name) => client.PostItemAsync(new RequestItem(project, requirement,
            location: new RequestLocation(new RequestParent(project: project)), fields: new Dictionary<string, object> { ["name"] = name })).Result.Item;
         var first = Post("Brake");
         var second = Post("Wheel");
         Assert.True((await client.CreateRelationshipAsync(first, second, relationType)).Meta.Id > 0);

         Assert.Equal("Brake", (await client.GetItemIdAsync(first, default)).Item.Fields["name"].ToString());
         // The single relationship must come back with its ends in the order they were created.
         var relation = Assert.Single((await client.LoadRelationShipsAsync(project, 0, false, 50)).Data);
         Assert.Equal((first, second), (relation.FromItem, relation.ToItem));
      }
      finally
      {
         await app.StopAsync();
      }
   }
}
