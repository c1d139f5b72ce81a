/*
 * Reads work items and test steps from the Polarion REST API and copies test steps between work
 * items. Each public or private method builds a request with GetFlurlRequestAsync from a field
 * selector and URL path segments, adds query or revision parameters as needed, and passes it to
 * LoadWorkItemsPagedAsync, LoadListPagedAsync or LoadWorkItemAsync. Argument checks run before the
 * try block and throw. Inside the try, any failure other than cancellation is logged and returned
 * as an Error result, and cancellation still reaches the caller. LookupBranchRootPathAsync makes
 * one request per step along "branched_from" links, and DuplicateTestStepsAsync reads the steps
 * with GetTestStepsAsync before posting them through _callLimiter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using Flurl;
using Flurl.Http;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Common.RestApi.ApiCall;
using AlraNex.Connect.Polarion.Components.RestApi.Client;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using NLog;

namespace AlraNex.Connect.Polarion.Components.RestApi
{
    public partial class PolarionRestClient : Contract.IPolarionRestClient
    {
        /// <summary>
        /// Always requests every work item field under projects/{projectId}/workitems. A null or
        /// empty projectId or query throws ArgumentException from the checks below, which are
        /// outside the try, so those cases never become Error results.
        /// </summary>
        public async Task<OperationResultList<WorkItem>> GetWorkItemsByProjectAndQueryAsync(string projectId, string query, string revision = null, CancellationToken cancellationToken = default)
        {
            _logger.Info($"GetWorkItemsByQueryAsync({projectId}, '{query}', {revision}) - entering...");

            ArgumentException.ThrowIfNullOrEmpty(projectId);
            ArgumentException.ThrowIfNullOrEmpty(query);

            // The stopwatch starts only after validation, and the finally block that logs the exit
            // covers only the try. A call rejected by the checks therefore logs the entry line but
            // no exit line.
            var sw = System.Diagnostics.Stopwatch.StartNew();

            try
            {
                var flurlRequest = await GetFlurlRequestAsync(cancellationToken, RestFieldSelector.FIELDS_WORKITEM_ALL, "projects", projectId, "workitems").ConfigureAwait(false);
                flurlRequest = flurlRequest.SetQueryParam("query", query);
                // A null or empty revision adds no revision parameter at all, rather than an empty
                // one.
                if (!string.IsNullOrEmpty(revision))
                {
                    flurlRequest = flurlRequest.SetQueryParam("revision", revision);
                }

                return await LoadWorkItemsPagedAsync(flurlRequest, null, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception ex) when (ex is not OperationCanceledException)
            {
                // Reached for every exception except OperationCanceledException, which the when
                // filter lets propagate unchanged. The exception is logged and wrapped in an Error
                // result named after this method.
                _logger.Error(ex, $"GetWorkItemsByQueryAsync({projectId}, '{query}', {revision}) - error.");
                return OperationResultList<WorkItem>.Error(ex, nameof(GetWorkItemsByProjectAndQueryAsync));
            }
            finally
            {
                _logger.Info($"GetWorkItemsByQueryAsync({projectId}, '{query}', {revision}) - exit ({sw.Elapsed.TotalSeconds:0.0} s)");
            }
        }

        /// <summary>
        /// Differs from GetWorkItemsByProjectAndQueryAsync in two ways: the caller chooses the
        /// field selectors, and projectId may be empty. Only the query is validated.
        /// </summary>
        private async Task<OperationResultList<WorkItem>> GetWorkItemsByQueryAsync(string projectId, string query, string[] fieldSelectors, string revision = null, CancellationToken cancellationToken = default)
        {
            _logger.Info($"GetWorkItemsByQueryAsync({projectId}, '{query}', {revision}) - entering...");

            ArgumentException.ThrowIfNullOrEmpty(query);

            var sw = System.Diagnostics.Stopwatch.StartNew();
            try
            {
                IFlurlRequest flurlRequest;
                // An empty or null projectId selects the all/workitems path instead of one
                // project. For example, null gives all/workitems and "P1" gives
                // projects/P1/workitems.
                if (string.IsNullOrEmpty(projectId))
                {
                    flurlRequest = await GetFlurlRequestAsync(cancellationToken, fieldSelectors, "all", "workitems").ConfigureAwait(false);
                }
                else
                {
                    flurlRequest = await GetFlurlRequestAsync(cancellationToken, fieldSelectors, "projects", projectId, "workitems").ConfigureAwait(false);
                }

                flurlRequest = flurlRequest.SetQueryParam("query", query);
                if (!string.IsNullOrEmpty(revision))
                {
                    flurlRequest = flurlRequest.SetQueryParam("revision", revision);
                }

                return await LoadWorkItemsPagedAsync(flurlRequest, null, cancellationToken).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                // Rethrowing with a bare throw keeps the original stack trace. The effect matches
                // the when filter used by the other methods: cancellation is never turned into an
                // Error result.
                throw;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"GetWorkItemsByQueryAsync({projectId}, '{query}', {revision}) - error.");
                return OperationResultList<WorkItem>.Error(ex, nameof(GetWorkItemsByQueryAsync));
            }
            finally
            {
                _logger.Info($"GetWorkItemsByQueryAsync({projectId}, '{query}', {revision}) - exit ({sw.Elapsed.TotalSeconds:0.0} s)");
            }
        }

        /// <summary>
        /// Resolves a list of work item ids in one paged request by OR-joining them into a single
        /// query. Each mapping is built from the raw JSON of a returned item.
        /// </summary>
        private async Task<OperationResultList<WorkItemGuidMapping>> GetWorkItemGuidMappingAsync(string projectId, IReadOnlyCollection<string> idList, string revision = null, CancellationToken cancellationToken = default)
        {
            _logger.Info($"GetWorkItemGuidMappingAsync({projectId}, idList) - entering...");

            ArgumentException.ThrowIfNullOrEmpty(projectId, nameof(projectId));
            ArgumentNullException.ThrowIfNull(idList, nameof(idList));

            var sw = System.Diagnostics.Stopwatch.StartNew();
            try
            {
                StringBuilder query = new();
                query.Append("(");
                foreach (var id in idList)
                {
                    // After the opening parenthesis the builder length is 1, so the first id gets
                    // no separator. For example, ids ["A", "B"] give "(id:A OR id:B)", and an
                    // empty list gives "()". Each id is inserted exactly as given.
                    if (query.Length > 1)
                    {
                        query.Append(" OR ");
                    }

                    query.AppendFormat("id:{0}", id);
                }

                query.Append(")");

                var flurlRequest = await GetFlurlRequestAsync(cancellationToken, RestFieldSelector.FIELDS_WORKITEM_EAGUID_MYUML, "projects", projectId, "workitems").ConfigureAwait(false);
                flurlRequest = flurlRequest.SetQueryParam("query", query);
                if (!string.IsNullOrEmpty(revision))
                {
                    flurlRequest = flurlRequest.SetQueryParam("revision", revision);
                }

                List<WorkItemGuidMapping> result = new();
                // Pages are read as untyped JsonObject items rather than WorkItem, so that
                // WorkItemGuidMapping can read the JSON directly.
                OperationResultList<JsonObject> jsonObjectListResult = await LoadListPagedAsync<JsonObject>(flurlRequest, cancellationToken).ConfigureAwait(false);
                // Only the Error state stops the method here. Any other state goes on to read
                // Items and returns Success.
                if (jsonObjectListResult.State == OperationResultState.Error)
                {
                    return OperationResultList<WorkItemGuidMapping>.Error(jsonObjectListResult, nameof(GetWorkItemGuidMappingAsync));
                }

                foreach (var jsonObject in jsonObjectListResult.Items)
                {
                    result.Add(new WorkItemGuidMapping(jsonObject));
                }

                return OperationResultList<WorkItemGuidMapping>.Success(result, nameof(GetWorkItemGuidMappingAsync));
            }
            catch (Exception ex) when (ex is not OperationCanceledException)
            {
                _logger.Error(ex, $"GetWorkItemGuidMappingAsync({projectId}, idList) - error.");
                return OperationResultList<WorkItemGuidMapping>.Error(ex, nameof(GetWorkItemGuidMappingAsync));
            }
            finally
            {
                _logger.Info($"GetWorkItemGuidMappingAsync({projectId}, idList) - exit ({sw.Elapsed.TotalSeconds:0.0} s)");
            }
        }

        /// <summary>
        /// Builds the KeyWorkItem from the two strings and uses the same path as
        /// GetWorkItemByKeyAsync. The caller must supply both parts, and an empty value throws
        /// before the request.
        /// </summary>
        public async Task<OperationResultItem<WorkItem>> GetWorkItemByIdAsync(string projectId, string workitemId, string revision = null, CancellationToken cancellationToken = default)
        {
            _logger.Info($"GetWorkItemByIdAsync({projectId}, {workitemId}) - entering...");

            ArgumentException.ThrowIfNullOrEmpty(projectId);
            ArgumentException.ThrowIfNullOrEmpty(workitemId);

            var sw = System.Diagnostics.Stopwatch.StartNew();

            try
            {
                var flurlRequest = await GetFlurlRequestAsync(cancellationToken, RestFieldSelector.FIELDS_WORKITEM_ALL, "projects", projectId, "workitems", workitemId).ConfigureAwait(false);
                if (!string.IsNullOrEmpty(revision))
                {
                    flurlRequest = flurlRequest.SetQueryParam("revision", revision);
                }

                return await LoadWorkItemAsync(flurlRequest, new KeyWorkItem(projectId, workitemId), cancellationToken).ConfigureAwait(false);
            }
            catch (Exception ex) when (ex is not OperationCanceledException)
            {
                _logger.Error(ex, $"GetWorkItemByIdAsync({projectId}, {workitemId}) - error.");
                return OperationResultItem<WorkItem>.Error(ex, nameof(GetWorkItemByIdAsync));
            }
            finally
            {
                _logger.Info($"GetWorkItemByIdAsync({projectId}, {workitemId}) - exit ({sw.Elapsed.TotalSeconds:0.0} s)");
            }
        }

        /// <summary>
        /// Follows "branched_from" links from the given work item, one request per step, and
        /// collects the key of each item it reaches. The starting item itself is never added to the
        /// list.
        /// </summary>
        public async Task<OperationResultList<ItemKey>> LookupBranchRootPathAsync(string projectId, string workitemId, CancellationToken cancellationToken = default)
        {
            _logger.Info($"LookupBranchRootPathAsync({projectId}, {workitemId}) - entering...");

            ArgumentException.ThrowIfNullOrEmpty(projectId);
            ArgumentException.ThrowIfNullOrEmpty(workitemId);

            var sw = System.Diagnostics.Stopwatch.StartNew();

            try
            {
                // workitemId is reassigned on every step, so the original id is kept for the log
                // messages.
                string orginalWorkitemId = workitemId;
                List<ItemKey> pathToRoot = new();
                OperationResultItem<WorkItem> itemResult = null;
                bool bLoop = true;
                do
                {
                    // Each step requests only the linked work item fields, since the loop reads
                    // nothing else from the item.
                    var flurlRequest = await GetFlurlRequestAsync(cancellationToken, RestFieldSelector.FIELDS_LINKED_WORKITEMS, "projects", projectId, "workitems", workitemId).ConfigureAwait(false);
                    itemResult = await LoadWorkItemAsync(flurlRequest, new KeyWorkItem(projectId, workitemId), cancellationToken).ConfigureAwait(false);
                    if (!itemResult.IsSuccess)
                    {
                        // A missing item ends the walk as a success with the keys collected so
                        // far. For example, if the first link points to an item that does not
                        // exist, the result holds that one link target. Any other failure returns
                        // an Error result and discards the collected keys.
                        if (itemResult.State == OperationResultState.NotFound)
                        {
                            _logger.Info($"LookupBranchRootPathAsync({projectId}, {orginalWorkitemId}) - Cannot find workitem with id '{workitemId}', stop loading of previous versions");
                            return OperationResultList<ItemKey>.Success(pathToRoot, nameof(LookupBranchRootPathAsync));
                        }

                        _logger.Error($"LookupBranchRootPathAsync({projectId}, {orginalWorkitemId}) - Error looking up branch root item of id '{workitemId}': {itemResult.ErrorMessage})");
                        return OperationResultList<ItemKey>.Error(itemResult, nameof(LookupBranchRootPathAsync));
                    }

                    // Only the first link with role "branched_from" is followed, and any further
                    // ones are ignored.
                    var linkedWorkItem = itemResult.Item.Relationships.LinkedWorkItems.Data.FirstOrDefault(l => l.Link.Role == "branched_from");
                    bLoop = linkedWorkItem != null;
                    if (bLoop)
                    {
                        // The next step loads the link target's item id under the same projectId.
                        // The stored key is the target converted with its string cast.
                        workitemId = linkedWorkItem.Link.Target.ItemId;
                        pathToRoot.Add(new ItemKey() { Key = (string)linkedWorkItem.Link.Target, Type = PolarionTypes.Workitems });
                    }
                    else
                    {
                        // The item with no "branched_from" link ends the loop and is recorded as
                        // "project/id", for example "P1/WI-7".
                        pathToRoot.Add(new ItemKey() { Key = projectId + "/" + workitemId, Type = PolarionTypes.Workitems });
                    }
                } while (bLoop);

                return OperationResultList<ItemKey>.Success(pathToRoot, nameof(LookupBranchRootPathAsync));
            }
            catch (Exception ex) when (ex is not OperationCanceledException)
            {
                _logger.Error(ex, $"LookupBranchRootPathAsync({projectId}, {workitemId}) - error.");
                return OperationResultList<ItemKey>.Error(ex, nameof(LookupBranchRootPathAsync));
            }
            finally
            {
                _logger.Info($"LookupBranchRootPathAsync({projectId}, {workitemId}) - exit ({sw.Elapsed.TotalSeconds:0.0} s)");
            }
        }

        /// <summary>
        /// A null key throws. A key with an empty project or item part returns an Error result
        /// without a status code and sends no request.
        /// </summary>
        public async Task<OperationResultList<TestStep>> GetTestStepsAsync(KeyWorkItem workitemKey, string revision = null, CancellationToken cancellationToken = default)
        {
            _logger.Info($"GetTestStepsAsync({workitemKey}, {revision}) - entering...");

            ArgumentNullException.ThrowIfNull(workitemKey);

            var sw = System.Diagnostics.Stopwatch.StartNew();

            try
            {
                if (string.IsNullOrEmpty(workitemKey.ProjectId))
                {
                    return OperationResultList<TestStep>.Error($"Can´t extract project from key: {workitemKey}", null, nameof(GetTestStepsAsync));
                }

                if (string.IsNullOrEmpty(workitemKey.ItemId))
                {
                    return OperationResultList<TestStep>.Error($"Can´t extract workitem from key: {workitemKey}", null, nameof(GetTestStepsAsync));
                }

                var flurlRequest = await GetFlurlRequestAsync(cancellationToken, RestFieldSelector.FIELDS_TESTSTEPS, "projects", workitemKey.ProjectId, "workitems", workitemKey.ItemId, "teststeps").ConfigureAwait(false);
                if (!string.IsNullOrEmpty(revision))
                {
                    flurlRequest = flurlRequest.SetQueryParam("revision", revision);
                }

                // Test steps come back as a paged list under
                // projects/{project}/workitems/{item}/teststeps, read at the given revision when
                // one is set.
                return await LoadListPagedAsync<TestStep>(flurlRequest, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception ex) when (ex is not OperationCanceledException)
            {
                _logger.Error(ex, $"GetTestStepsAsync({workitemKey}, {revision}) - error.");
                return OperationResultList<TestStep>.Error(ex, nameof(GetTestStepsAsync));
            }
            finally
            {
                _logger.Info($"GetTestStepsAsync({workitemKey}, {revision}) - exit ({sw.Elapsed.TotalSeconds:0.0} s)");
            }
        }

        /// <summary>
        /// Copies the test steps of the source work item, read at sourceRevision when one is given,
        /// onto the target work item in one POST. Empty key parts are logged and returned as Error
        /// results before any request is made.
        /// </summary>
        public async Task<OperationResult> DuplicateTestStepsAsync(KeyWorkItem sourceKey, KeyWorkItem targetKey, string sourceRevision = null, CancellationToken cancellationToken = default)
        {
            _logger.Info($"DuplicateTestStepsAsync({sourceKey}, {targetKey}, {sourceRevision}) - entering...");

            ArgumentNullException.ThrowIfNull(sourceKey);
            ArgumentNullException.ThrowIfNull(targetKey);

            var sw = System.Diagnostics.Stopwatch.StartNew();

            try
            {
                if (string.IsNullOrEmpty(sourceKey.ProjectId))
                {
                    _logger.Error($"DuplicateTestStepsAsync({sourceKey}, {targetKey}, {sourceRevision}) - Can´t extract project from key: {sourceKey}");
                    return OperationResult.Error($"Can´t extract project from key: {sourceKey}", null, nameof(DuplicateTestStepsAsync));
                }

                if (string.IsNullOrEmpty(sourceKey.ItemId))
                {
                    _logger.Error($"DuplicateTestStepsAsync({sourceKey}, {targetKey}, {sourceRevision}) - Can´t extract workitem from key: {sourceKey}");
                    return OperationResult.Error($"Can´t extract workitem from key: {sourceKey}", null, nameof(DuplicateTestStepsAsync));
                }

                if (string.IsNullOrEmpty(targetKey.ProjectId))
                {
                    _logger.Error($"DuplicateTestStepsAsync({sourceKey}, {targetKey}, {sourceRevision}) - Can´t extract project id from key: {targetKey}");
                    return OperationResult.Error($"Can´t extract project from key: {targetKey}", null, nameof(DuplicateTestStepsAsync));
                }


                if (string.IsNullOrEmpty(targetKey.ItemId))
                {
                    _logger.Error($"DuplicateTestStepsAsync({sourceKey}, {targetKey}, {sourceRevision}) - Can´t extract workitem id from key: {targetKey}");
                    return OperationResult.Error($"Can´t extract workitem from key: {targetKey}", null, nameof(DuplicateTestStepsAsync));
                }

                // A failed read of the source steps ends the method with an Error result built
                // from that result, and nothing is posted.
                OperationResultList<TestStep> result = await GetTestStepsAsync(sourceKey, sourceRevision, cancellationToken).ConfigureAwait(false);
                if (!result.IsSuccess)
                {
                    _logger.Error($"DuplicateTestStepsAsync({sourceKey}, {targetKey}, {sourceRevision}) - Can´t load test steps for workitem: {sourceKey}");
                    return OperationResult.Error(result, nameof(DuplicateTestStepsAsync));
                }

                // With zero source steps no POST is sent, and the method still returns Success.
                if (result.Items.Length > 0)
                {
                    Dictionary<string, object> postData = new();
                    List<PostDataItem> dataItems = new();
                    foreach (var item in result.Items)
                    {
                        // Only the keys and values attributes of each step are copied. The body
                        // has the shape {"data": [ {attributes: {keys, values}}, ... ]}, with one
                        // entry per source step in the order they were read.
                        var postDataItem = new PostDataItem(PolarionTypes.Teststeps);
                        postDataItem.Attributes.Add("keys", item.Attributes.Keys);
                        postDataItem.Attributes.Add("values", item.Attributes.Values);
                        dataItems.Add(postDataItem);
                    }

                    postData.Add("data", dataItems);

                    // This overload call passes no field selector, and the POST carries no
                    // revision parameter.
                    var flurlRequest = await GetFlurlRequestAsync(cancellationToken, "projects", targetKey.ProjectId, "workitems", targetKey.ItemId, "teststeps").ConfigureAwait(false);
                    var flurlPostRequest = flurlRequest;
                    // AllowAnyHttpStatus makes non-success responses come back as a response
                    // instead of throwing. The check below then turns them into an Error result
                    // carrying the error details and the HTTP status code.
                    var response = await _callLimiter.ExecuteAsync(() => flurlPostRequest.AllowAnyHttpStatus().PostJsonAsync(postData), default).ConfigureAwait(false);
                    if (!response.ResponseMessage.IsSuccessStatusCode)
                    {
                        string error = await GetErrorDetailsAsync(response);
                        _logger.Error($"DuplicateTestStepsAsync({sourceKey}, {targetKey}, {sourceRevision}) - Error adding workitem teststeps: {error}");
                        return OperationResult.Error(error, response.StatusCode, nameof(DuplicateTestStepsAsync));
                    }
                }
                
                return OperationResult.Success(nameof(DuplicateTestStepsAsync));
            }
            catch (Exception ex) when (ex is not OperationCanceledException)
            {
                _logger.Error(ex, $"DuplicateTestStepsAsync({sourceKey}, {targetKey}, {sourceRevision}) - error.");
                return OperationResult.Error(ex, nameof(DuplicateTestStepsAsync));
            }
            finally
            {
                _logger.Info($"DuplicateTestStepsAsync({sourceKey}, {targetKey}, {sourceRevision}) - exit ({sw.Elapsed.TotalSeconds:0.0} s)");
            }
        }

        /// <summary>
        /// Same request as GetWorkItemByIdAsync, but the caller's KeyWorkItem is passed on to
        /// LoadWorkItemAsync unchanged.
        /// </summary>
        public async Task<OperationResultItem<WorkItem>> GetWorkItemByKeyAsync(KeyWorkItem key, string revision = null, CancellationToken cancellationToken = default)
        {
            _logger.Info($"GetWorkItemByKeyAsync({key}) - entering...");

            ArgumentNullException.ThrowIfNull(key);

            var sw = System.Diagnostics.Stopwatch.StartNew();

            try
            {
                // Key parts are checked inside the try. An empty project or item id returns an
                // Error result with no status code instead of throwing, while a null key throws.
                if (string.IsNullOrEmpty(key.ProjectId))
                {
                    return OperationResultItem<WorkItem>.Error($"Can´t extract project id from key: {key}", null, nameof(GetWorkItemByKeyAsync));
                }

                if (string.IsNullOrEmpty(key.ItemId))
                {
                    return OperationResultItem<WorkItem>.Error($"Can´t extract workitem id from key: {key}", null, nameof(GetWorkItemByKeyAsync));
                }

                var flurlRequest = await GetFlurlRequestAsync(cancellationToken, RestFieldSelector.FIELDS_WORKITEM_ALL, "projects", key.ProjectId, "workitems", key.ItemId).ConfigureAwait(false);
                if (!string.IsNullOrEmpty(revision))
                {
                    flurlRequest = flurlRequest.SetQueryParam("revision", revision);
                }

                return await LoadWorkItemAsync(flurlRequest, key, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception ex) when (ex is not OperationCanceledException)
            {
                _logger.Error(ex, $"GetWorkItemByKeyAsync({key}) - error.");
                return OperationResultItem<WorkItem>.Error(ex, nameof(GetWorkItemByKeyAsync));
            }
            finally
            {
                _logger.Info($"GetWorkItemByKeyAsync({key}) - exit ({sw.Elapsed.TotalSeconds:0.0} s)");
            }
        }
    }
}
