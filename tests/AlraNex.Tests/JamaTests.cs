using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AlraNex.Connect.Common.Authentication;
using AlraNex.Connect.Common.Authentication.Contracts;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions;
using AlraNex.Connect.Jama.Components.OpenApi.Authentication;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using JamaServer;
using Xunit;

namespace AlraNex.Tests;

public class JamaTests
{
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
         // OAuth 2 client credentials, the add-in's default sign-in.
         var auth = new JamaAuthenticationProvider(new ServerAuthentication
         {
            ServerUrl = url,
            AuthenticationType = AuthenticationType.OAuth2,
            ApiCredential = new ApiCredentials { ClientId = "cid", ClientSecret = "secret" },
            UserCredential = new UserCredentials { Username = "alice", Password = "pw" }
         });
         var client = new JamaRestApiClient(auth);

         int Post(string name) => client.PostItemAsync(new RequestItem(project, requirement,
            location: new RequestLocation(new RequestParent(project: project)), fields: new Dictionary<string, object> { ["name"] = name })).Result.Item;
         var first = Post("Brake");
         var second = Post("Wheel");
         Assert.True((await client.CreateRelationshipAsync(first, second, relationType)).Meta.Id > 0);

         Assert.Equal("Brake", (await client.GetItemIdAsync(first, default)).Item.Fields["name"].ToString());
         var relation = Assert.Single((await client.LoadRelationShipsAsync(project, 0, false, 50)).Data);
         Assert.Equal((first, second), (relation.FromItem, relation.ToItem));
      }
      finally
      {
         await app.StopAsync();
      }
   }
}
