using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Jama.Components.OpenApi;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;

public partial class JamaApiConnector : JamaApiBaseConnector
{
    /// <summary>
    /// Asynchronously retrieves an item by its external identifier.
    /// </summary>
    /// <remarks>The identifier is first tried as a numeric item id, then as an internal GUID known from the reader
    /// data, and finally resolved by searching for the GUID. This method may return <c>null</c> if no matching
    /// item is found.</remarks>
    /// <param name="externalId">The external identifier of the item to retrieve. If null or empty, <c>null</c> is returned.</param>
    /// <param name="readerData">The reader data holding the mapping of internal GUIDs to item ids.</param>
    /// <param name="cancellationToken">A cancellation token that can be used to cancel the operation.</param>
    /// <returns>The <see cref="JamaItem"/> that matches the specified external identifier, or <c>null</c> if no item is
    /// found.</returns>
    public async Task<JamaItem> GetItemByExternalIdAsync(string externalId, IReaderData<int> readerData, CancellationToken cancellationToken)
    {
        // Null and empty are treated alike and end before any service call or mapping lookup.
        if (string.IsNullOrEmpty(externalId))
        {
            return null;
        }

        // directly as id
        var item = int.TryParse(externalId, out var id)
            ? (JamaItem)await GetItemByIdAsync(id, cancellationToken) : null;

        // most likely an internal guid of an item we got from Jama
        if (item == null && readerData.InternalToExternalIds.TryGetValue(externalId, out var intId))
        {
            // The reader mapping links internal GUIDs to service item ids, so a hit is resolved by
            // a plain id lookup instead of a search.
            item = (JamaItem)await GetItemByIdAsync(intId, cancellationToken);
        }

        // this should never happen, but we try nevertheless in case it happens
        if (item == null)
        {
            // sanity check if we actually have the same guid for another item (could happen if not actually send to Jama (webservice PreProcessIM)
            // if that item is found we the guid and reference it directly, as we need to link also the guid to the internal item
            var jamaIdOfItem = await FindItemExternalIdByGuidAsync(externalId, cancellationToken, true);
            // Reached when neither the numeric id nor the reader mapping gave an item, including
            // when the numeric lookup returned null; the search result is passed straight into a
            // second id lookup.
            item = (JamaItem)await GetItemByIdAsync(jamaIdOfItem, cancellationToken);
        }

        return item;
    }

