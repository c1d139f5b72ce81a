using System.Collections.Immutable;
using AlraNex.Connect.Common.ApiConnector;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Common.ApiConnector._internal.CentralCache;
#endif
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.Authentication.Contracts;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Extensions;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Jama.Components.OpenApi.Common;
#endif
using AlraNex.Connect.Jama.Components.OpenApi.Model;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Jama.Model;
#endif
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;
using AlraNex.Connect.Jama.WeltaTro.Adapter.Credentials;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Jama.WeltaTro.Adapter.Helper;
#endif

#if OTHER_VERSION // namespace exists nowhere
using MelteBex.Support;
#endif
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;

public partial class JamaApiConnector : JamaApiBaseConnector
{
    #region ReadOnlyNode Implementation

    /// <inheritdoc />
    /// <param name="ea_guid">ea_guid to locate node</param>
    /// <param name="cancellationToken">cancellationToken</param>
    public override async Task<int> FindItemExternalIdByGuidAsync(string ea_guid, CancellationToken cancellationToken, bool onErrorThrow = false)
    {
        // An ea_guid that cannot be parsed gives 0 without any service call.
        if (!ReferenceTargetExternalGuid.TryParse(ea_guid, out var eaGuid, out var projectId, out var itemId))
        {
            return default;
        }

        // A project id that is missing or not numeric falls back to this connector's project. For
        // example, "abc" searches _jamaProjectId.
        if (string.IsNullOrEmpty(projectId) || !int.TryParse(projectId, out var jamaProjectId))
        {
            // project was not contained in ea_guid - use adapter rootNode's project id
            jamaProjectId = _jamaProjectId;
        }

        try
        {
            var result = await _jamaRestClient.GetAbstractItemByGuidAsync(jamaProjectId, eaGuid, 0, PAGESIZE, cancellationToken);

            // Several items can carry the same ea_guid, for example copies of one element. The
            // item id parsed from ea_guid is then used to pick exactly one of them.
            if (result.Data.Length > 1)
            {
                if (int.TryParse(itemId, out var jamaId))
                {
                    var itemDetailResult = await _jamaRestClient.GetItemIdAsync(jamaId, cancellationToken);
                    if (itemDetailResult.IsSuccess)
                    {
                        // Only an item whose id matches the looked-up item's id is kept; any other
                        // outcome falls through to the warning below.
                        var filteredData = result.Data.Where(n => n.Id == itemDetailResult.Item!.Id)
                            .ToArray();

                        if (filteredData.Length == 1)
                            return filteredData.First().Id;
                    }
                }

                _logger.Warn($"FindItemExternalIdByGuidAsync({ea_guid}) - more than one item ({result.Data.Length}) found with same ea_guid '{eaGuid}'");

                if (onErrorThrow)
                {
                    throw new ApiConnectorException($"{result.Data.Length} workitems with same ea_guid '{eaGuid}' found (project: '{jamaProjectId}')");
                }

                // An ambiguous match returns 0 (default) instead of guessing, unless the caller
                // asked for an exception.
                return default;
            }

            var data = result.Data.FirstOrDefault();
            // write data to json file
#if OTHER_VERSION // left out (README): SerializeToJsonFileAsync exists nowhere
            await SerializeToJsonFileAsync(data?.Id, $"{jamaProjectId}_workitemUri_{eaGuid}");
#endif
            // No match returns 0, so callers must read 0 as "not found" and not as a valid item
            // id.
            return data?.Id ?? default;
        }
        catch (Exception e)
        {
            _logger.Warn(e, $"FindItemExternalIdByGuidAsync({ea_guid}) - error");
            if (onErrorThrow)
                throw;
            // Without onErrorThrow, a failed request also returns 0, so it cannot be told apart
            // from "not found".
            return default;
        }
    }

    #endregion

