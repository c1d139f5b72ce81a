/*
 * Wraps calls to the Jama REST client so that each fetch also saves its response as a JSON file.
 * Each method runs one client call and awaits it, then passes the result to
 * SerializeToJsonFileAsync under a name built from its arguments, and finally returns the same
 * object. Most methods run their call through the shared _callLimiter, but
 * GetChildItemsByParentIdAsync and GetItemLinksByIdAsync call the client directly. PAGESIZE and
 * _jamaProjectId come from shared state of the partial class.
 */
using Flurl;
using AlraNex.Connect.Jama.Components.OpenApi.Adapter.Connector;
using AlraNex.Connect.Jama.Components.OpenApi.Adapter.Connector.JamaApiConnectorDto;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using AlraNex.Connect.Jama.WeltaTro.Adapter.Connector.JamaApiConnectorDto;
using AlraNex.Connect.Jama.WeltaTro.Adapter.Helper;
using Nito.AsyncEx;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Model = AlraNex.Connect.Jama.Components.OpenApi.Model;
using ApiModels = AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector
{
    /// <summary>
    /// Connector for AlraNex Jama Api with convenience methods
    /// without the need for authentication handling
    /// </summary>
    public partial class JamaApiConnector : JamaApiBaseConnector
    {
        /// <summary>
        /// Fetches one page of children of the parent item, matched by the filter, with PAGESIZE
        /// entries per page.
        /// </summary>
        public async Task<ApiModels.ApiListResult<ApiModels.ItemData>> GetChildItemsByParentIdAsync(int parentItemId, string filter = "", int page = 0, CancellationToken cancellationToken = default)
        {
            var getItemResult = await _jamaRestClient.GetAbstractItemsAsync(parentItemId, filter, page, PAGESIZE, cancellationToken);

            // The filter is URL-encoded before it goes into the file name, so spaces and slashes
            // become escape codes; for example "a b/c" becomes "a%20b%2Fc", because passing false
            // writes spaces as %20 rather than +.
            var escapedFilter = Url.Encode(filter, false);
            await SerializeToJsonFileAsync(getItemResult, $"childItemsByParentId_ApiList_{parentItemId}_{escapedFilter}_{page}", true, true);
            return getItemResult;
        }

        public async Task<Model.ItemDataListWrapper> GetItemsAsync(int continuationToken, int projectId, int relationShipType, CancellationToken cancellationToken = default)
        {
            // The cancellation token goes both to the limiter and to the inner client call.
            Model.ItemDataListWrapper result = await _callLimiter.ExecuteAsync(() =>
            {
                // The continuation token is the start index of the page to fetch; it also keeps
                // the saved file names of successive calls apart.
                return _jamaRestClient.GetItemsAsync(projectId, relationShipType, parameters: new GetAbstractItemsQueryParameters { StartIndex = continuationToken }, cancellationToken);
            }, cancellationToken);

            // For example, token 20, project 5 and relationship type 3 give the file name
            // "items_20_5_3".
            await SerializeToJsonFileAsync(result, $"items_{continuationToken}_{projectId}_{relationShipType}", false, false);
            return result;
        }

        public async Task<Model.ItemDataListWrapper> GetItemsByProjectAsync(int projectId, int startAt = 0, CancellationToken cancellationToken = default)
        {
            Model.ItemDataListWrapper response = await _callLimiter.ExecuteAsync(() =>
            {
                // Only startAt is passed for paging, so the page size is whatever the client uses
                // by default.
                return _jamaRestClient.GetAbstractItemsAsync(projectId, startAt: startAt, cancellationToken: cancellationToken);
            }, cancellationToken);

            // Including startAt in the name keeps the files for successive pages of one project
            // apart.
            await SerializeToJsonFileAsync(response, $"itemsByProject_{projectId}_{startAt}", true, false);
            return response;
        }

        public async Task<Model.ItemDataWrapper> GetItemById(int itemId, CancellationToken cancellationToken = default)
        {
            var response = await _callLimiter.ExecuteAsync(() =>
            {
                return _jamaRestClient.GetItemAsync(itemId, cancellationToken);
            }, cancellationToken);
            // The file name holds only the item id, so fetching the same item again reuses the
            // same name.
            await SerializeToJsonFileAsync(response, $"itemById_{itemId}", false, false);
            return response;
        }

        /// <summary>
        /// Requests one page, starting at index 0 with PAGESIZE entries, and does not fetch further
        /// pages.
        /// </summary>
        public async Task<ApiModels.ApiListResult<ApiModels.LinkData>> GetItemLinksByIdAsync(int itemId, CancellationToken cancellationToken = default)
        {
            // it seems jama does not return any information about remaining pages properly
            // so we try to pull everything from the first request
            var result = await _jamaRestClient.GetItemLinksAsync(itemId, 0, PAGESIZE, cancellationToken);

            // The name uses the connector's _jamaProjectId field, not an argument, together with
            // the item id.
            await SerializeToJsonFileAsync(result, $"itemLinksById_{_jamaProjectId}_{itemId}", false, false);
            return result;
        }

        public async Task<Model.PickListOptionDataListWrapper> GetPickListOptions(int pickListId, int page = 0, CancellationToken cancellationToken = default)
        {
            var response = await _callLimiter.ExecuteAsync(() =>
            {
                // This client method takes the page size before the page number.
                return _jamaRestClient.GetPickListOptionsAsync(pickListId, PAGESIZE, page, cancellationToken);
            }, cancellationToken);
            // The name combines _jamaProjectId, the pick list id and the page, so each page gets
            // its own file.
            await SerializeToJsonFileAsync(response, $"picklistoptions_{_jamaProjectId}_{pickListId}_{page}", false, false);

            return response;
        }

        public async Task<ProjectDataWrapper> GetProjectById(int projectId, CancellationToken cancellationToken = default)
        {
            var response = await _callLimiter.ExecuteAsync(() =>
            {
                return _jamaRestClient.GetProjectAsync(projectId, cancellationToken);
            }, cancellationToken);

            await SerializeToJsonFileAsync(response, $"projectById_{projectId}", false, false);
            return response;
        }

        public async Task<ProjectDataListWrapper> GetProjectsAsync(int startAt = 0, CancellationToken cancellationToken = default)
        {

            // No token is given to ExecuteAsync here, so the token reaches only the inner client
            // call.
            var response = await _callLimiter.ExecuteAsync(() =>
            {
                return _jamaRestClient.GetProjectsAsync(startAt: startAt, cancellationToken: cancellationToken);
            });
            // The name is always "projects", whatever startAt is, and the call uses the
            // serializer's default options.
            await SerializeToJsonFileAsync(response, $"projects");
            return response;


        }
    }
}
