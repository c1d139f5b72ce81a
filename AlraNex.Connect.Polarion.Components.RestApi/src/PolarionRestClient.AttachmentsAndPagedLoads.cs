/*
 * Transfers work item attachments and loads work items in batches or pages through the Polarion
 * REST API. Every HTTP call is built by GetFlurlRequestAsync or GetRequestFromUrlAsync and run
 * through _callLimiter. A diagram upload first lists the work item's attachments and matches one
 * by file name. It then either PATCHes that attachment or POSTs a new one as multipart content,
 * and re-reads the result by id. Work items by id are fetched as parallel OR-queries, and generic
 * lists follow the server's next-page links. Failures are logged and returned as Error results,
 * except in LoadWorkitemsByIdsAsync, which rethrows; timings are logged in finally blocks.
 */
using Flurl;
using Flurl.Http;
using Flurl.Http.Content;
using HtmlAgilityPack;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Common.RestApi.ApiCall;
using AlraNex.Connect.Polarion.Components.RestApi.Client;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using Nito.AsyncEx;
using NLog;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Net.Http.Headers;
using System.Text.Json;
using AlraNex.Connect.Common.ApiConnector.Diagrams;
using AlraNex.Connect.Common.Connector.Contract;

namespace AlraNex.Connect.Polarion.Components.RestApi;

public partial class PolarionRestClient : IPolarionRestClient
{
    /// <summary>
    /// Saves one attachment's content to a local directory and returns the full local file path in
    /// the result. Argument checks run before the try block, so bad keys or a null attachment throw
    /// instead of returning an Error result. Cancellation also propagates because the catch filter
    /// excludes it.
    /// </summary>
    public async Task<OperationResultItem<string>> DownloadAttachmentAsync(
        KeyWorkItem workitemKey,
        AttachmentItem attachmentItem,
        string? targetPath = null,
        CancellationToken cancellationToken = default)
    {
        // Uses attachmentItem?.Id because this log runs before the null check below.
        _logger.Info($"DownloadAttachmentAsync({workitemKey}, {attachmentItem?.Id}) - entering...");
        ArgumentException.ThrowIfNullOrEmpty(workitemKey.ProjectId);
        ArgumentException.ThrowIfNullOrEmpty(workitemKey.ItemId);
        ArgumentNullException.ThrowIfNull(attachmentItem);

        // Timing starts after validation, so the exit log in finally covers only the download
        // work.
        var sw = Stopwatch.StartNew();
        try
        {
            // If no target path is specified, create temporary directory
            if (targetPath == null)
            {
                var tempDir = Path.GetTempPath();
                // A fresh GUID subdirectory per call keeps downloads of same-named files from
                // overwriting each other. The Exists check is then practically always false, and
                // CreateDirectory also succeeds on an existing directory.
                var attachmentsDir = Path.Combine(tempDir, "Attachments", Guid.NewGuid().ToString());

                if (!Directory.Exists(attachmentsDir))
                {
                    Directory.CreateDirectory(attachmentsDir);
                }

                targetPath = attachmentsDir;
            }
            else if (!Directory.Exists(targetPath))
            {
                Directory.CreateDirectory(targetPath);
            }

            // The path segments build projects/{project}/workitems/{item}/attachments/{attachment
            // id}/content. The id comes from Attributes, which is null-forgiven, so a null
            // Attributes throws and ends in the Error result.
            var request = await GetFlurlRequestAsync(cancellationToken,
                "projects", workitemKey.ProjectId,
                "workitems", workitemKey.ItemId,
                "attachments", attachmentItem.Attributes!.Id, "content").ConfigureAwait(false);
            // Without a revision, no query parameter is added and the request carries none.
            if (!string.IsNullOrEmpty(attachmentItem.Revision))
            {
                request = request.AppendQueryParam("revision", attachmentItem.Revision);
            }
            // GetFileName strips any directory part of the server-supplied name, so the file is
            // written directly inside targetPath; for example "a/b/diagram.png" becomes
            // "diagram.png".
            var localFileName = Path.GetFileName(attachmentItem.Attributes!.FileName);
            // A null name yields null and fails IsNullOrEmpty. "." and ".." survive GetFileName
            // unchanged, so they are rejected explicitly; the exception becomes an Error result
            // through the catch below.
            if (string.IsNullOrEmpty(localFileName) || localFileName == "." || localFileName == "..")
            {
                throw new InvalidOperationException($"Invalid attachment file name '{attachmentItem.Attributes!.FileName}'.");
            }
            var downloadResult = await _callLimiter.ExecuteAsync(() =>
            {
                // Flurl's DownloadFileAsync returns the path of the saved file, which becomes the
                // success value.
                return request.DownloadFileAsync(targetPath, localFileName);
            }).ConfigureAwait(false);
            return OperationResultItem<string>.Success(downloadResult, "DownloadAttachmentAsync");
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error(ex, $"DownloadAttachmentAsync({workitemKey}, {attachmentItem?.Id}) - exception occured");
            return OperationResultItem<string>.Error(ex, "DownloadAttachmentAsync");
        }
        finally
        {
            _logger.Info($"DownloadAttachmentAsync({workitemKey}, {attachmentItem?.Id}) -  exit ({sw.Elapsed.TotalSeconds:0.0} s)");
        }
    }

