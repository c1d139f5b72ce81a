/*
 * Adds, removes and replaces links between work items and sends single and bulk patches to the
 * work item endpoints. Every HTTP call builds its request with GetFlurlRequestAsync from URL path
 * segments and runs it through _callLimiter. SetWorkitemParentAsync reads the source item, drops
 * its links in the parent role through RemoveLinkAsync and adds the new one through AddLinkAsync,
 * re-adding the dropped links if the add fails. PatchWorkItemsAsync cuts the patch container into
 * index ranges, patches them in parallel, records the ids of each page and then reloads those
 * items. Exceptions raised inside the try blocks come back as Error results, except
 * OperationCanceledException, which reaches the caller.
 */
using System.Collections.Concurrent;
using System.Diagnostics;
using Flurl.Http;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Common.RestApi.ApiCall;
using AlraNex.Connect.Polarion.Components.RestApi.Client;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using NLog;

namespace AlraNex.Connect.Polarion.Components.RestApi;

public partial class PolarionRestClient : IPolarionRestClient
{
    /// <summary>
    /// Makes targetKey the single link of role parentRole on sourceKey, as far as the fetched
    /// item's links show. For example, if the source has parent A and B is requested, A is removed
    /// and B is added. If adding B fails, A is added back.
    /// </summary>
    public async Task<OperationResult> SetWorkitemParentAsync(KeyWorkItem sourceKey, KeyWorkItem targetKey, string parentRole, CancellationToken cancellationToken = default)
    {
        _logger.Info($"SetWorkitemParentAsync({sourceKey}, {targetKey}, {parentRole}) - entering...");
        // These checks sit before the try block, so a missing project or item id throws to the
        // caller instead of returning an Error result.
        ArgumentException.ThrowIfNullOrEmpty(sourceKey.ProjectId);
        ArgumentException.ThrowIfNullOrEmpty(sourceKey.ItemId);
        ArgumentException.ThrowIfNullOrEmpty(targetKey.ProjectId);
        ArgumentException.ThrowIfNullOrEmpty(targetKey.ItemId);
        var sw = Stopwatch.StartNew();

        try
        {
            var workItemOperationResult = await GetWorkItemByKeyAsync(sourceKey, null, cancellationToken).ConfigureAwait(false);

            // A Warning state is taken to mean the source item was not found. The exception is
            // caught below and returned as an Error result.
            if (workItemOperationResult.State == OperationResultState.Warning)
            {
                throw new ApiConnectorException($"Workitem with key '{sourceKey}' not found on polarion server.");
            }


            var linkToAdd = new KeyLink(sourceKey, targetKey, parentRole);
            // Null link data becomes an empty list, so nothing is removed and only the new link is
            // added.
            var links = workItemOperationResult.Item.Relationships.LinkedWorkItems.Data?.ToList() ?? [];

            // If the requested link already exists, nothing is sent to the server and the call
            // succeeds.
            if (links.Any(d => d.Link == linkToAdd))
            {
                return OperationResult.Success(nameof(SetWorkitemParentAsync));
            }

            var removedLinks = new List<KeyLink>();
            // Every existing link with the parent role is removed before the new one is added.
            // Each one is kept in removedLinks so it can be restored.
            foreach (var parentLink in links.Where(i => i.Link.Role == parentRole))
            {
                var operationResult = await RemoveLinkAsync(parentLink.Link);
                // Processing stops at the first removal that fails, and that removal's error is
                // returned.
                if (operationResult.State == OperationResultState.Error)
                {
                    return OperationResult.Error(operationResult, nameof(SetWorkitemParentAsync));
                }
                removedLinks.Add(parentLink.Link);
            }

            var result = await AddLinkAsync(linkToAdd).ConfigureAwait(false);
            if (result.State == OperationResultState.Error)
            {
                // Removed links are added back in the order they were removed. The results of
                // these re-adds are not checked, so the returned error describes only the failed
                // add.
                foreach (var removedLink in removedLinks)
                {
                    await AddLinkAsync(removedLink).ConfigureAwait(false);
                }
                return OperationResult.Error(result, nameof(SetWorkitemParentAsync));
            }

            return OperationResult.Success(nameof(SetWorkitemParentAsync));
        }
        catch (Exception e) when (e is not OperationCanceledException)
        {
            _logger.Error(e, $"SetWorkitemParentAsync({sourceKey}, {targetKey}, {parentRole}) - error.");
            return OperationResult.Error(e, nameof(SetWorkitemParentAsync));
        }
        finally
        {
            _logger.Info($"SetWorkitemParentAsync({sourceKey}, {targetKey}, {parentRole}) - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }

    /// <summary>
    /// Deletes a single link with DELETE on projects/{source project}/workitems/{source
    /// id}/linkedworkitems/{role}/{target project}/{target id}.
    /// </summary>
    public async Task<OperationResult> RemoveLinkAsync(KeyLink link, CancellationToken cancellationToken = default)
    {
        _logger.Info($"RemoveLinkAsync({link.Source}, {link.Target}, {link.Role}) - entering...");
        ArgumentNullException.ThrowIfNull(link, nameof(link));
        var sw = Stopwatch.StartNew();

        try
        {
            var request = await
                    GetFlurlRequestAsync(cancellationToken,
                        "projects",
                        link.Source.ProjectId,
                        "workitems",
                        link.Source.ItemId,
                        "linkedworkitems",
                        link.Role,
                        link.Target.ProjectId,
                        link.Target.ItemId)
                    .ConfigureAwait(false);

            // AllowAnyHttpStatus makes a non-success status come back as a response instead of a
            // Flurl exception. The check below can then read the body and pass the status code
            // into the result.
            var response = await _callLimiter.ExecuteAsync(() => request.AllowAnyHttpStatus().DeleteAsync(), cancellationToken)
                .ConfigureAwait(false);

            if (!response.ResponseMessage.IsSuccessStatusCode)
            {
                // The server's response body goes into both the log entry and the error message.
                var error = await response.ResponseMessage.Content.ReadAsStringAsync();
                _logger.Error($"RemoveLinkAsync() - Error deleting workitem link '{link.Role}' for source '{link.Source}' (target: {link.Target}): {error}");
                return OperationResult.Error($"Error deleting workitem link '{link.Role}' for source '{link.Source}' (target: {link.Target}): {error}", response.StatusCode, nameof(RemoveLinkAsync));
            }

            return OperationResult.Success(nameof(RemoveLinkAsync));
        }
        catch (Exception e) when (e is not OperationCanceledException)
        {
            _logger.Error(e, $"RemoveLinkAsync({link.Source}, {link.Target}, {link.Role}) - error.");
            return OperationResult.Error(e, nameof(RemoveLinkAsync));
        }
        finally
        {
            _logger.Info($"RemoveLinkAsync({link.Source}, {link.Target}, {link.Role}) - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }

    /// <summary>
    /// Creates a link by posting a linkedworkitems relationship to the source item's
    /// linkedworkitems collection. The role and target are taken from the KeyLink.
    /// </summary>
    public async Task<OperationResult> AddLinkAsync(KeyLink link, CancellationToken cancellationToken = default)
    {
        _logger.Info($"AddLinkAsync({link.Source}, {link.Target}, {link.Role}) - entering...");
        ArgumentNullException.ThrowIfNull(link, nameof(link));
        var sw = Stopwatch.StartNew();

        try
        {
            var relation = new RelationshipData();
            relation.Type = PolarionTypes.Linkedworkitems;
            relation.Attributes.Role = link.Role;
            // The explicit string conversion of the target key supplies the id of the related work
            // item.
            relation.Relationships.WorkItem.Data.Id = (string)link.Target;
            relation.Relationships.WorkItem.Data.Type = PolarionTypes.Workitems;
            // The relationship is wrapped in PatchRelationship, which is the JSON body of the
            // POST.
            var patch = new PatchRelationship(relation);

            var request = await
                    GetFlurlRequestAsync(cancellationToken,
                        "projects",
                        link.Source.ProjectId,
                        "workitems",
                        link.Source.ItemId,
                        "linkedworkitems")
                    .ConfigureAwait(false);

            // As in RemoveLinkAsync, any status is allowed so the failure path below can report
            // the status code.
            var response = await _callLimiter.ExecuteAsync(() => request.AllowAnyHttpStatus().PostJsonAsync(patch))
                .ConfigureAwait(false);

            if (!response.ResponseMessage.IsSuccessStatusCode)
            {
                var error = await response.ResponseMessage.Content.ReadAsStringAsync();
                _logger.Error($"AddLinkAsync() - Error adding workitem link '{link.Role}' for source '{link.Source}' (target: {link.Target}): {error}");
                return OperationResult.Error($"Error adding workitem link '{link.Role}' for source '{link.Source}' (target: {link.Target}): {error}", response.StatusCode, nameof(AddLinkAsync));
            }

            return OperationResult.Success(nameof(AddLinkAsync));
        }
        catch (Exception e) when (e is not OperationCanceledException)
        {
            _logger.Error(e, $"AddLinkAsync({link.Source}, {link.Target}, {link.Role}) - error.");
            return OperationResult.Error(e, nameof(AddLinkAsync));
        }
        finally
        {
            _logger.Info($"AddLinkAsync({link.Source}, {link.Target}, {link.Role}) - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }

    /// <summary>
    /// Sends item unchanged as the JSON body of a PATCH to a single work item. T is not
    /// constrained, so the caller must supply a shape the server accepts.
    /// </summary>
    public async Task<OperationResult> PatchWorkItemAsync<T>(KeyWorkItem key, T item,
        CancellationToken cancellationToken = default)
    {
        _logger.Info($"PatchWorkItemAsync({key}, item) - entering...");
        ArgumentException.ThrowIfNullOrEmpty(key.ProjectId);
        ArgumentException.ThrowIfNullOrEmpty(key.ItemId);
        var sw = Stopwatch.StartNew();

        try
        {
            var request = await GetFlurlRequestAsync(cancellationToken, "projects", key.ProjectId, "workitems", key.ItemId).ConfigureAwait(false);
            var response = await _callLimiter.ExecuteAsync(() => request.AllowAnyHttpStatus().PatchJsonAsync(item)).ConfigureAwait(false);
            if (!response.ResponseMessage.IsSuccessStatusCode)
            {
                var error = await response.ResponseMessage.Content.ReadAsStringAsync();
                _logger.Error($"PostWorkItemAsync({key}) - Error updating workitem : {error}");
                return OperationResult.Error($"Error patching workitem '{key}': {error}", response.StatusCode, nameof(PatchWorkItemAsync));
            }

            return OperationResult.Success(nameof(PatchWorkItemAsync));
        }
        catch (Exception e) when (e is not OperationCanceledException)
        {
            _logger.Error(e, $"PatchWorkItemAsync({key}, item) - error.");
            return OperationResult.Error(e, nameof(PatchWorkItemAsync));
        }
        finally
        {
            _logger.Info($"PatchWorkItemAsync({key}, item) - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }

    /// <summary>
    /// Patches every entry of the container that belongs to projectId, in pages, and returns those
    /// work items freshly loaded from the server.
    /// </summary>
    public async Task<OperationResultList<WorkItem>> PatchWorkItemsAsync(string projectId, ItemPatchContainer items, ConnectorProgressScope updateScope, CancellationToken cancellationToken = default)
    {
        _logger.Info($"PatchWorkItemAsync({projectId}, {items?.Count}) - entering...");
        ArgumentException.ThrowIfNullOrEmpty(projectId, nameof(projectId));

        // An empty container returns an empty success before any timing or request.
        if (items.Count == 0)
        {
            return OperationResultList<WorkItem>.EmtpySuccess(nameof(PatchWorkItemsAsync));
        }

        var sw = Stopwatch.StartNew();
        // Only the number of ids is used here. The pages below are index ranges into this id
        // sequence.
        var keys = items.GetIdsPerProject(projectId);

        try
        {
            if (keys.Length == 0)
            {
                return OperationResultList<WorkItem>.EmtpySuccess(nameof(PatchWorkItemsAsync));
            }

            var concurrentResultList = new ConcurrentDictionary<long, List<string>>();

            var parallelOptions = new ParallelOptions
            {
                MaxDegreeOfParallelism = _polarionCommonSettings.MaxConcurrentTasks,
                CancellationToken = cancellationToken
            };

            // Partitioner.Create(0, n, size) gives ranges [from, to) of at most PageSizeOnWriting
            // indices, each paired with an order key. For example, 250 ids with page size 100 give
            // ranges 0–100, 100–200 and 200–250. MaxConcurrentTasks limits how many pages are in
            // flight at once.
            await Parallel.ForEachAsync(Partitioner.Create(0, keys.Length, _polarionCommonSettings.PageSizeOnWriting).GetOrderableDynamicPartitions(),
                parallelOptions,
                async (partitionRange, ct) =>
                {
                    var pageIndex = partitionRange.Key;
                    var skip = partitionRange.Value.Item1;
                    // Item2 is exclusive, so take is the exact page length: 50 for the range
                    // 200–250.
                    var take = partitionRange.Value.Item2 - partitionRange.Value.Item1;

                    _logger.Info($"PatchWorkItemAsync({projectId}, {items?.Count}) - patch items - skip: {skip}, take: {take}");

                    // The ids and the request data are cut with the same skip and take, so the ids
                    // recorded for a page are the ones that page patched.
                    var pageIdsToUpdate = items.GetIdsPerProject(projectId, skip, take);
                    var patchDataPage = items.GetRequestData(projectId, skip, take);

                    var request = await GetFlurlRequestAsync(cancellationToken, "projects", projectId, "workitems").ConfigureAwait(false);
                    // One PATCH per page goes to the project's workitems collection.
                    var result = await _callLimiter.ExecuteAsync(() => request.PatchJsonAsync(patchDataPage, cancellationToken: cancellationToken), cancellationToken).ConfigureAwait(false);

                    if (!result.ResponseMessage.IsSuccessStatusCode)
                    {
                        var error = await result.ResponseMessage.Content.ReadAsStringAsync(cancellationToken);
                        _logger.Error($"PatchWorkItemsAsync() - Error updating workitems: {error}");
                        // Throwing stops Parallel.ForEachAsync from starting further pages and
                        // surfaces the exception from the await. It is caught below and returned
                        // as an Error result.
                        throw new ApiException(result.ResponseMessage.StatusCode, $"Error updating workitems: {error}");
                    }

                    // Each page's ids are stored under its page key once the PATCH has succeeded.
                    concurrentResultList.TryAdd(pageIndex, [..pageIdsToUpdate]);
                    // Progress advances by the number of ids in the page, and only after the page
                    // succeeds.
                    updateScope.IncreaseProgress(pageIdsToUpdate.Length);

                    return;
                });

            // Ids are concatenated in the dictionary's enumeration order, which is not guaranteed
            // to follow page order.
            var idsToLoad = concurrentResultList.Values.SelectMany(v => v).ToArray();
            // The patched items are reloaded, so the returned list reflects the server's state
            // after the patch.
            return await LoadWorkitemsByIdsAsync(projectId, idsToLoad, null, null, cancellationToken);
        }
        catch (Exception e) when (e is not OperationCanceledException)
        {
            _logger.Error(e, $"PatchWorkItemAsync({projectId}, {items?.Count}) - error.");
            return OperationResultList<WorkItem>.Error(e, nameof(PatchWorkItemsAsync));
        }
        finally
        {
            _logger.Info($"PatchWorkItemAsync({projectId}, {items?.Count}) - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }
}
