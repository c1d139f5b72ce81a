/*
 * Looks up Polarion work items by EA GUID, splits a set of items by whether their EA GUID repeats,
 * lists projects, creates work items in bulk, and moves work items into and out of documents. The
 * bulk methods cut their input into ranges of PageSizeOnReading or PageSizeOnWriting, run up to
 * MaxConcurrentTasks ranges at once, and collect results in concurrent collections. Every HTTP
 * call goes through _callLimiter with AllowAnyHttpStatus, so the code checks status codes itself
 * instead of catching HTTP exceptions. Each async method logs entry and exit with the elapsed time
 * and turns exceptions into error results; all but GetWorkItemsByEAGuidAsync let cancellation
 * propagate.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Net;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using CommunityToolkit.HighPerformance;
using Flurl.Http;
using Flurl.Http.Content;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Common.RestApi.ApiCall;
using AlraNex.Connect.Polarion.Components.RestApi.Client;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using NLog;
using ProjectItem = AlraNex.Connect.Polarion.Components.RestApi.Model.ProjectItem;

namespace AlraNex.Connect.Polarion.Components.RestApi;

public partial class PolarionRestClient : IPolarionRestClient
{
    /// <summary>
    /// Builds one OR query per page of GUIDs and runs the pages in parallel through
    /// GetWorkItemsByProjectAndQueryAsync. Results are gathered in a ConcurrentBag, so their order
    /// does not follow the order of the input GUIDs. For example, 250 GUIDs with a page size of 100
    /// give three queries covering 100, 100 and 50 GUIDs.
    /// </summary>
    public async Task<OperationResultList<WorkItem>> GetWorkItemsByEAGuidListAsync(string projectId,
        IEnumerable<string> eaGuids, CancellationToken cancellationToken = default)
    {
        _logger.Info($"{nameof(GetWorkItemsByEAGuidListAsync)}({projectId}, eaGuids) - entering...");
        ArgumentException.ThrowIfNullOrEmpty(projectId);
        var sw = Stopwatch.StartNew();
        try
        {
            // An empty GUID sequence returns an empty success before any request is sent.
            if (!eaGuids.Any())
                return OperationResultList<WorkItem>.Success([], nameof(GetWorkItemsByEAGuidListAsync));
            var result = new ConcurrentBag<WorkItem>();
            var eaGuidList = eaGuids.ToList();
            // Shared by all parallel workers and written without synchronisation. When several
            // pages fail, the page written last is the one reported, and the other pages still run
            // to completion.
            OperationResultList<WorkItem> failedPage = null;

            // Partitioner.Create(from, to, rangeSize) yields half-open (start, end) tuples of at
            // most rangeSize indexes. The orderable partitions pair each tuple with a long index.
            // A non-positive page size makes Create throw, and the catch below turns that into an
            // error result.
            var partitioner = Partitioner
                .Create(0, eaGuidList.Count, _polarionCommonSettings.PageSizeOnReading)
                .GetOrderableDynamicPartitions();

            var parallelOptions = new ParallelOptions
            {
                MaxDegreeOfParallelism = _polarionCommonSettings.MaxConcurrentTasks,
                CancellationToken = cancellationToken
            };

            await Parallel.ForEachAsync(partitioner, parallelOptions, async (partitionRange, ct) =>
            {
                long pageIndex = partitionRange.Key;
                var start = partitionRange.Value.Item1;
                // Converts the half-open range into a count; for the tuple (200, 250) this gives
                // start 200 and count 50.
                var count = (partitionRange.Value.Item2 - partitionRange.Value.Item1);

                // For GUIDs a and b this builds ea_guid:"a" OR ea_guid:"b". The GUIDs are inserted
                // as they are, without escaping.
                var concatenated = string.Join(" OR ",
                    eaGuidList.Skip(start).Take(count).Select(id => $"ea_guid:\"{id}\""));

                var resultPage = await GetWorkItemsByProjectAndQueryAsync(projectId, concatenated, null,
                        cancellationToken)
                    .ConfigureAwait(false);
                // A failed page contributes no items; returning here ends only this page's work,
                // not the whole loop.
                if (resultPage.State == OperationResultState.Error)
                {
                    failedPage = resultPage;
                    return;
                }

                foreach (var item in resultPage.Items)
                {
                    // The first item with an empty project or item id stops the scan of this page.
                    // Items read before it are kept, items after it are dropped, and the method
                    // still reports success.
                    if (string.IsNullOrEmpty(item.Key.ProjectId) || string.IsNullOrEmpty(item.Key.ItemId))
                    {
                        _logger.Error(
                            $"{nameof(GetWorkItemsByEAGuidListAsync)}() - cannot load workitems for project '{item.Key.ProjectId}' (returned id value is null or empty), please check permissions.");
                        break;
                    }

                    result.Add(item);
                }
            });

            // Checked only after Parallel.ForEachAsync has awaited every page. If any page failed,
            // the items collected from the successful pages are discarded.
            if (failedPage != null)
                return OperationResultList<WorkItem>.Error(failedPage, nameof(GetWorkItemsByEAGuidListAsync));
            return OperationResultList<WorkItem>.Success(result.ToList(),
                nameof(GetWorkItemsByEAGuidListAsync));
        }
        catch (Exception err) when (err is not OperationCanceledException)
        {
            // Exceptions thrown inside the parallel body, other than cancellation, arrive here
            // after the loop rethrows them.
            _logger.Error(err, $"{nameof(GetWorkItemsByEAGuidListAsync)}({projectId}, eaGuids) - error.");
            return OperationResultList<WorkItem>.Error(err, nameof(GetWorkItemsByEAGuidListAsync));
        }
        finally
        {
            _logger.Info(
                $"{nameof(GetWorkItemsByEAGuidListAsync)}({projectId}, eaGuids) - exit ({sw.Elapsed.TotalSeconds:0.0} s)");
        }
    }

    /// <summary>
    /// Checks the workitems for two or more items sharing the same EA GUID.
    /// Returns a list of items with unique EA GUIDs and a list of items with duplicate EA GUIDs.
    /// </summary>
    public (WorkItem[], WorkItem[]) CheckWorkItemsForSameEaGuids(WorkItem[] items)
    {
        if (!items.Any())
            return ([], []);

        // GroupBy accepts null keys, so two or more items without an EA GUID also count as
        // duplicates. For the GUIDs [A, B, A, C], the duplicate set is {A}: the result is [B, C]
        // and both A items, each array keeping input order.
        var grouped = items.GroupBy(x => x.EA_Guid);
        var duplicateGuids = grouped.Where(g => g.Count() > 1).Select(y => y.Key).ToHashSet();
        return (items.Where(i => !duplicateGuids.Contains(i.EA_Guid)).ToArray(),
            items.Where(i => duplicateGuids.Contains(i.EA_Guid)).ToArray());
    }

    /// <summary>
    /// Searches one project for an EA GUID and, when the document key is valid, restricts the
    /// search to a single document. The catch has no filter, so cancellation also comes back as an
    /// error result instead of an exception.
    /// </summary>
    public async Task<OperationResultList<WorkItem>> GetWorkItemsByEAGuidAsync(string projectId, string eaGuid,
        string documentLocation = "", CancellationToken cancellationToken = default)
    {
        _logger.Info($"GetWorkItemByEAGuidAsync({projectId}, {eaGuid}) - entering...");
        ArgumentException.ThrowIfNullOrEmpty(eaGuid);
        ArgumentException.ThrowIfNullOrEmpty(projectId);
        var sw = Stopwatch.StartNew();
        try
        {
            // Combines the project id and the document location into one key. With the default
            // empty location the text is "projectId/", and whether that counts as valid decides
            // the query form below.
            KeyDocument documentKey = KeyDocument.Create(projectId + "/" + documentLocation);
            string queryString;
            if (documentKey.IsValid)
            {
                // For the "_default" space, document.id holds only the document name. For any
                // other space it holds location/document, so location "Specs" and document "Reqs"
                // give document.id:"Specs/Reqs".
                if (documentKey.Location.Equals("_default"))
                    queryString = $"(project.id:\"{projectId}\" AND (ea_guid:\"{eaGuid}\") AND (document.id:\"{documentKey.Document}\"))";
                else
                    queryString = $"(project.id:\"{projectId}\" AND (ea_guid:\"{eaGuid}\") AND (document.id:\"{documentKey.Location}/{documentKey.Document}\"))";
            }
            else
            {
                queryString = $"(project.id:\"{projectId}\" AND (ea_guid:\"{eaGuid}\"))";
            }

            // Returns every match unchanged, so a GUID stored on several items yields several
            // items here.
            var searchResult = await GetWorkItemsByProjectAndQueryAsync(projectId, queryString, null,
                    cancellationToken)
                .ConfigureAwait(false);
            if (searchResult.State == OperationResultState.Error)
                return OperationResultList<WorkItem>.Error(searchResult, nameof(GetWorkItemsByEAGuidAsync));
            return OperationResultList<WorkItem>.Success(searchResult.Items, nameof(GetWorkItemsByEAGuidAsync));
        }
        catch (Exception err)
        {
            _logger.Error(err, $"GetWorkItemByEAGuidAsync({projectId}, {eaGuid}) - error.");
            return OperationResultList<WorkItem>.Error(err, nameof(GetWorkItemsByEAGuidAsync));
        }
        finally
        {
            _logger.Info($"GetWorkItemByEAGuidAsync({projectId}, {eaGuid}) - exit ({sw.Elapsed.TotalSeconds:0.0} s)");
        }
    }

    public async Task<OperationResultList<ProjectItem>> GetProjectsAsync(
        CancellationToken cancellationToken = default)
    {
        _logger.Info($"{nameof(GetProjectsAsync)}() - entering...");
        var sw = Stopwatch.StartNew();
        try
        {
            // Requests the projects collection with the field selector for all project fields.
            // LoadListPagedAsync then reads every page into one result list.
            var request = await GetFlurlRequestAsync(cancellationToken,
                    RestFieldSelector.FIELDS_PROJECT_ALL,
                    "projects")
                .ConfigureAwait(false);
            return await LoadListPagedAsync<ProjectItem>(request, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception err) when (err is not OperationCanceledException)
        {
            _logger.Error(err, $"{nameof(GetProjectsAsync)}() - error.");
            return OperationResultList<ProjectItem>.Error(err, nameof(GetProjectsAsync));
        }
        finally
        {
            _logger.Info($"{nameof(GetProjectsAsync)}() - exit ({sw.Elapsed.TotalSeconds:0.0} s)");
        }
    }

    /// <summary>
    /// Posts each page of container's request data as its own request, records the ids the server
    /// returns, and then reloads all created items by id. The caller therefore gets the items as
    /// the server stores them, not the posted data.
    /// </summary>
    public async Task<OperationResultList<WorkItem>> PostWorkItemsAsync(string projectId, ItemPostContainer container,
        ConnectorProgressScope createScope, CancellationToken cancellationToken = default)
    {
        _logger.Info($"{nameof(PostWorkItemsAsync)}({projectId}) - entering post {container?.Count} workitems...");
        ArgumentException.ThrowIfNullOrEmpty(projectId);
        var sw = Stopwatch.StartNew();
        try
        {
            // An empty container returns success without sending any request.
            if (container.Count == 0)
                return OperationResultList<WorkItem>.EmtpySuccess(nameof(PostWorkItemsAsync));

            var result = new ConcurrentBag<WorkItem>();

            var partitioner = Partitioner
                .Create(0, container.Count, _polarionCommonSettings.PageSizeOnWriting)
                .GetOrderableDynamicPartitions();

            var parallelOptions = new ParallelOptions
            {
                MaxDegreeOfParallelism = _polarionCommonSettings.MaxConcurrentTasks,
                CancellationToken = cancellationToken
            };
            // Keyed by page index so each worker stores its own id list. ConcurrentDictionary does
            // not guarantee that Values follows key order, so the reloaded items may not match the
            // posted order.
            var concurrentIdList = new ConcurrentDictionary<long, List<string>>();

            await Parallel.ForEachAsync(partitioner, parallelOptions, async (partitionRange, ct) =>
            {
                long pageIndex = partitionRange.Key;
                var start = partitionRange.Value.Item1;
                var count = (partitionRange.Value.Item2 - partitionRange.Value.Item1);

                _logger.Info($"{nameof(PatchWorkItemAsync)}({projectId}) - post items - skip: {start}, take: {count}");
                var request = await GetFlurlRequestAsync(cancellationToken, "projects", projectId, "workitems")
                    .ConfigureAwait(false);
                // AllowAnyHttpStatus turns HTTP error codes into a normal response, so the status
                // check below is what detects a failed page.
                var response = await _callLimiter.ExecuteAsync(() => request.AllowAnyHttpStatus()
                    .PostJsonAsync(container.GetRequestData(start, count)), cancellationToken).ConfigureAwait(false);
                if (!response.ResponseMessage.IsSuccessStatusCode)
                {
                    var details = await GetErrorDetailsAsync(response);
                    _logger.Error(
                        $"{nameof(PostWorkItemsAsync)}({projectId}) - Error posting workitems: {details}");
                    // Throwing inside the body makes Parallel.ForEachAsync stop starting new pages
                    // and rethrow to the outer catch. Items created by pages that already
                    // succeeded are neither reloaded nor returned.
                    throw new ApiException(response.ResponseMessage.StatusCode,
                        $"Error creating workitem: {details}");
                }

                var createdIdList = new List<string>();

                var json = await response.GetJsonAsync<JsonObject>();
                // Expects a JSON body whose "data" array holds one object per created item, each
                // with a string "id".
                foreach (JsonNode item in json?["data"]?.AsArray())
                {
                    var createdId = item["id"].GetValue<string>();
                    createdIdList.Add(createdId);
                }

                concurrentIdList.TryAdd(pageIndex, createdIdList);
                // Advances the shared progress scope as each page finishes, by the number of ids
                // that page returned.
                createScope.IncreaseProgress(createdIdList.Count);
            });

            var finalIdList = concurrentIdList.Values
                .SelectMany(v => v)
                .ToArray();
            // Loads the created items by the collected ids, passing null for both optional
            // arguments.
            return await LoadWorkitemsByIdsAsync(projectId, finalIdList, null, null, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception err) when (err is not OperationCanceledException)
        {
            _logger.Error(err, $"{nameof(PostWorkItemsAsync)}({projectId}) - error.");
            return OperationResultList<WorkItem>.Error(err, nameof(PostWorkItemsAsync));
        }
        finally
        {
            _logger.Info($"{nameof(PostWorkItemsAsync)}({container?.Count}) - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }

    /// <summary>
    /// Remove workitem from document.
    /// Result is considered successful if and only if the workitem is not longer part of the document.
    /// If you attempt to remove a workitem from a document that is not stored in that document, the result is also considered success.
    /// </summary>
    public async Task<OperationResult> RemoveWorkItemFromDocumentAsync(
        KeyWorkItem workitemKey,
        KeyDocument documentKey,
        CancellationToken cancellationToken = default)
    {
        _logger.Info($"{nameof(RemoveWorkItemFromDocumentAsync)}({workitemKey}, {documentKey}) - entering...");
        ArgumentException.ThrowIfNullOrEmpty(workitemKey.ProjectId);
        ArgumentException.ThrowIfNullOrEmpty(workitemKey.ItemId);
        ArgumentException.ThrowIfNullOrEmpty(documentKey.ProjectId);
        ArgumentException.ThrowIfNullOrEmpty(documentKey.Location);
        ArgumentException.ThrowIfNullOrEmpty(documentKey.Document);
        var sw = Stopwatch.StartNew();
        try
        {
            // removing a workitem is performed in two steps: 
            // 1) check if the workitem is stored in the document, if not continue
            // 2) remove the workitem from the document by moving it to the project

            var request = await GetFlurlRequestAsync(cancellationToken, "projects",
                    workitemKey.ProjectId,
                    "spaces", documentKey.Location,
                    "documents", documentKey.Document, "parts", $"workitem_{workitemKey.ItemId}")
                .ConfigureAwait(false);
            // Asks for the document part named workitem_<id> and reads only the headers, since
            // only the status code is used. The path uses the work item's project id;
            // documentKey.ProjectId is validated but not used in any request.
            var response = await _callLimiter
                .ExecuteAsync(() => request.AllowAnyHttpStatus().GetAsync(HttpCompletionOption.ResponseHeadersRead, cancellationToken),
                    cancellationToken)
                .ConfigureAwait(false);
            // Only 200 leads to the move. Any other status, error codes included, is taken to mean
            // the item is not in the document, and the method reports success.
            if (response.ResponseMessage.StatusCode == HttpStatusCode.OK)
            {
                var moveRequest = await GetFlurlRequestAsync(cancellationToken, "projects", workitemKey.ProjectId,
                        "workitems",
                        workitemKey.ItemId, "actions", "moveFromDocument")
                    .ConfigureAwait(false);
                // moveFromDocument is posted with no body; the work item id in the path is the
                // only input.
                var removeResponse = await _callLimiter.ExecuteAsync(() => moveRequest.AllowAnyHttpStatus()
                        .PostAsync(), cancellationToken)
                    .ConfigureAwait(false);
                if (!removeResponse.ResponseMessage.IsSuccessStatusCode)
                {
                    var details = await GetErrorDetailsAsync(removeResponse);
                    // The message must match exactly, ignoring case. A 400 response with any other
                    // text is still reported as an error.
                    if (removeResponse.ResponseMessage.StatusCode == HttpStatusCode.BadRequest &&
                        details.Equals("Work Item is not in Document.", StringComparison.OrdinalIgnoreCase))
                    {
                        // everything is fine, the workitem is already outside the document
                        return OperationResult.Success(nameof(RemoveWorkItemFromDocumentAsync));
                    }

                    _logger.Error(
                        $"{nameof(RemoveWorkItemFromDocumentAsync)}({workitemKey}, {documentKey}) - Error removing workitem '{workitemKey}' from document '{documentKey}': {details}");
                    return OperationResult.Error(
                        $"Error removing workitem '{workitemKey}' from document '{documentKey}': {details}",
                        removeResponse.StatusCode, nameof(RemoveWorkItemFromDocumentAsync));
                }
            }

            return OperationResult.Success(nameof(RemoveWorkItemFromDocumentAsync));
        }
        catch (Exception err) when (err is not OperationCanceledException)
        {
            _logger.Error(err, $"{nameof(RemoveWorkItemFromDocumentAsync)}({workitemKey}, {documentKey}) - error.");
            return OperationResult.Error(err, nameof(RemoveWorkItemFromDocumentAsync));
        }
        finally
        {
            _logger.Info(
                $"{nameof(RemoveWorkItemFromDocumentAsync)}({workitemKey}, {documentKey}) - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }

    public async Task<OperationResult> MoveWorkItemToDocumentAsync(
        KeyWorkItem workitemKey,
        KeyDocument documentKey,
        CancellationToken cancellationToken = default)
    {
        _logger.Info($"{nameof(MoveWorkItemToDocumentAsync)}({workitemKey}, {documentKey}) - entering...");
        ArgumentException.ThrowIfNullOrEmpty(workitemKey.ProjectId);
        ArgumentException.ThrowIfNullOrEmpty(workitemKey.ItemId);
        ArgumentException.ThrowIfNullOrEmpty(documentKey.ProjectId);
        ArgumentException.ThrowIfNullOrEmpty(documentKey.Location);
        ArgumentException.ThrowIfNullOrEmpty(documentKey.Document);
        var sw = Stopwatch.StartNew();
        try
        {
            // we need to lock the following calls, otherwise the Polarion database can get in an incosistent state
            using (await _moveWorkItemLock.LockAsync().ConfigureAwait(false))
            {
                // The request body is {"targetDocument": "<documentKey>"}, so the server receives
                // KeyDocument's string form.
                Dictionary<string, string> data = new() { { "targetDocument", $"{documentKey}" } };
                var jsonString = new CapturedJsonContent(JsonSerializer.Serialize(data));

                var moveRequest = await GetFlurlRequestAsync(cancellationToken, "projects", workitemKey.ProjectId,
                        "workitems",
                        workitemKey.ItemId, "actions", "moveToDocument")
                    .ConfigureAwait(false);
                // The request runs while _moveWorkItemLock is held, so only one move through this
                // client instance is in progress at any time.
                var moveResponse = await _callLimiter.ExecuteAsync(() => moveRequest.AllowAnyHttpStatus()
                        .PostAsync(jsonString), cancellationToken)
                    .ConfigureAwait(false);
                if (!moveResponse.ResponseMessage.IsSuccessStatusCode)
                {
                    // A 409 response is reported as success, in line with the comment below; other
                    // failure codes fall through to an error result.
                    if (moveResponse.ResponseMessage.StatusCode == System.Net.HttpStatusCode.Conflict)
                    {
                        // everything is fine, the workitem is already part of the document
                        return OperationResult.Success(nameof(MoveWorkItemToDocumentAsync));
                    }

                    // Unlike in the removal method, this error is returned without being logged
                    // here.
                    var details = await GetErrorDetailsAsync(moveResponse);
                    return OperationResult.Error(
                        $"Error moving workitem '{workitemKey}' to document '{documentKey}': {details}",
                        moveResponse.StatusCode, nameof(MoveWorkItemToDocumentAsync));
                }
            }


            // Reached after the using block has released the lock, whether the move succeeded or
            // was reported as a conflict.
            return OperationResult.Success(nameof(MoveWorkItemToDocumentAsync));
        }
        catch (Exception err) when (err is not OperationCanceledException)
        {
            _logger.Error(err, $"{nameof(MoveWorkItemToDocumentAsync)}({workitemKey}, {documentKey}) - error.");
            return OperationResult.Error(err, nameof(MoveWorkItemToDocumentAsync));
        }
        finally
        {
            _logger.Info(
                $"{nameof(MoveWorkItemToDocumentAsync)}({workitemKey}, {documentKey}) - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }
}