    /// <summary>
    /// Uploads a diagram image as a work item attachment, replacing an existing attachment with the
    /// same file name or creating a new one. The diagram GUID is passed on as the attachment title.
    /// </summary>
    public async Task<OperationResultItem<AttachmentItem>> AddOrUpdateDiagramAsync(
        KeyWorkItem workitemKey,
        DiagramImage diagramImage,
        CancellationToken cancellationToken = default)
    {
        _logger.Info($"AddOrUpdateDiagramAsync({workitemKey}, {diagramImage?.DiagramGuid}) - entering...");
        ArgumentException.ThrowIfNullOrEmpty(workitemKey.ProjectId);
        ArgumentException.ThrowIfNullOrEmpty(workitemKey.ItemId);
        ArgumentNullException.ThrowIfNull(diagramImage);

        var sw = Stopwatch.StartNew();
        try
        {
            // Get existing attachments
            var attachments = await GetAttachmentsByWorkItemAsync(workitemKey, cancellationToken);
            // A failed listing is forwarded as this method's Error result, so nothing is created
            // when the existing attachments are unknown.
            if (attachments.State == OperationResultState.Error)
            {
                return OperationResultItem<AttachmentItem>.Error(attachments, "AddOrUpdateDiagramAsync");
            }

            // The match is an ordinal, case-sensitive file name comparison. If several attachments
            // share the name, only the first returned is updated; a null Attributes throws and
            // ends in the Error result.
            var attachment = attachments.Items.FirstOrDefault(a => a.Attributes!.FileName.Equals(diagramImage.FileName));

            if (attachment != null)
            {
                // Update existing attachment
                return await UpdateAttachmentContentAsync(workitemKey, attachment, diagramImage.FilePath,
                    diagramImage.DiagramGuid, cancellationToken).ConfigureAwait(false);
            }
            else
            {
                // Create new attachment
                return await CreateAttachmentContentAsync(workitemKey, diagramImage.FilePath,
                    diagramImage.DiagramGuid, cancellationToken).ConfigureAwait(false);
            }
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error(ex, $"AddOrUpdateDiagramAsync({workitemKey}, {diagramImage?.DiagramGuid}) - exception occured");
            return OperationResultItem<AttachmentItem>.Error(ex, "AddOrUpdateDiagramAsync");
        }
        finally
        {
            _logger.Info($"AddOrUpdateDiagramAsync({workitemKey}, {diagramImage?.DiagramGuid}) - exit ({sw.Elapsed.TotalSeconds:0.0} s)");
        }
    }