    /// <summary>
    ///     Get all link roles that are available for this project
    /// </summary>
    /// <param name="cancellationToken"></param>
    public override async Task<Result<HashSet<string>>> GetAllLinkRolesAsync(CancellationToken cancellationToken = default)
    {
        try
        {
            await ReadRelationTypesAsync(RootId, cancellationToken);
            // Display names are collected into a set, so relation types that share a display name
            // show up once.
            var result = _relationTypesById.Values.Select(n => n.Display).ToHashSet();
            return Result<HashSet<string>>.Ok(result);
        }
        catch (Exception e)
        {
            _logger.Error(e, $"GetAllLinkRolesAsync() - error");
            return Result<HashSet<string>>.Error(e.Message);
        }
    }

#if OTHER_VERSION // left out (README): needs IApiSetting.Clone, a LoadAllDataAsync(ct:); nothing built calls it
    /// <summary>
    ///     caching enabled mechanism to load and include referenced semantic connectors to make sure all needed information are loaded for further processing.
    ///     e.g. in case of connector selection in WeltaTro, the connector of the referenced RootNode has to be loaded.
    /// </summary>
    /// <param name="rootId"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    public async Task<IApiConnector<int>> GetReferencedApiConnectorAsync(int rootId, CancellationToken cancellationToken = default)
    {
        // Connectors are cached per root id, so each referenced project is built and loaded only
        // once.
        if (!TryGetApiConnector(rootId, out var referencedApiConnector))
        {
            // The settings are cloned so that changing ExternalId does not change this connector's
            // own settings.
            var childSetting = _settings.Clone<JamaApiSetting>();
            childSetting.ExternalId = rootId.ToString();

            referencedApiConnector = new JamaApiConnector(childSetting, (IJamaAuthenticationProvider)_authenticationProvider, _rootApiConnector);

            // The connector is registered before its data load, so a load that fails or is
            // cancelled still leaves it in the cache and the next call returns it without loading
            // again.
            TryAddApiConnector(rootId, referencedApiConnector);
            await referencedApiConnector.LoadAllDataAsync(ct: cancellationToken);
        }

        return referencedApiConnector;
    }
#endif

#if OTHER_VERSION // left out (README): needs ItemType.CategoryEnum.SET, Item.ParentId/Name, JamaProjectComponentSet.Type; nothing built calls it
    public async Task<IProjectComponent<int>[]> GetProjectComponentSetAsync(int setId, int filterParentId, CancellationToken cancellationToken = default)
    {
        // Item types are loaded only while the cache is empty; after that, later calls with
        // another setId reuse the types already cached.
        if (!_itemTypesById.Any())
        {
            await ReadAllItemTypesAsync(setId, cancellationToken);
        }

        var rTypes = new List<JamaProjectComponentSet>();

        var items = await GetJamaItemsByParentIdAsync(setId, filterParentId, cancellationToken);
        foreach (var item in items)
        {
            // Items whose type is unknown, or whose category is not SET, are skipped.
            if (_itemTypesById.TryGetValue(key: item.ItemType, out var iType))
            {
                if (iType is JamaItemType { Category: ItemType.CategoryEnum.SET })
                {
                    var rType = new JamaProjectComponentSet
                    {
                        Id = item.Id,
                        ParentId = item.ParentId,
                        Name = item.Name,
                        Type = iType.Display,
                        Location = string.Empty
                    };

                    rTypes.Add(rType);
                }
            }
        }

        // The result is sorted by type display name, not by the order the service returned.
        return rTypes.OrderBy(n => n.Type).ToArray();
    }
#endif

    /// <summary>
    /// Loads all ItemTypes asynchronously and provides them in a dictionary indexed by their Name
    /// </summary>
    public async Task<IReadOnlyDictionary<string, IItemType<int>>> GetAllItemTypesByNameAsync(string filterName, CancellationToken cancellationToken = default)
    {
        if (!_itemTypesById.Any())
        {
            // The returned dictionary is the shared cache and is not filtered by filterName.
            await ReadAllItemTypesAsync(RootId, cancellationToken).ConfigureAwait(false);
        }

        return _itemTypesByName;
    }

#if OTHER_VERSION // left out (README): needs IJamaRestApiClient.GetChildItemsAsync; built: GetJamaItemsByParentIdAsync in JamaApiConnector.Rest.cs
    private async Task<Item[]> GetJamaItemsByParentIdAsync(int setId, int? parentId, CancellationToken cancellationToken)
    {
        var items = new List<Item>();
        var startAt = 0;
        var loadNextPage = true;

        // Each pass fetches one page of at most PAGESIZE items; EvaluateNextPageLoading sets the
        // next start offset and whether another page remains, so the loop ends only when it
        // reports no more pages.
        while (loadNextPage)
        {
            ItemDataListWrapper result;
            if (parentId.HasValue)
            {
                // When a parent id is given, its children are listed and setId is not used for the
                // request; both branches go through _callLimiter so paging stays under the shared
                // call limit.
                result = await _callLimiter.ExecuteAsync(() => _jamaRestClient.GetChildItemsAsync(parentId.Value, startAt, PAGESIZE, cancellationToken), cancellationToken);
            }
            else
            {
                result = await _callLimiter.ExecuteAsync(() => _jamaRestClient.GetChildItemsAsync(setId, startAt, PAGESIZE, cancellationToken), cancellationToken);
            }

            EvaluateNextPageLoading(result.Meta.PageInfo, out startAt, out loadNextPage);

            foreach (var item in result.Data)
            {
                items.Add(item);
            }
        }

        return items.ToArray();
    }
#endif
}