    /// <summary>
    /// Asynchronously reads all lookup types and their associated public identifiers,  mapped by type ID.
    /// </summary>
    /// <remarks>This method retrieves lookup type information by calling an underlying asynchronous  method
    /// and filters the results to include only those with non-null, non-empty public IDs.  The lookup types are then
    /// grouped into a dictionary where the keys are type IDs (integers),  and the values are case-insensitive sets of
    /// public IDs.</remarks>
    /// <returns>A read-only dictionary where the keys are lookup type IDs and the values are case-insensitive hash sets of
    /// public IDs associated with those lookup types. The dictionary will not include entries with null or empty public
    /// IDs.</returns>
    public async Task<IReadOnlyDictionary<int, HashSet<string>>> ReadAllLookupTypesAsync(CancellationToken cancellationToken)
    {
        await ReadAllLookupTypesAsync(RootId, cancellationToken);
        // Only the indexer key of each entry's own options is checked for a public id; a type
        // passes when the option stored under the type id itself has one. A missing key there
        // filters the type out.
        return _lookupTypeOptionsByTypeId
            .Where(x => x.Value.TryGetValue(x.Key, out var ownOption) && !string.IsNullOrEmpty(ownOption.PublicId))
            .ToDictionary(x => x.Key, static x => new HashSet<string>(x.Value.Values.Select(static v => v.PublicId), StringComparer.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Reads project components asynchronously for the specified project.
    /// </summary>
    /// <remarks>This method retrieves all project components by ensuring item types are loaded and then processing
    /// the items in the project. The result is sorted by component names in ascending order.</remarks>
    /// <param name="projectId">The unique identifier of the project from which to read components. Must be a valid project ID.</param>
    /// <param name="cancellationToken">A cancellation token that can be used to cancel the operation.</param>
    /// <returns>An array of <see cref="JamaProjectComponentSet"/> objects representing the project components.  Returns an empty
    /// array if no components are found.</returns>
    public async Task<IProjectComponent<int>[]> ReadProjectComponentsAsync(int projectId, CancellationToken cancellationToken)
    {
        // always make sure item types are loaded
        if (_itemTypesById.Count == 0)
        {
            // The item type cache is filled once for any project; later calls with another project
            // reuse whatever types the first call loaded.
            await ReadAllItemTypesAsync(projectId, cancellationToken);
        }

        var result = new List<JamaProjectComponentSet>();
        var items = await GetJamaItemsByParentIdAsync(projectId, null, cancellationToken);
        var queue = new Queue<Item>(items);
        while (queue.TryDequeue(out var item))
        {
            // Only project-category items are kept and descended into; a child of another category
            // is dropped together with its whole subtree, so the walk never reaches items below a
            // non-project node.
            if ((_itemTypesById.TryGetValue(item.ItemType, out var itemType)
                 && itemType is JamaItemType jamaItemType)
                 && jamaItemType.Category == ItemType.CategoryEnum.PROJECT)
            {
                result.Add(new JamaProjectComponentSet
                {
                    Id = item.Id,
                    ParentId = item.ParentId,
                    Name = item.Name,
                    Type = itemType.Display,
                    Location = item.Location?.Sequence ?? string.Empty
                });
                // Each kept folder costs one more service call for its children, so the number of
                // calls grows with the number of project folders, not with the total item count.
                items = await GetJamaItemsByParentIdAsync(projectId, item.Id, cancellationToken);

                foreach (var childItem in items)
                {
                    queue.Enqueue(childItem);
                }
            }
        }

        // The breadth-first order of discovery is discarded; callers only ever see the list
        // ordered by name, with equal names in discovery order.
        return [.. result.OrderBy(static x => x.Name)];
    }

    private async Task<ItemTypeDataListWrapper> SerializeItemTypeToJsonFile(int projectId, int callCounter, CancellationToken cancellationToken)
    {
        var runningNumber = callCounter;
        // The page number is copied into a local so the lambda run by the call limiter sees a
        // fixed value for this page.
        var response = await _callLimiter.ExecuteAsync(() => QueryItemTypesAsync(runningNumber, cancellationToken), cancellationToken: cancellationToken);
        var wrapper = response;

        // Item type pages are appended to their file, unlike pick list and user pages, which are
        // written without the append flag.
        await SerializeToJsonFileAsync(wrapper, $"itemTypes_{projectId}_page{runningNumber}", append: true);
        return wrapper;
    }

    private async Task<PickListDataListWrapper> SerializePickListToJsonFile(int projectId, int callCounter, CancellationToken cancellationToken)
    {
        var runningNumber = callCounter;
        var response = await _callLimiter.ExecuteAsync(() => QueryPickListAsync(runningNumber, cancellationToken), cancellationToken: cancellationToken);
        var wrapper = response;

        // This file name has no "page" part, so it differs in shape from the item type and user
        // page files.
        await SerializeToJsonFileAsync(wrapper, $"picklist_{projectId}_{runningNumber}");
        return wrapper;
    }

    private async Task<UserDataListWrapper> SerializeUserToJsonFile(int projectId, int callCounter, CancellationToken cancellationToken)
    {
        var runningUserCounter = callCounter;
        // The user query is the only page query here that also takes the project id.
        var response = await _callLimiter.ExecuteAsync(() => QueryUserAsync(projectId, runningUserCounter, cancellationToken), cancellationToken: cancellationToken);
        var wrapper = response;

        await SerializeToJsonFileAsync(wrapper, $"users_{projectId}_page{runningUserCounter}");
        return wrapper;
    }

    private async Task<ApiListResult<ItemData>> TryGetItemsCreatedAfterAsync(int projectId, string date, int start, CancellationToken cancellationToken)
    {
        var parameters = new GetItemsQueryParameters
        {
            MaxResults = MaxResults,
            StartIndex = start,
            ShowAbstract = true,
            Filters = $"CREATED_DATE:allRange,{date}",
        };

        var items = await _apiClient.GetItemsAsync(projectId, parameters, cancellationToken);
        return items;
    }
}