    /// <summary>
    /// Loads work items for a list of ids by splitting the ids into batches and running one query
    /// per batch, with up to MaxConcurrentTasks queries at once. Unlike the public methods, a
    /// failure is logged and rethrown to the caller.
    /// </summary>
    private async Task<OperationResultList<WorkItem>> LoadWorkitemsByIdsAsync(
        string projectId,
        string[] idList,
        string? revision = null,
        ConnectorProgressScope? progressScope = null,
        CancellationToken cancellationToken = default)
    {
        _logger.Info($"LoadWorkitemsByIdsAsync({projectId}, {idList?.Length}, {revision}) - entering...");
        ArgumentException.ThrowIfNullOrEmpty(projectId);
        ArgumentNullException.ThrowIfNull(idList);

        var sw = Stopwatch.StartNew();
        try
        {
            // An empty id list returns an empty success without issuing any request.
            if (idList.Length == 0)
            {
                return OperationResultList<WorkItem>.EmtpySuccess("LoadWorkitemsByIdsAsync");
            }

            // Batches finish in any order and add concurrently, so a thread-safe bag collects
            // items; the returned list does not follow idList order.
            var result = new ConcurrentBag<WorkItem>();
            // Ranges are half-open [from, to) of at most PageSizeOnReading ids. For example, 250
            // ids with page size 100 give (0,100), (100,200) and (200,250), and the last batch
            // holds 50 ids.
            var partitioner = Partitioner.Create(0, idList.Length, _polarionCommonSettings.PageSizeOnReading)
                .GetOrderableDynamicPartitions();
            var options = new ParallelOptions { MaxDegreeOfParallelism = _polarionCommonSettings.MaxConcurrentTasks, CancellationToken = cancellationToken };
            await Parallel.ForEachAsync(partitioner, options, async (partitionRange, ct) =>
            {
                // Orderable partitions yield key/value pairs whose Value is the (from, to) tuple,
                // so the count is the difference of its two items.
                var start = partitionRange.Value.Item1;
                var count = partitionRange.Value.Item2 - partitionRange.Value.Item1;
                var ids = idList.Skip(start).Take(count).Select(id => $"id:{id}");
                // Two ids A and B become the query "id:A OR id:B".
                var queryString = string.Join(" OR ", ids);
                var loadResult = await GetWorkItemsByProjectAndQueryAsync(projectId, queryString, revision, cancellationToken: cancellationToken)
                    .ConfigureAwait(false);
                if (loadResult.State == OperationResultState.Error)
                {
                    // Throwing faults Parallel.ForEachAsync, which stops scheduling further
                    // batches; the exception reaches the catch below and is rethrown, and items
                    // already collected are discarded.
                    throw new InvalidOperationException($"LoadWorkitemsByIdsAsync() - loading a batch of workitems for project '{projectId}' failed.");
                }
                foreach (var loadedItem in loadResult.Items)
                {
                    // The first item with an empty project or item id is logged, and the rest of
                    // that batch is skipped; other batches continue.
                    if (string.IsNullOrEmpty(loadedItem.Key.ProjectId) || string.IsNullOrEmpty(loadedItem.Key.ItemId))
                    {
                        _logger.Error($"LoadWorkitemsByIdsAsync() - cannot load workitems for project '{loadedItem.Key.ProjectId}' (returned id value is null or empty), please check permissions.");
                        break;
                    }
                    result.Add(loadedItem);
                }
                // Progress advances by the batch result's Count, which reflects what the server
                // returned rather than the number of ids requested.
                progressScope?.IncreaseProgress(loadResult.Count);
            });

            return OperationResultList<WorkItem>.Success(result.ToList(), "LoadWorkitemsByIdsAsync");
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error(ex, $"LoadWorkitemsByIdsAsync({projectId}, {idList?.Length}, {revision}) - exception occured");
            throw;
        }
        finally
        {
            _logger.Info($"LoadWorkitemsByIdsAsync({projectId}, {idList?.Length}, {revision}) -  exit ({sw.Elapsed.TotalSeconds:0.0} s)");
        }
    }

