using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using AlraNex.Connect.Common.Authentication;
using AlraNex.Connect.Polarion.Components.RestApi;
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
   [Fact]
   public async Task PolarionProjectLoadsAsAUmlModelByTheMapping()
   {
      var store = new PolarionStore();
      store.AddProject("P1", "Project One");
      store.AddUser("jdoe", "John Doe");
      store.AddCustomField("P1", "~", "ea_guid", "EA Guid");
      store.AddWorkItem("P1", new JsonObject { ["type"] = "requirement", ["title"] = "Req 1" });
      store.AddWorkItem("P1", new JsonObject { ["type"] = "requirement", ["title"] = "Req 2", ["ea_guid"] = "{11111111-2222-3333-4444-555555555555}" });
      var (app, url) = await PolarionStandIn.StartAsync(store, "tok");
      try
      {
         var setting = new PolarionRestApiSetting(Directory.CreateTempSubdirectory().FullName) { ExternalId = "P1" };
         var auth = new PolarionRestApiAuthenticationProvider(new ServerAuthentication { ServerUrl = url + "/polarion", AuthenticationType = AuthenticationType.AccessToken, AccessToken = "tok" });
         var connector = new PolarionRestApiConnector(setting, auth);
         Assert.True((await connector.ValidateCredentialsAsync()).Success);

         const string mapping = """
            <Mapping>
              <Rule umlType="Class" stereotype="requirement" externalType="requirement">
                <Property uml="Name" external="title"/>
              </Rule>
            </Mapping>
            """;
         var wrapper = new PolarionRestWrapper(connector, setting, mapping, "{AAAAAAAA-0000-0000-0000-000000000001}");
         await wrapper.LoadModelAsync(false, null);
         var facade = WeltaTroFacadeFactory.CreateFacade(wrapper.Model.View, false);

         var project = Assert.IsAssignableFrom<IMyPackage>(Assert.Single(facade.GetRootModelObjects()));
         Assert.Equal("Project One", project.Name);
         var requirements = project.OwnedElements.OfType<IMyClass>().ToList();
         Assert.Equal(new[] { "Req 1", "Req 2" }, requirements.Select(r => r.Name).Order());
         Assert.Contains(requirements, r => r.Identifier.Id == "{11111111-2222-3333-4444-555555555555}");
      }
      finally
      {
         await app.StopAsync();
      }
   }
}
