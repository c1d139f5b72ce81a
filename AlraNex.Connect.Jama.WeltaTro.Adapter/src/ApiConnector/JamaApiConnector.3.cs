/*
 * Each method asks the authentication provider for an OpenAPI configuration, builds a new
 * generated client for one Jama resource from it, and sends a single request, returning the
 * response wrapper as is. List calls fetch one page at a time, sized by PAGESIZE, and the caller
 * supplies the offset and runs any paging loop. The provider is the only state the methods share.
 * No client is kept between calls, so every call uses whatever configuration the provider returns
 * at that moment.
 */
using AlraNex.Connect.Common.ApiConnector.Api;
using AlraNex.Connect.Common.Authentication.Api;
using AlraNex.Connect.Jama.Components.OpenApi.Api;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using MelteBex.Components.Jama.OpenApi.Model;
using System.Collections.Concurrent;
using System.Security.Authentication;
namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector
{
    /// <summary>
    /// The provider is passed to the base connector, and the methods below reach it through
    /// _authenticationProvider.
    /// </summary>
    public class JamaApiConnector(IOpenApiAuthenticationProvider authenticationProvider) : JamaApiBaseConnector(authenticationProvider)
    {
        /// <summary>
        /// Looks up the group with the given id, but the response comes back in a list wrapper
        /// rather than as a single item.
        /// </summary>
        public override async Task<GroupDataListWrapper> GetGroupAsync(int id, CancellationToken cancellationToken)
        {
            var configuration = await _authenticationProvider.GetOpenApiConfigurationAsync(cancellationToken);
            var apiInstance = new GroupsApi(configuration);

            return await apiInstance.GetGroupAsync(id, cancellationToken);
        }

        public override async Task<ProjectDataWrapper> GetProjectAsync(int id, CancellationToken cancellationToken)
        {
            var configuration = await _authenticationProvider.GetOpenApiConfigurationAsync(cancellationToken);
            var apiInstance = new ProjectsApi(configuration);
            return await apiInstance.GetProjectAsync(
                id,
                cancellationToken: cancellationToken);
        }

        public override async Task<PickListDataListWrapper> GetPicklistsAsync(int offset, CancellationToken cancellationToken)
        {
            var configuration = await _authenticationProvider.GetOpenApiConfigurationAsync(cancellationToken);
            var apiInstance = new PicklistsApi(configuration);

            // Fetches one page of picklists starting at offset: offset 0 gives the first page, and
            // offset PAGESIZE gives the second.
            return await apiInstance.GetPickListsAsync(offset, PAGESIZE, cancellationToken: cancellationToken);
        }

        public override async Task<PickListOptionDataListWrapper> GetPicklistOptionsAsync(int id, int offset, CancellationToken cancellationToken)
        {
            var configuration = await _authenticationProvider.GetOpenApiConfigurationAsync(cancellationToken);
            var apiInstance = new PicklistoptionsApi(configuration);

            return await apiInstance.GetPickListOptionsAsync(id, offset, PAGESIZE);
        }

        public override async Task<ProjectRoleDataListWrapper> GetProjectRoleAsync(int id, CancellationToken cancellationToken)
        {
            var configuration = await _authenticationProvider.GetOpenApiConfigurationAsync(cancellationToken);
            var apiInstance = new ProjectsApi(configuration);

            // The offset is fixed at 0 and the limit is PAGESIZE, so only the first page of roles
            // for project id is requested.
            return await apiInstance.GetProjectRolesAsync(id, 0, PAGESIZE);
        }

        public override async Task<RelationshipTypeDataListWrapper> GetRelationshipTypeAsync(int offset, CancellationToken cancellationToken)
        {
            var configuration = await _authenticationProvider.GetOpenApiConfigurationAsync(cancellationToken);
            var apiInstance = new RelationshiptypesApi(configuration);

            return await apiInstance.GetRelationshipTypesAsync(offset, PAGESIZE, cancellationToken: cancellationToken);
        }

        public override async Task<UserDataListWrapper> GetUsersAsync(int offset, int id, CancellationToken cancellationToken)
        {
            var configuration = await _authenticationProvider.GetOpenApiConfigurationAsync(cancellationToken);
            var apiInstance = new UsersApi(configuration);

            // The offset is passed by position while id and maxResults are passed by name, so id
            // goes to the API's id parameter whatever its position in the generated signature.
            return await apiInstance.GetUsers1Async(offset, id: id, maxResults: PAGESIZE, cancellationToken: cancellationToken);
        }

        public override async Task<ItemTypeDataListWrapper> GetItemTypesAsync(int offset, CancellationToken cancellationToken)
        {
            var configuration = await _authenticationProvider.GetOpenApiConfigurationAsync(cancellationToken);
            var apiInstance = new ItemtypesApi(configuration);

            return await apiInstance.GetItemTypesAsync(offset, PAGESIZE, cancellationToken: cancellationToken);
        }

        public override async Task<AbstractRestResponse> DeleteRelationShipAsync(RelationshipDataWrapper relationship, CancellationToken cancellationToken)
        {
            var configuration = await _authenticationProvider.GetOpenApiConfigurationAsync(default);
            var apiInstance = new RelationshipsApi(configuration);

            // Only the relationship's Id is sent, and the rest of the wrapper is not used for the
            // delete.
            return await apiInstance.DeleteRelationshipAsync(relationship.Id, cancellationToken);
        }
    }
}
