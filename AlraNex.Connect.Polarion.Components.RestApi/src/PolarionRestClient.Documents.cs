/*
 * Wraps Polarion REST calls for documents, workflow actions, document work items and work item
 * attachments, and returns results as OperationResultItem or OperationResultList values. The
 * public methods log on entry and exit with elapsed time and validate arguments. Any other
 * exception except cancellation becomes an Error result, so callers check State or IsSuccess.
 * GetWorkItemsByDocumentAsync calls LoadDocumentHierarchyAsync first to build the document tree
 * and collect item keys, then loads the work items for those keys in batches.
 * GetWorkflowActionAsync filters the paged list from GetWorkflowActionsAsync.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Flurl.Http;
using NLog;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Polarion.Components.Documents;
using AlraNex.Connect.Polarion.Components.RestApi.Documents;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Model;

namespace AlraNex.Connect.Polarion.Components.RestApi;

public partial class PolarionRestClient
{
    /// <inheritdoc />
    public async Task<OperationResultItem<ExecuteWorkflowResult>> ExecuteDocumentWorkflowAsync(string projectId, IDocumentConfiguration documentConfiguration, string wfActionId, CancellationToken cancellationToken = default)
    {
        _logger.Info($"ExecuteDocumentWorkflowAsync({projectId}, {documentConfiguration}, {wfActionId}) - entering...");

        // These checks run before the try block, so a null argument throws to the caller instead
        // of becoming an Error result.
        ArgumentNullException.ThrowIfNull(projectId);
        ArgumentNullException.ThrowIfNull(documentConfiguration);
        ArgumentNullException.ThrowIfNull(wfActionId);

        var sw = Stopwatch.StartNew();

        try
        {
            // If the document is not configured, no request is sent and the method still reports
            // Executed as a success.
            if (documentConfiguration.IsConfigured)
            {
                // The URL path is built from segments: projects, the project id, spaces, the
                // location, documents, and the document name. The action id goes in the
                // workflowAction query parameter.
                var flurlRequest = await GetFlurlRequestAsync(cancellationToken, ["projects", projectId, "spaces", documentConfiguration.Location, "documents", documentConfiguration.Document]);
                flurlRequest = flurlRequest.SetQueryParam("workflowAction", wfActionId);

                var patch = new Model.PatchDocumentEmpty();
                // The body's key is the project id and LocationDocument joined by a slash. For
                // example, project P1 with LocationDocument X gives the key P1/X.
                patch.Data.Key = projectId + "/" + documentConfiguration.LocationDocument;

                // AllowAnyHttpStatus keeps Flurl from throwing on error statuses, so the status
                // code can be mapped to a result below. The call goes through _callLimiter.
                var response = await _callLimiter.ExecuteAsync(() => flurlRequest.AllowAnyHttpStatus().PatchJsonAsync(patch, cancellationToken: cancellationToken)).ConfigureAwait(false);

                if (!response.ResponseMessage.IsSuccessStatusCode)
                {
                    var failure = await GetErrorDetailsAsync(response);
                    _logger.Error($"ExecuteDocumentWorkflowAsync({projectId}, {documentConfiguration}, {wfActionId}) - Error executing wf action for document: {failure}");

                    var executeWorkflowResult = ExecuteWorkflowResult.Error;

                    // Only 400 and 403 map to a specific result. Every other failing status stays
                    // ExecuteWorkflowResult.Error.
                    switch (response.ResponseMessage.StatusCode)
                    {
                        case HttpStatusCode.BadRequest:

                            // A 400 response becomes ActionNotFound only if the error text ends
                            // with "was not found." (case is ignored). Any other 400 stays Error.
                            if (failure.EndsWith("was not found.", StringComparison.OrdinalIgnoreCase))
                            {
                                executeWorkflowResult = ExecuteWorkflowResult.ActionNotFound;
                            }

                            break;

                        // Permission denied: Authorization succeeded, but action denied by workflow guards or role requirement
                        case HttpStatusCode.Forbidden:

                            executeWorkflowResult = ExecuteWorkflowResult.Forbidden;
                            break;
                    }

                    // The error result carries the mapped enum value, the failure text and the
                    // HTTP status code, so callers can tell these cases apart.
                    return OperationResultItem<ExecuteWorkflowResult>.Error(executeWorkflowResult, failure, response.StatusCode, nameof(ExecuteDocumentWorkflowAsync));
                }
            }

            return OperationResultItem<ExecuteWorkflowResult>.Success(ExecuteWorkflowResult.Executed, nameof(ExecuteDocumentWorkflowAsync));
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error(ex, $"ExecuteDocumentWorkflowAsync({projectId}, {documentConfiguration}, {wfActionId}) - error.");
            return OperationResultItem<ExecuteWorkflowResult>.Error(ex, nameof(ExecuteDocumentWorkflowAsync));
        }
        finally
        {
            _logger.Info($"ExecuteDocumentWorkflowAsync({projectId}, {documentConfiguration}, {wfActionId}) - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }

    /// <inheritdoc />
    public async Task<OperationResultItem<WorkflowAction>> GetWorkflowActionAsync(string projectId, string workitemId, string wfActionId, string revision = "", CancellationToken cancellationToken = default)
    {
        _logger.Info($"GetWorkflowActionAsync({projectId}, {workitemId}, {wfActionId}, {revision}) - entering...");

        ArgumentNullException.ThrowIfNull(projectId);
        ArgumentNullException.ThrowIfNull(workitemId);
        ArgumentNullException.ThrowIfNull(wfActionId);

        var sw = Stopwatch.StartNew();

        try
        {
            // The allowed actions come from GetWorkflowActionsAsync. That method rejects empty ids
            // with ArgumentException, which the catch below turns into an Error result.
            var resultWfAllowedActions = await GetWorkflowActionsAsync(projectId, workitemId, revision, cancellationToken);
            if (resultWfAllowedActions.State == OperationResultState.Error)
            {
                return OperationResultItem<WorkflowAction>.Error(resultWfAllowedActions, nameof(GetWorkflowActionAsync));
            }

            // The id match uses string equality, which is case-sensitive. If no action matches,
            // the result is a success whose item is null, so callers must check for null as well
            // as State.
            return OperationResultItem<WorkflowAction>.Success(resultWfAllowedActions.Items.FirstOrDefault(a => a.Id == wfActionId), nameof(GetWorkflowActionAsync));
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error(ex, $"UpdateDocumentAsync({projectId}, {workitemId}, {wfActionId}, {revision}) - error.");
            return OperationResultItem<WorkflowAction>.Error(ex, nameof(GetWorkflowActionAsync));
        }
        finally
        {
            _logger.Info($"GetWorkflowActionAsync({projectId}, {workitemId}, {wfActionId}, {revision}) - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }

    /// <inheritdoc />
    public async Task<OperationResultList<WorkflowAction>> GetWorkflowActionsAsync(string projectId, string workitemId, string revision = "", CancellationToken cancellationToken = default)
    {
        _logger.Info($"GetWorkflowActionsAsync({projectId}, {workitemId}, {revision}) - entering...");

        // Unlike the null-only checks in the other workflow methods, an empty id is also rejected
        // here.
        ArgumentException.ThrowIfNullOrEmpty(projectId);
        ArgumentException.ThrowIfNullOrEmpty(workitemId);

        var sw = Stopwatch.StartNew();

        try
        {
            // This path calls the getWorkflowActions action on a single work item, with the
            // FIELDS_DOCUMENT_ALL field selection.
            var flurlRequest = await GetFlurlRequestAsync(cancellationToken, RestFieldSelector.FIELDS_DOCUMENT_ALL, ["projects", projectId, "workitems", workitemId, "actions", "getWorkflowActions"]);

            // A null or empty revision leaves out the revision parameter, so the current state is
            // read.
            if (!string.IsNullOrEmpty(revision))
            {
                flurlRequest = flurlRequest.SetQueryParam("revision", revision);
            }

            // LoadListPagedAsync gathers the pages into one list result.
            return await LoadListPagedAsync<WorkflowAction>(flurlRequest, cancellationToken);
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error(ex, $"GetWorkflowActionsAsync({projectId}, {workitemId}, {revision}) - error.");
            return OperationResultList<WorkflowAction>.Error(ex, nameof(GetWorkflowActionsAsync));
        }
        finally
        {
            _logger.Info($"GetWorkflowActionsAsync({projectId}, {workitemId}, {revision}) - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }

    /// <inheritdoc />
    public async Task<OperationResultItem<RestDocumentHierarchy>> GetWorkItemsByDocumentAsync(string projectId, DocumentConfiguration documentConfiguration, ConnectorProgressScope? progressScope = null, CancellationToken cancellationToken = default)
    {
        _logger.Info($"GetWorkItemsByDocumentAsync({projectId}, {documentConfiguration}) - entering...");

        ArgumentException.ThrowIfNullOrEmpty(projectId);
        ArgumentNullException.ThrowIfNull(documentConfiguration);

        var sw = Stopwatch.StartNew();

        try
        {
            RestDocumentHierarchy documentHierarchy;
            // The sub-step is sized at 4 because LoadDocumentHierarchyAsync calls IncreaseProgress
            // four times on success. The using block disposes the sub-step before the work item
            // loading starts.
            using (var loadProgress = progressScope?.CreateSubProgressStep("Read Document", 4))
            {
                var hierarchyResult = await LoadDocumentHierarchyAsync(projectId, documentConfiguration, loadProgress, cancellationToken);
                if (!hierarchyResult.IsSuccess)
                {
                    return OperationResultItem<RestDocumentHierarchy>.Error(hierarchyResult, nameof(GetWorkItemsByDocumentAsync));
                }

                // IsSuccess was checked just above, so Item is expected to be set, as the
                // null-forgiving operator assumes.
                documentHierarchy = hierarchyResult.Item!;
            }

            progressScope?.IncreaseProgress();

            // Keys are grouped by project and then by revision, and each group is one load call.
            // For example, P1/A and P1/B at revision "" and P2/C at revision 5 give two calls: P1
            // with ids {A, B}, and P2 with {C} at revision 5.
            foreach (var bykeyGroup in documentHierarchy.AllKeys.GroupBy(i => i.Key.ProjectId))
            {
                var projectIdKey = bykeyGroup.Key;
                foreach (var byrevGroup in bykeyGroup.GroupBy(i => i.Revision))
                {
                    var revision = byrevGroup.Key;
                    // ToHashSet removes duplicate ids within a group before the request.
                    var ids = byrevGroup.Select(i => i.Key.ItemId).ToHashSet();
                    // The progress title shows the revision only when one is set: "Workitems" for
                    // an empty revision, "Workitems - 5" for revision 5.
                    var workItemsTitle = string.IsNullOrEmpty(byrevGroup.Key) ? "Workitems" : "Workitems - " + byrevGroup.Key;

                    // This using declaration disposes the sub-step at the end of each inner loop
                    // pass, so every group gets its own progress step.
                    using var loadProgress = progressScope?.CreateSubProgressStep(workItemsTitle, ids.Count);
                    var workItemResult = await LoadWorkitemsByIdsAsync(projectIdKey, ids.ToArray(), revision, loadProgress, cancellationToken);
                    // The first failing group stops the whole method. Work items already attached
                    // from earlier groups are not returned.
                    if (workItemResult.State == OperationResultState.Error)
                    {
                        return OperationResultItem<RestDocumentHierarchy>.Error(workItemResult, nameof(GetWorkItemsByDocumentAsync));
                    }

                    foreach (var workItem in workItemResult.Items)
                    {
                        // Loaded items found in ItemsByKey are attached to their hierarchy node.
                        // Any other loaded item is recorded through AddDeletedItem.
                        if (documentHierarchy.ItemsByKey.TryGetValue(workItem.Key, out var item))
                        {
                            item.SetWorkItem(workItem);
                        }
                        else
                        {
                            documentHierarchy.AddDeletedItem(workItem);
                        }
                    }
                }
            }

            progressScope?.IncreaseProgress();

            return OperationResultItem<RestDocumentHierarchy>.Success(documentHierarchy, nameof(GetWorkItemsByDocumentAsync));
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error($"GetWorkItemsByDocumentAsync({projectId}, {documentConfiguration.LocationDocument}) - error.");
            return OperationResultItem<RestDocumentHierarchy>.Error(ex, nameof(GetWorkItemsByDocumentAsync));
        }
        finally
        {
            _logger.Info($"GetWorkItemsByDocumentAsync({projectId}, {documentConfiguration.LocationDocument}) -  exit ({sw.Elapsed.TotalSeconds:0.0} s)");
        }
    }

    /// <inheritdoc />
    public async Task<OperationResultItem<RestDocumentHierarchy>> LoadDocumentHierarchyAsync(string projectId, DocumentConfiguration documentConfiguration, ConnectorProgressScope? loadProgress = null, CancellationToken cancellationToken = default)
    {
        _logger.Info($"LoadDocumentHierarchyAsync({projectId}, {documentConfiguration}) - entering...");

        var sw = Stopwatch.StartNew();

        try
        {
            // This method does not validate its arguments. The four steps run in a fixed order:
            // document, parts, work item query, key calculation. Each success advances
            // loadProgress once, matching the 4 steps the caller allocates.
            var documentResult = await GetDocumentAsync(projectId, documentConfiguration, cancellationToken);
            if (!documentResult.IsSuccess)
            {
                return OperationResultItem<RestDocumentHierarchy>.Error(documentResult, nameof(LoadDocumentHierarchyAsync));
            }
            
            loadProgress?.IncreaseProgress();
            
            var documentPartsRes = await GetDocumentPartsAsync(projectId, documentConfiguration, cancellationToken);
            if (!documentPartsRes.IsSuccess)
            {
                return OperationResultItem<RestDocumentHierarchy>.Error(documentPartsRes, nameof(LoadDocumentHierarchyAsync));
            }
            
            loadProgress?.IncreaseProgress();

            var documentHierarchy = new RestDocumentHierarchy(projectId, documentConfiguration, documentResult.Item!);
            // Parse builds the tree from the document parts. AllItems, used below, depends on it.
            documentHierarchy.Parse(documentPartsRes.Items);

            // The query finds every work item whose document.id is LocationDocument, with revision
            // fields only, at the configured DocumentRevision.
            var documentWorkitemsRes = await GetWorkItemsByQueryAsync(projectId, $"(document.id:{documentConfiguration.LocationDocument})", RestFieldSelector.FIELDS_REVISIONS, documentConfiguration.DocumentRevision, cancellationToken);
            if (!documentWorkitemsRes.IsSuccess)
            {
                return OperationResultItem<RestDocumentHierarchy>.Error(documentWorkitemsRes, nameof(LoadDocumentHierarchyAsync));
            }

            loadProgress?.IncreaseProgress();

            var docItemKeys = documentHierarchy.AllItems.Select(i => i.KeyWithRevision).ToList();
            // Deleted keys are the query results, paired with their revisions, that do not appear
            // among the parsed items' keys. For example, if the query returns A@3 and B@4 and the
            // tree has A@3, then B@4 is deleted.
            var deletedKeys = documentWorkitemsRes.Items.Select(i => KeyRevision<KeyWorkItem>.CreateWithRevision(i.Key, i.Revision)).Except(docItemKeys).ToArray();
            // SetKeys receives both lists. The caller's grouping over AllKeys then drives which
            // work items are loaded.
            documentHierarchy.SetKeys(docItemKeys, deletedKeys);
            loadProgress?.IncreaseProgress();

            return OperationResultItem<RestDocumentHierarchy>.Success(documentHierarchy, nameof(LoadDocumentHierarchyAsync));
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error(ex, $"LoadDocumentHierarchyAsync({projectId}, {documentConfiguration}) - error.");
            return OperationResultItem<RestDocumentHierarchy>.Error(ex, nameof(LoadDocumentHierarchyAsync));
        }
        finally
        {
            _logger.Info($"LoadDocumentHierarchyAsync({projectId}, {documentConfiguration}) -  exit ({sw.Elapsed.TotalSeconds:0.0} s)");
        }
    }
    
    /// <inheritdoc />
    public async Task<OperationResultList<WorkItem>> GetWorkItemsByProjectAndLocationAsync(string projectId, DocumentConfiguration documentConfiguration, CancellationToken cancellationToken = default)
    {
        _logger.Info($"GetWorkItemsByProjectAndLocationAsync({projectId}, {documentConfiguration}) - entering...");

        var sw = Stopwatch.StartNew();

        try
        {
            // The checks sit inside the try block here, so bad arguments come back as an Error
            // result rather than an exception.
            ArgumentException.ThrowIfNullOrEmpty(projectId);
            ArgumentNullException.ThrowIfNull(documentConfiguration);

            // LoadReferencedItems chooses between the two query templates. The project, location
            // and document are inserted in that order as format arguments 0, 1 and 2, each escaped
            // first.
            var query = string.Format(documentConfiguration.LoadReferencedItems ? SQL_QUERY_REFERENCED_ITEMS : SQL_QUERY_BY_MODULE,
                                      EscapeSqlLiteral(projectId),
                                      EscapeSqlLiteral(documentConfiguration.Location),
                                      EscapeSqlLiteral(documentConfiguration.Document));

            // Passing null for the fields argument leaves the field selection to
            // GetWorkItemsByProjectAndQueryAsync.
            return await GetWorkItemsByProjectAndQueryAsync(projectId, query, null, cancellationToken);
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error(ex, $"GetWorkItemsByProjectAndLocationAsync({projectId}, {documentConfiguration}) - error.");
            return OperationResultList<WorkItem>.Error(ex, nameof(GetWorkItemsByProjectAndLocationAsync));
        }
        finally
        {
            _logger.Info($"GetWorkItemsByProjectAndLocationAsync({projectId}, {documentConfiguration}) -  exit ({sw.Elapsed.TotalSeconds:0.0} s)");
        }
    }

    /// <summary>
    /// Each single quote is doubled so a value cannot end the quoted literal early, and null
    /// becomes an empty string. For example, O'Neil becomes O''Neil.
    /// </summary>
    private static string EscapeSqlLiteral(string? value) => value?.Replace("'", "''") ?? string.Empty;
    
    /// <inheritdoc />
    public async Task<OperationResultList<AttachmentItem>> GetAttachmentsByWorkItemAsync(KeyWorkItem workitemKey, CancellationToken cancellationToken = default)
    {
        _logger.Info($"GetAttachmentsByWorkItemIdAsync({workitemKey}) - entering...");

        // KeyWorkItem is only checked through its ProjectId and ItemId. Empty values throw to the
        // caller because this is before the try block.
        ArgumentException.ThrowIfNullOrEmpty(workitemKey.ProjectId);
        ArgumentException.ThrowIfNullOrEmpty(workitemKey.ItemId);

        var sw = Stopwatch.StartNew();

        try
        {
            // There is one field selector, which asks for all attributes of the
            // workitem_attachments resource.
            var fields = new HashSet<string> { "fields[workitem_attachments]=@all" };

            var flurlRequest = await GetFlurlRequestAsync(cancellationToken, fields, ["projects", workitemKey.ProjectId, "workitems", workitemKey.ItemId, "attachments"]);
            // The attachments endpoint is read page by page into a single list.
            return await LoadListPagedAsync<AttachmentItem>(flurlRequest, cancellationToken);
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error(ex, $"GetAttachmentsByWorkItemIdAsync({workitemKey}) - exception occured");
            return OperationResultList<AttachmentItem>.Error(ex, nameof(GetAttachmentsByWorkItemAsync));
        }
        finally
        {
            _logger.Info($"GetAttachmentsByWorkItemIdAsync({workitemKey}) -  exit ({sw.Elapsed.TotalSeconds:0.0} s)");
        }
    }

    /// <inheritdoc />
    public async Task<OperationResultItem<AttachmentItem>> GetAttachmentByIdAsync(KeyWorkItem workitemKey, string attachmentId, CancellationToken cancellationToken = default)
    {
        _logger.Info($"GetAttachmentByIdAsync({workitemKey}, {attachmentId}) - entering...");

        ArgumentException.ThrowIfNullOrEmpty(workitemKey.ProjectId);
        ArgumentException.ThrowIfNullOrEmpty(workitemKey.ItemId);
        ArgumentException.ThrowIfNullOrEmpty(attachmentId);

        var sw = Stopwatch.StartNew();

        try
        {
            // This uses the same single field selector as the list call, passed as an array
            // instead of a set.
            var fields = new[] { "fields[workitem_attachments]=@all" };

            var flurlRequest = await GetFlurlRequestAsync(cancellationToken, fields, ["projects", workitemKey.ProjectId, "workitems", workitemKey.ItemId, "attachments", attachmentId]);
            // The attachment id is the last path segment, so LoadItemAsync reads one resource
            // instead of a page list.
            return await LoadItemAsync<AttachmentItem>(flurlRequest, cancellationToken);
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error(ex, $"GetAttachmentByIdAsync({workitemKey}, {attachmentId}) - exception occured");
            return OperationResultItem<AttachmentItem>.Error(ex, nameof(GetAttachmentByIdAsync));
        }
        finally
        {
            _logger.Info($"GetAttachmentByIdAsync({workitemKey}, {attachmentId}) -  exit ({sw.Elapsed.TotalSeconds:0.0} s)");
        }
    }
}
