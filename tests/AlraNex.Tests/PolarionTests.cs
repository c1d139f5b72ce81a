using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using AlraNex.Connect.Common.Authentication;
using AlraNex.Connect.Polarion.Components.RestApi;
using AlraNex.Connect.Polarion.WeltaTro.Adapter;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.Credentials;
using PolarionServer;
using Xunit;

namespace AlraNex.Tests;

public class PolarionTests
{
   [Fact]
   public async Task PolarionProjectIsReadIntoAModel()
   {
      var store = new PolarionStore();
      store.AddProject("P1", "Project One");
      store.AddUser("jdoe", "John Doe");
      store.AddCustomField("P1", "~", "ea_guid", "EA Guid");
      store.AddCustomField("P1", "~", "my_uml_type", "UML type");
      store.AddWorkItem("P1", new JsonObject { ["type"] = "requirement", ["title"] = "Req 1" });
      store.AddWorkItem("P1", new JsonObject { ["type"] = "requirement", ["title"] = "Req 2", ["ea_guid"] = "{11111111-2222-3333-4444-555555555555}" });
      var (app, url) = await PolarionStandIn.StartAsync(store, "tok");
      try
      {
         var setting = new PolarionRestApiSetting(Directory.CreateTempSubdirectory().FullName) { ExternalId = "P1" };
         var auth = new PolarionRestApiAuthenticationProvider(new ServerAuthentication { ServerUrl = url + "/polarion", AuthenticationType = AuthenticationType.AccessToken, AccessToken = "tok" });
         var connector = new PolarionRestApiConnector(setting, auth);
         Assert.True((await connector.ValidateCredentialsAsync()).Success);

         var reader = new Reader(connector, "{AAAAAAAA-0000-0000-0000-000000000001}", setting);
         var root = Assert.Single(reader.GetRootIdentifiers());
         var titles = reader.GetOwned(root).Select(id => reader.GetObject(id).PropertyBag.Single(p => p.Name == "title").Value).Order();
         Assert.Equal(new[] { "Req 1", "Req 2" }, titles);
         Assert.Contains(reader.GetOwned(root), id => id.Id == "{11111111-2222-3333-4444-555555555555}");
      }
      finally
      {
         await app.StopAsync();
      }
   }
}
