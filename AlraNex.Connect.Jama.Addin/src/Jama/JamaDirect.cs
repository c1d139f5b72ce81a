/*
 * Gives the shared base class a Jama connector, with integer item ids, and adds Jama item web
 * links and item-type lookup.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Contract;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;
using AlraNex.Connect.Jama.WeltaTro.Adapter.Credentials;
using AlraNex.Connect.Common.Authentication.Contracts;

namespace AlraNex.Connect.Jama.Addin.Jama
{
    public class JamaDirect : DirectServerConnection<JamaApiConnector, int>
    {
        public JamaDirect(JamaApiSetting jamaSettings, IJamaAuthenticationProvider authProvider)
            : base(new JamaApiConnector(jamaSettings, authProvider), authProvider)
        {
        }

        public override string GetExternalItemUrl(string projectId, int externalId)
        {
            // WebUrl is joined directly to the path, so it needs a trailing slash; for example,
            // item 42 in project 7 gives WebUrl + "perspective.req#/items/42?projectId=7".
            return $"{_apiConnector.AuthenticationProvider.WebUrl}perspective.req#/items/{externalId}?projectId={projectId}";
        }

        protected override async Task<IReadOnlyDictionary<string, IItemType<int>>> GetServerItemTypesAsync()
        {
            // With CancellationToken.None, this request cannot be cancelled.
            var serverItemTypes = await _apiConnector.GetItemTypesAsync(System.Threading.CancellationToken.None);
            return serverItemTypes;
        }
    }
}