    /// <summary>
    /// Replaces the content and title of an existing attachment with one multipart PATCH, then
    /// reads the attachment back so the caller gets its state after the update.
    /// </summary>
    private async Task<OperationResultItem<AttachmentItem>> UpdateAttachmentContentAsync(
        KeyWorkItem workitemKey,
        AttachmentItem attachment,
        string filePath,
        string attachmentTitle,
        CancellationToken cancellationToken)
    {
        _logger.Info($"UpdateAttachmentContentAsync({workitemKey}, {attachment?.Id}) - entering...");

        // A missing file returns an Error result before the timer and try block, so no exit log is
        // written for this case.
        if (!File.Exists(filePath))
        {
            return OperationResultItem<AttachmentItem>.Error($"UpdateAttachmentContentAsync - File not found: {filePath}", null, "UpdateAttachmentContentAsync");
        }
        var sw = Stopwatch.StartNew();
        try
        {
            var fileName = Path.GetFileName(filePath);

            // Update attachment title if needed
            var attachmentUpdate = new
            {
                data = new
                {
                    type = PolarionTypes.WorkitemAttachments,
                    id = attachment.Id,
                    attributes = new { title = attachmentTitle },
                }
            };

            var updateRequest = await GetFlurlRequestAsync(cancellationToken,
                "projects", workitemKey.ProjectId,
                "workitems", workitemKey.ItemId, "attachments",
                attachment.Attributes!.Id);

            // Upload new file content using PATCH with multipart/form-data
            var fileBytes = await File.ReadAllBytesAsync(filePath, cancellationToken);
            var httpContent = new PolarionCapturedMultipartContent(updateRequest.Settings);
            httpContent.Add("Resource", new CapturedJsonContent(JsonSerializer.Serialize(attachmentUpdate)));
            httpContent.AddFile("content", new MemoryStream(fileBytes), fileName);

            // AllowAnyHttpStatus stops Flurl from throwing on error statuses, so the status check
            // below can build an Error result that includes the HTTP status code and the server's
            // error details.
            var updateResponse = await _callLimiter.ExecuteAsync(() =>
                    updateRequest.AllowAnyHttpStatus()
                        .PatchAsync(httpContent, cancellationToken: cancellationToken), cancellationToken)
                .ConfigureAwait(false);

            if (!updateResponse.ResponseMessage.IsSuccessStatusCode)
            {
                var errorMsg = await GetErrorDetailsAsync(updateResponse);
                _logger.Error($"UpdateAttachmentContentAsync() - Error updating attachment '{fileName}' to workitem '{workitemKey}': {errorMsg}");
                return OperationResultItem<AttachmentItem>.Error($"Error updating attachment '{fileName}' to workitem '{workitemKey}': {errorMsg}", (int)updateResponse.ResponseMessage.StatusCode, "UpdateAttachmentContentAsync");
            }

            // The attachment is fetched again by id; a failed or empty read is reported as an
            // Error even though the PATCH succeeded.
            var getResult = await GetAttachmentByIdAsync(workitemKey, attachment.Attributes!.Id, cancellationToken);
            if (getResult.State == OperationResultState.Error || getResult.Item == null)
            {
                return OperationResultItem<AttachmentItem>.Error($"Error reading updated attachment '{fileName}' of workitem '{workitemKey}'", null, "UpdateAttachmentContentAsync");
            }
            return OperationResultItem<AttachmentItem>.Success(getResult.Item!, "UpdateAttachmentContentAsync");
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error($"UpdateAttachmentContentAsync({workitemKey}, {attachment?.Id}) - error.");
            return OperationResultItem<AttachmentItem>.Error(ex, "UpdateAttachmentContentAsync");
        }
        finally
        {
            _logger.Info($"UpdateAttachmentContentAsync({workitemKey}, {attachment?.Id}) - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }

    /// <summary>
    /// Creates a new attachment on a work item with one multipart POST and returns the created
    /// attachment read back from the server.
    /// </summary>
    private async Task<OperationResultItem<AttachmentItem>> CreateAttachmentContentAsync(
        KeyWorkItem workitemKey,
        string filePath,
        string attachmentTitle,
        CancellationToken cancellationToken)
    {
        _logger.Info($"CreateAttachmentContentAsync({workitemKey}, {filePath}, {attachmentTitle}) - entering...");

        if (!File.Exists(filePath))
        {
            return OperationResultItem<AttachmentItem>.Error($"CreateAttachmentContentAsync - File not found: {filePath}", null, "CreateAttachmentContentAsync");
        }
        var sw = Stopwatch.StartNew();
        try
        {
            // The lid is a client-side local id: the JSON resource entry carries it, and the file
            // part is named with the same value, which links the file to that entry.
            var lid = Guid.NewGuid().ToString();
            var fileName = Path.GetFileName(filePath);
            var createItem = new RelationshipList<Dictionary<string, object>>
            {
                Data =
                [
                    new Dictionary<string, object>
                    {
                        { "type", PolarionTypes.WorkitemAttachments },
                        { "lid", lid },
                        {
                            "attributes", new Dictionary<string, object> { { "fileName", fileName }, { "title", attachmentTitle } }
                        }
                    }
                ]
            };
            var uploadRequest = await GetFlurlRequestAsync(cancellationToken, "projects", workitemKey.ProjectId, "workitems", workitemKey.ItemId, "attachments");
            string resourceId = string.Empty;

            // The file is read fully into memory before the request, as in the update path.
            var fileBytes = await File.ReadAllBytesAsync(filePath, cancellationToken);
            var uploadResponse = await _callLimiter.ExecuteAsync(() => uploadRequest.AllowAnyHttpStatus()
                .PolarionPostMultipartAsync(mp =>
                    {
                        mp.AddString("resource", JsonSerializer.Serialize(createItem, SerializerOptions), null);
                        mp.AddFile(lid, new MemoryStream(fileBytes), fileName);
                    }), cancellationToken).ConfigureAwait(false);

            // With AllowAnyHttpStatus set, error statuses arrive here as responses and are turned
            // into an Error result with the status code.
            if (!uploadResponse.ResponseMessage.IsSuccessStatusCode)
            {
                var errorMsg = await GetErrorDetailsAsync(uploadResponse);
                _logger.Error($"CreateAttachmentContentAsync() - Error creating attachment '{fileName}' for workitem '{workitemKey}': {errorMsg}");
                return OperationResultItem<AttachmentItem>.Error($"Error creating attachment '{fileName}' for workitem '{workitemKey}': {errorMsg}", (int)uploadResponse.ResponseMessage.StatusCode, "CreateAttachmentContentAsync");
            }

            // The created attachment's id is taken as the third part of the resource id returned
            // by the server, then used to re-read the attachment.
            resourceId = await GetResourceIdFromResponseAsync(uploadResponse);
            var attachmentId = KeyUtility.ExtractPartFromKey(IdPart.Third, resourceId);

            var getResult = await GetAttachmentByIdAsync(workitemKey, attachmentId, cancellationToken);
            if (getResult.State == OperationResultState.Error || getResult.Item == null)
            {
                return OperationResultItem<AttachmentItem>.Error($"Error reading created attachment '{fileName}' of workitem '{workitemKey}'", null, "CreateAttachmentContentAsync");
            }
            return OperationResultItem<AttachmentItem>.Success(getResult.Item, "CreateAttachmentContentAsync");
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error($"CreateAttachmentContentAsync({workitemKey}, {filePath}, {attachmentTitle}) - error.");
            return OperationResultItem<AttachmentItem>.Error(ex, "CreateAttachmentContentAsync");
        }
        finally
        {
            _logger.Info($"CreateAttachmentContentAsync({workitemKey}, {filePath}, {attachmentTitle}) - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }

    /// <summary>
    /// Deletes one attachment by its project, work item and attachment ids.
    /// </summary>
    public async Task<OperationResult> DeleteAttachmentAsync(KeyAttachment key, CancellationToken cancellationToken)
    {
        _logger.Info($"DeleteAttachmentAsync({key}) - entering...");
        var sw = Stopwatch.StartNew();
        try
        {
            var deleteRequest = await GetFlurlRequestAsync(cancellationToken, "projects", key.ProjectId, "workitems", key.WorkitemId, "attachments", key.AttachmentId);
            // Without AllowAnyHttpStatus, Flurl throws on a non-success status, so server
            // rejections end in the Error result below. The catch has no filter, so cancellation
            // is also returned as an Error.
            await _callLimiter.ExecuteAsync(() => deleteRequest.DeleteAsync()).ConfigureAwait(false);
            return OperationResult.Success("DeleteAttachmentAsync");
        }
        catch (Exception ex)
        {
            _logger.Error($"DeleteAttachmentAsync({key}) - error.");
            return OperationResult.Error(ex, "DeleteAttachmentAsync");
        }
        finally
        {
            _logger.Info($"DeleteAttachmentAsync({key}) - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }

    /// <summary>
    /// Returns all heading work items of one document in a project by running a single query,
    /// selecting the fields named by FIELDS_REVISIONS.
    /// </summary>
    public async Task<OperationResultList<WorkItem>> LoadAllDocumentHeadingWorkitemsAsync(string projectId, string documentId, CancellationToken cancellationToken = default)
    {
        _logger.Info($"LookupDocumentTitleWorkitemIdAsync({projectId}, {documentId}) - entering...");
        var sw = Stopwatch.StartNew();
        try
        {
            // The query requires both conditions; for example, document DOC1 gives
            // "(document.id:DOC1 AND type:heading)".
            return await GetWorkItemsByQueryAsync(projectId, $"(document.id:{documentId} AND type:heading)", RestFieldSelector.FIELDS_REVISIONS,
                cancellationToken: cancellationToken);
        }
        catch (Exception ex)
        {
            _logger.Error($"LookupDocumentTitleWorkitemIdAsync({projectId}, {documentId}) - error.");
            return OperationResultList<WorkItem>.Error(ex, "LoadAllDocumentHeadingWorkitemsAsync");
        }
        finally
        {
            _logger.Info($"LookupDocumentTitleWorkitemIdAsync({projectId}, {documentId}) - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }

    /// <summary>
    /// Reads every page of a list endpoint into one list. It sets the page size on the first
    /// request and follows each response's next link until none is given.
    /// </summary>
    private async Task<OperationResultList<TItem>> LoadListPagedAsync<TItem>(IFlurlRequest flurlRequest, CancellationToken cancellationToken)
    {
        _logger.Info($"LoadListPagedAsync() - entering...");
        var sw = Stopwatch.StartNew();
        try
        {
            var resultItems = new List<TItem>();
            // Only the first request has the page size set here; later pages use the URLs the
            // server returns.
            var firstResult = await _callLimiter.ExecuteAsync(
                    () => flurlRequest.SetQueryParam(RestApiConstants.QUERYPARAM_PAGESIZE, _polarionCommonSettings.PageSizeOnReading)
                        .GetJsonAsync<ResultList<TItem>>(cancellationToken: cancellationToken), 
                    cancellationToken)
                .ConfigureAwait(false);
            resultItems.AddRange(firstResult.Data);
            var nextUrl = firstResult.Links?.Next;

            // The loop ends when the next link is null or empty; a single-page result skips it.
            while (!string.IsNullOrEmpty(nextUrl))
            {
                var nextPageRequest = await GetRequestFromUrlAsync(nextUrl, cancellationToken).ConfigureAwait(false);
                var nextResult = await _callLimiter.ExecuteAsync(
                        () => nextPageRequest.GetJsonAsync<ResultList<TItem>>(cancellationToken: cancellationToken), 
                        cancellationToken)
                    .ConfigureAwait(false);
                resultItems.AddRange(nextResult.Data);
               nextUrl = nextResult.Links.Next;

            }

            // All pages are held in memory, and any failure on a later page discards the pages
            // already read and returns an Error result instead.
            return OperationResultList<TItem>.Success(resultItems, "LoadListPagedAsync");
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error(ex, $"LoadListPagedAsync() - exception occured");
            return OperationResultList<TItem>.Error(ex, "LoadListPagedAsync");
        }
        finally
        {
            _logger.Info($"LoadListPagedAsync() - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }
}
