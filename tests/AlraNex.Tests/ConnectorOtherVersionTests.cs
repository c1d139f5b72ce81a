using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using AlraNex.Connect.Common.Authentication;
using AlraNex.Connect.Common.Authentication.Contracts;
using AlraNex.Connect.Jama.Components.OpenApi.Authentication;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;
using AlraNex.Connect.Jama.WeltaTro.Adapter.Credentials;
using AlraNex.Connect.Polarion.Components.RestApi;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.Credentials;
using AlraNex.Connect.Polarion.WeltaTro.Connector;
using JamaServer;
using MelteBex.WeltaTro.Facade;
using PolarionServer;
using Xunit;

namespace AlraNex.Tests;

/// <summary>Connector members of the first commit that were kept under OTHER_VERSION and are now built.</summary>
public class ConnectorOtherVersionTests
{
   [Fact]
   public async Task ExportedWorkItemsLinkBackToTheirEaElement()
   {
      var store = new PolarionStore();
      store.AddProject("P1", "Project One");
      store.AddCustomField("P1", "~", "ea_guid", "EA Guid");
      store.AddCustomField("P1", "~", "my_uml_type", "UML Type");
      var (app, url) = await PolarionStandIn.StartAsync(store, "tok");
      try
      {
         string model = PolarionTests.CreateEaPackage();
         var setting = new PolarionRestApiSetting(Directory.CreateTempSubdirectory().FullName) { ExternalId = "P1", EaConnectionString = model };
         var ea = new EnterpriseArchitectWrapper(model, PolarionTests.PackageGuid, setting);
         await ea.LoadModelAsync();
         var auth = new PolarionRestApiAuthenticationProvider(new ServerAuthentication { ServerUrl = url + "/polarion", AuthenticationType = AuthenticationType.AccessToken, AccessToken = "tok" });
         var map = """<Mapping><Rule umlType="Class" externalType="requirement"><Property uml="Name" external="title"/></Rule></Mapping>""";
         var wrapper = new PolarionRestWrapper(new PolarionRestApiConnector(setting, auth, true), setting, map, PolarionTests.PackageGuid);
         await wrapper.LoadModelAsync(true, null);
         await wrapper.ExportAsync(ea.Model.View, ea.TrackerPackageId, false);

         var items = store.WorkItems("P1");
         Assert.Equal(2, items.Count);
         foreach (var item in items)
         {
            // CreateEALinkAsync reads the work item (GetWorkItemAsync) and writes one "ref_ext" link to its element.
            var links = item.Attributes["hyperlinks"]!.AsArray().Where(h => h!["role"]!.ToString() == "ref_ext").ToList();
            Assert.Single(links);
            Assert.Contains(item.Attributes["ea_guid"]!.ToString(), links[0]!["uri"]!.ToString());
         }
      }
      finally
      {
         await app.StopAsync();
      }
   }

   [Fact]
   public async Task JamaItemTypesAreLoadedByNameOnFirstAsk()
   {
      var store = new JamaStore();
      int project = store.AddProject("PRJ", "Demo");
      int requirement = store.AddItemType("REQ", "Requirement", "ea_guid");
      var (app, url) = await JamaStandIn.StartAsync(store, "alice", "pw", "cid", "secret");
      try
      {
         var auth = new JamaAuthenticationProvider(new ServerAuthentication
         {
            ServerUrl = url,
            AuthenticationType = AuthenticationType.OAuth2,
            ApiCredential = new ApiCredentials { ClientId = "cid", ClientSecret = "secret" }
         });
         var connector = new JamaApiConnector(new JamaApiSetting(Directory.CreateTempSubdirectory().FullName, true) { ExternalId = project.ToString(), SetId = -1, EaConnectionString = "NoRelatedEaModel" }, auth);
         Assert.Equal(requirement, (await connector.GetAllItemTypesByNameAsync("REQ"))["REQ"].Id);
      }
      finally
      {
         await app.StopAsync();
      }
   }
}
