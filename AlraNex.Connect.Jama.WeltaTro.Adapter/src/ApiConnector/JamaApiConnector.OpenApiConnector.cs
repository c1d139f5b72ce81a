/*
 * Thin wrappers over the generated items API: each call builds a new ItemsApi from a configuration
 * fetched from the authentication provider, then moves an item under a new parent, lists an item's
 * children, or reads one page of all items.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Jama.Components.OpenApi.Api;
using AlraNex.Connect.Jama.Components.OpenApi.Client;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;
using AbstractRestResponse = MelteBex.Components.Jama.OpenApi.Model.AbstractRestResponse;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;

public partial class JamaApiConnector
{
    /// <summary>
    /// The item itemId.Id is moved under the parent item parentId by its location call.
    /// </summary>
    protected override async Task<AbstractRestResponse> MoveItemAsync(JamaItem itemId, int parentId,
        CancellationToken cancellationToken)
    {
        // The configuration is fetched again on every call, so no ItemsApi instance is shared
        // between requests.
        var itemsApi = new ItemsApi(await _authenticationProvider.GetOpenApiConfigurationAsync(cancellationToken));
        // Only the Id of the passed JamaItem is used, and the target parent id is wrapped in a
        // move request body.
        var moveResult = await itemsApi.UpdateLocationAsync(itemId.Id, new RequestMoveLocation(new RequestParent(parentId)), cancellationToken);
        return moveResult;
    }

    protected override async Task<ItemDataListWrapper> GetChildItemsAsync(int id, int? parentDepth, CancellationToken ct)
    {
        var itemsApi = new ItemsApi(await _authenticationProvider.GetOpenApiConfigurationAsync(ct));
        var childItems = await itemsApi.GetChildItemsAsync(id, parentDepth, cancellationToken: ct);
        return childItems;
    }

    protected override async Task<ItemDataListWrapper> GetAllItemsAsync(int startAt, int parentDepth, CancellationToken ct)
    {
        var itemsApi = new ItemsApi(await _authenticationProvider.GetOpenApiConfigurationAsync(ct));
        // startAt gives the offset of the page to read, and pageInfo is always true, so paging
        // data is requested along with the items.
        var itemsResult = await itemsApi.GetItemsAsync(startAt, pageInfo: true, parentDepth, cancellationToken: ct);
        return itemsResult;
    }
}
