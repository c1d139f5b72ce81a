/*
 * Copies a work item into a new one in the same project, and reads and patches documents through
 * the REST API. OverwriteWorkItemAsync runs a fixed sequence: load the source, duplicate its
 * attributes, optionally move the copy into a document, link the copy back with "branched_from",
 * recreate the source's links, copy attachments through a temporary directory, copy test steps,
 * then reload the copy. Every method here sends its HTTP calls through the shared _callLimiter and
 * builds requests with GetFlurlRequestAsync. Failures come back as result objects, except argument
 * checks and cancellation, which reach the caller as exceptions.
 */
using Flurl;
using Flurl.Http;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Polarion.Components.Documents;
using AlraNex.Connect.Polarion.Components.RestApi.Client;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using System.Diagnostics;
using System.Net.Http.Json;
using System.Text.Json.Nodes;

namespace AlraNex.Connect.Polarion.Components.RestApi;

public partial class PolarionRestClient
{
    /// <summary>
    /// Each step stops the sequence on its first failed result and returns that failure wrapped
    /// under this method's name. Steps that already ran are not undone, so a failure after
    /// duplication leaves the new work item on the server with only part of the links, attachments
    /// or test steps. The revision parameter applies to loading the source, duplicating it and
    /// copying test steps. The attachment list is always read from the current source item.
    /// </summary>
    public async Task<OperationResultItem<WorkItem>> OverwriteWorkItemAsync(KeyWorkItem sourceWorkitemKey, string? revision = default, string? attachToDocument = default, CancellationToken cancellationToken = default)
    {
        _logger.Info($"OverwriteWorkItemAsync({sourceWorkitemKey}) - entering...");
        // These guards run before the try block, so an empty key throws to the caller instead of
        // becoming an error result.
        ArgumentException.ThrowIfNullOrEmpty(sourceWorkitemKey.ProjectId);
        ArgumentException.ThrowIfNullOrEmpty(sourceWorkitemKey.ItemId);

        var sw = Stopwatch.StartNew();
        try
        {
            // load source workitem
            var sourceWorkItem = await GetWorkItemByKeyAsync(sourceWorkitemKey, revision, cancellationToken);
            if (!sourceWorkItem.IsSuccess)
            {
                return OperationResultItem<Model.WorkItem>.Error(sourceWorkItem, nameof(OverwriteWorkItemAsync));
            }

            _logger.Info($"OverwriteWorkItemAsync({sourceWorkitemKey}) - source Workitem loaded ({sw.Elapsed.TotalSeconds:0.00}s)");

            // workitem duplicate
            var duplicatedWorkitemResult = await DuplicateWorkItemAsync(sourceWorkitemKey.ProjectId, sourceWorkitemKey.ItemId, revision, cancellationToken).ConfigureAwait(false);
            if (!duplicatedWorkitemResult.IsSuccess)
            {
                return OperationResultItem<Model.WorkItem>.Error(duplicatedWorkitemResult, nameof(OverwriteWorkItemAsync));
            }

            var duplicatedWorkitem = duplicatedWorkitemResult.Item!;
            var duplicatedKey = duplicatedWorkitemResult.Item!.Key;
            _logger.Info($"OverwriteWorkItemAsync({sourceWorkitemKey}) - workitem duplicated, new id: {duplicatedKey} ({sw.Elapsed.TotalSeconds:0.00}s)");

            if (!string.IsNullOrEmpty(attachToDocument))
            {
                // The copy is moved into the document before any links are added, so the later
                // link posts target an item that already sits in the document.
                var moveResult = await MoveWorkItemToDocumentAsync(duplicatedWorkitemResult.Item!.Key, attachToDocument, cancellationToken: default);
                if (!moveResult.IsSuccess)
                {
                    return OperationResultItem<Model.WorkItem>.Error(moveResult, nameof(OverwriteWorkItemAsync));
                }

                _logger.Info($"OverwriteWorkItemAsync({sourceWorkitemKey}) - attach workitem {duplicatedKey} to document '{attachToDocument}' ({sw.Elapsed.TotalSeconds:0.00}s)");
            }

            // set branchedFrom-role
            var branchedFromResult = await CreateRelationsShipAsync(duplicatedWorkitem.Key, "branched_from", sourceWorkitemKey, duplicatedWorkitem.Revision, cancellationToken);
            if (!branchedFromResult.IsSuccess)
            {
                return OperationResultItem<Model.WorkItem>.Error(branchedFromResult, nameof(OverwriteWorkItemAsync));
            }

            _logger.Info($"OverwriteWorkItemAsync({sourceWorkitemKey}) - branchedFrom-role added ({sw.Elapsed.TotalSeconds:0.00}s)");

            // link all roles
            foreach (var linkedWorkItem in sourceWorkItem.Item!.Relationships!.LinkedWorkItems!.Data)
            {
                OperationResult result;
                // The copy takes the source's place at whichever end of the link the source was
                // on. For example, if A links to B as "relates_to", copy C gets C to B. If B links
                // to A instead, the call creates B to C. The role and link revision are kept in
                // both cases.
                if (linkedWorkItem.Link.Source == sourceWorkitemKey)
                {
                    result = await CreateRelationsShipAsync(duplicatedWorkitem.Key, linkedWorkItem.Link.Role, linkedWorkItem.Link.Target, linkedWorkItem.Revision, cancellationToken);
                }
                else
                {
                    result = await CreateRelationsShipAsync(linkedWorkItem.Link.Source, linkedWorkItem.Link.Role, duplicatedWorkitem.Key, revision: linkedWorkItem.Revision, cancellationToken);
                }

                if (!result.IsSuccess)
                {
                    return OperationResultItem<Model.WorkItem>.Error(result, nameof(OverwriteWorkItemAsync));
                }
            }


            _logger.Info($"OverwriteWorkItemAsync({sourceWorkitemKey}) - link roles copied  ({sw.Elapsed.TotalSeconds:0.00}s)");

            // create temporary dir for attachments
            var tempAttachmentDir = Path.Combine(Path.GetTempPath(), "Attachments", Guid.NewGuid().ToString());
            if (!Directory.Exists(tempAttachmentDir))
            {
                Directory.CreateDirectory(tempAttachmentDir);
            }

            // attachments
            var attachments = await GetAttachmentsByWorkItemAsync(sourceWorkitemKey, cancellationToken);
            if (!attachments.IsSuccess)
            {
                return OperationResultItem<Model.WorkItem>.Error(attachments, nameof(OverwriteWorkItemAsync));
            }

            // Each attachment is downloaded to disk and then uploaded to the copy. Its title is
            // used as the name, falling back to the attachment id when the title is null.
            foreach (var attachment in attachments.Items)
            {
                var tempAttachmentFile = await DownloadAttachmentAsync(sourceWorkitemKey, attachment, tempAttachmentDir, cancellationToken: default);
                if (!tempAttachmentFile.IsSuccess)
                {
                    return OperationResultItem<Model.WorkItem>.Error(tempAttachmentFile, nameof(OverwriteWorkItemAsync));
                }

                var writeAttachmentSuccess = await CreateAttachmentContentAsync(duplicatedKey, tempAttachmentFile.Item!, attachment.Attributes!.Title ?? attachment.Attributes.Id, cancellationToken);
                if (!writeAttachmentSuccess.IsSuccess)
                {
                    return OperationResultItem<Model.WorkItem>.Error(writeAttachmentSuccess, nameof(OverwriteWorkItemAsync));
                }
            }

            // delete temporary dir for attachments
            try
            {
                Directory.Delete(tempAttachmentDir, true);
            }
            catch
            {
                // ignore error
            }


            _logger.Info($"OverwriteWorkItemAsync({sourceWorkitemKey}) - attachments copied  ({sw.Elapsed.TotalSeconds:0.00}s)");

            // test steps
            var testStepsResult = await DuplicateTestStepsAsync(sourceWorkitemKey, duplicatedKey, revision, cancellationToken);
            if (!testStepsResult.IsSuccess)
            {
                return OperationResultItem<Model.WorkItem>.Error(testStepsResult, nameof(OverwriteWorkItemAsync));
            }

            _logger.Info($"OverwriteWorkItemAsync({sourceWorkitemKey}) - test steps copied  ({sw.Elapsed.TotalSeconds:0.00}s)");

            // return the latest version
            return await GetWorkItemByKeyAsync(duplicatedWorkitem.Key);
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error($"OverwriteWorkItemAsync({sourceWorkitemKey}) - error.");
            return OperationResultItem<Model.WorkItem>.Error(ex, nameof(OverwriteWorkItemAsync));
        }
        finally
        {
            // This runs on every exit path, so the total elapsed time is logged even for early
            // error returns.
            _logger.Info($"OverwriteWorkItemAsync({sourceWorkitemKey}) - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }

    /// <summary>
    /// Reads the source as raw JSON instead of a typed model, so that every attribute the server
    /// returns can be copied generically into a create request.
    /// </summary>
    private async Task<OperationResultItem<WorkItem>> DuplicateWorkItemAsync(string projectId, string workitemId, string? revision = default, CancellationToken cancellationToken = default)
    {
        _logger.Info($"DuplicateWorkItemAsync({projectId}) - entering...");
        ArgumentException.ThrowIfNullOrEmpty(projectId);
        ArgumentException.ThrowIfNullOrEmpty(workitemId);

        var sw = Stopwatch.StartNew();
        try
        {
            // load source workitem
            var flurlRequest = (await GetFlurlRequestAsync(cancellationToken, RestFieldSelector.FIELDS_WORKITEM_ALL, "projects", projectId, "workitems", workitemId));
            // A non-empty revision makes the copy take its attribute values from that historical
            // revision instead of the head.
            if (!string.IsNullOrEmpty(revision))
            {
                flurlRequest.SetQueryParam("revision", revision);
            }

            // AllowAnyHttpStatus stops Flurl from throwing on 4xx or 5xx responses, so the status
            // code is checked explicitly below.
            var flurlResponse = await _callLimiter.ExecuteAsync(() => flurlRequest.AllowAnyHttpStatus().GetAsync(cancellationToken: cancellationToken));

            if (!flurlResponse.ResponseMessage.IsSuccessStatusCode)
            {
                var errorMessage = await GetErrorDetailsAsync(flurlResponse);
                _logger.Error($"LoadItemAsync() - Error loading item: {errorMessage}");
                return OperationResultItem<WorkItem>.Error($"Error loading item: {errorMessage}", flurlResponse.StatusCode, nameof(DuplicateWorkItemAsync));
            }

            var sourceWorkItem = (await flurlResponse.ResponseMessage.Content.ReadFromJsonAsync<JsonObject>(SerializerOptions, cancellationToken).ConfigureAwait(false))!;
            // The create request needs the work item type up front. It is read from
            // data.attributes.type, and a missing node throws and is caught below.
            var duplicatedWorkItem = new PostWorkItem(PolarionTypes.Workitems, sourceWorkItem!["data"]!["attributes"]!["type"]!.ToString());

            // copy attributes
            var sourceAttributes = sourceWorkItem!["data"]!["attributes"]!.AsObject();
            // Identity, server-maintained and workflow fields are stripped: id, type (already
            // passed to the constructor), outline number, status, and created and updated
            // timestamps. Only the remaining attributes are sent with the new item.
            sourceAttributes.Remove("id");
            sourceAttributes.Remove("type");
            sourceAttributes.Remove("outlineNumber");
            sourceAttributes.Remove("status");
            sourceAttributes.Remove("created");
            sourceAttributes.Remove("updated");

            foreach (var attribute in sourceAttributes)
            {
                duplicatedWorkItem.Attributes.Add(attribute.Key, attribute.Value!);
            }

            // create duplicated item
            var postResult = await PostWorkItemAsync(projectId, duplicatedWorkItem, cancellationToken);
            if (!postResult.IsSuccess)
            {
                return OperationResultItem<WorkItem>.Error(postResult, nameof(DuplicateWorkItemAsync));
            }

            return OperationResultItem<WorkItem>.Success(postResult.Item!, nameof(DuplicateWorkItemAsync));
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error($"DuplicateWorkItemAsync({projectId}) - error.");
            return OperationResultItem<WorkItem>.Error(ex, nameof(DuplicateWorkItemAsync));
        }
        finally
        {
            _logger.Info($"DuplicateWorkItemAsync({projectId}) - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }

    /// <summary>
    /// Adds one link from childKey to parentKey with the given role by posting to the child's
    /// linkedworkitems collection. The parent key is turned into a single string id by explicit
    /// conversion and sent as the related work item.
    /// </summary>
    private async Task<OperationResult> CreateRelationsShipAsync(KeyWorkItem childKey, string linkRole, KeyWorkItem parentKey, string? revision = default, CancellationToken cancellationToken = default)
    {
        _logger.Info($"CreateRelationsShipAsync({childKey}, {linkRole}, {parentKey}) - entering...");
        ArgumentNullException.ThrowIfNull(childKey);
        ArgumentNullException.ThrowIfNull(parentKey);
        ArgumentException.ThrowIfNullOrEmpty(linkRole);

        var sw = Stopwatch.StartNew();
        try
        {
            var request = await GetFlurlRequestAsync(cancellationToken, "projects", childKey.ProjectId, "workitems", childKey.ItemId, "linkedworkitems");

            // create relationship
            var relationship = new RelationshipData();
            relationship.Type = PolarionTypes.Linkedworkitems;
            relationship.Attributes.Role = linkRole;
            // The revision is stored as a link attribute and is not used as a query parameter. A
            // null revision is passed through as is.
            relationship.Attributes.Revision = revision;
            relationship.Relationships.WorkItem.Data.Id = (string)parentKey;
            relationship.Relationships.WorkItem.Data.Type = PolarionTypes.Workitems;

            // The endpoint expects a "data" array, so the single relationship is wrapped in a
            // one-element array.
            var postData = new Dictionary<string, object>
            {
                { "data", new[] { relationship } }
            };

            var result = await _callLimiter.ExecuteAsync(() => request.AllowAnyHttpStatus().PostJsonAsync(postData)).ConfigureAwait(false);
            if (!result.ResponseMessage.IsSuccessStatusCode)
            {
                var errorMessage = await GetErrorDetailsAsync(result);
                _logger.Error($"CreateRelationsShipAsync({childKey.ProjectId}) - Error creating relationship: {errorMessage}");

                // The server's error details and HTTP status are carried into the result, so
                // callers can tell a rejected link from an exception.
                return OperationResult.Error(errorMessage, result.StatusCode, nameof(CreateRelationsShipAsync));
            }

            return OperationResult.Success(nameof(CreateRelationsShipAsync));
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error($"CreateRelationsShipAsync({childKey}, {linkRole}, {parentKey}) - error.");
            return OperationResultItem<WorkItem>.Error(ex, nameof(CreateRelationsShipAsync));
        }
        finally
        {
            _logger.Info($"CreateRelationsShipAsync({childKey}, {linkRole}, {parentKey}) - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }


    /// <summary>
    /// Loads one document with all document fields. The URL is
    /// projects/{projectId}/spaces/{Location}/documents/{Document}, so a location "Specs" and
    /// document "Req" load projects/P/spaces/Specs/documents/Req.
    /// </summary>
    public async Task<OperationResultItem<Document>> GetDocumentAsync(string projectId, IDocumentConfiguration documentConfiguration, CancellationToken cancellationToken = default)
    {
        _logger.Info($"GetDocumentAsync({projectId}, {documentConfiguration}) - entering...");
        ArgumentException.ThrowIfNullOrEmpty(projectId);
        ArgumentNullException.ThrowIfNull(documentConfiguration);

        var sw = Stopwatch.StartNew();
        try
        {
            // An unconfigured document is not an error. The method then returns a success result
            // with no item and sends no request.
            if (documentConfiguration.IsConfigured)
            {
                var flurlRequest = (await GetFlurlRequestAsync(cancellationToken, RestFieldSelector.FIELDS_DOCUMENT_ALL, "projects", projectId, "spaces", documentConfiguration.Location, "documents", documentConfiguration.Document));
                if (!string.IsNullOrEmpty(documentConfiguration.DocumentRevision))
                {
                    // With a revision set, the document is read as it was at that revision instead
                    // of the head.
                    flurlRequest.SetQueryParam("revision", documentConfiguration.DocumentRevision);
                }

                return await LoadItemAsync<Model.Document>(flurlRequest, cancellationToken);
            }

            return OperationResultItem<Document>.EmtpySuccess(nameof(GetDocumentAsync));
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error(ex, $"GetDocumentAsync({projectId}, {documentConfiguration}) - error.");
            return OperationResultItem<Document>.Error(ex, nameof(GetDocumentAsync));
        }
        finally
        {
            _logger.Info($"GetDocumentAsync({projectId}, {documentConfiguration}) - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }

    /// <summary>
    /// Lists the parts of the same document path as GetDocumentAsync, under its "parts"
    /// sub-resource. Pages are loaded through LoadListPagedAsync, so the result holds every part
    /// across all pages.
    /// </summary>
    public async Task<OperationResultList<DocumentParts>> GetDocumentPartsAsync(string projectId, IDocumentConfiguration documentConfiguration, CancellationToken cancellationToken = default)
    {
        _logger.Info($"GetDocumentPartsAsync({projectId}, {documentConfiguration}) - entering...");
        ArgumentException.ThrowIfNullOrEmpty(projectId);
        ArgumentNullException.ThrowIfNull(documentConfiguration);

        var sw = Stopwatch.StartNew();
        try
        {
            if (documentConfiguration.IsConfigured)
            {

                var flurlRequest = (await GetFlurlRequestAsync(cancellationToken, RestFieldSelector.FIELDS_DOCUMENT_PARTS, "projects", projectId, "spaces", documentConfiguration.Location, "documents", documentConfiguration.Document, "parts"));
                if (!string.IsNullOrEmpty(documentConfiguration.DocumentRevision))
                {
                    flurlRequest.SetQueryParam("revision", documentConfiguration.DocumentRevision);
                }

                var result = await LoadListPagedAsync<DocumentParts>(flurlRequest, cancellationToken);
                // The parts are serialized only when debug logging is enabled, so normal runs skip
                // the JSON work.
                if (result.IsSuccess && _extendedApilogger.IsDebugEnabled)
                {
                    var json = PolarionJsonSerializerIgnoreNull.Serialize(result.Items);
                    _extendedApilogger.Debug($"DocumentParts of {projectId}, {documentConfiguration}: {json}");
                }

                return result;
            }

            // As in GetDocumentAsync, an unconfigured document yields a success result with no
            // items.
            return OperationResultList<DocumentParts>.EmtpySuccess(nameof(GetDocumentPartsAsync));
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error(ex, $"GetDocumentPartsAsync({projectId}, {documentConfiguration}) - error.");
            return OperationResultList<DocumentParts>.Error(ex, nameof(GetDocumentPartsAsync));
        }
        finally
        {
            _logger.Info($"GetDocumentPartsAsync({projectId}, {documentConfiguration}) - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }

    /// <summary>
    /// Replaces only the document's home page content, matched by document key. No other attribute
    /// is sent in the patch.
    /// </summary>
    public async Task<OperationResult> UpdateDocumentAsync(string projectId, IDocumentConfiguration documentConfiguration, Document document, CancellationToken cancellationToken = default)
    {
        _logger.Info($"UpdateDocumentAsync({projectId}, {documentConfiguration}, {document?.Key}) - entering...");
        ArgumentNullException.ThrowIfNull(projectId);
        ArgumentNullException.ThrowIfNull(documentConfiguration);
        ArgumentNullException.ThrowIfNull(document);
        ArgumentException.ThrowIfNullOrEmpty(document.Key);
        // The home page content value is required up front, because it is the only field the patch
        // carries.
        ArgumentNullException.ThrowIfNull(document.Attributes.HomePageContent?.Value);

        // This check runs before the try block and the stopwatch. A configured revision rejects
        // the update with an error that has no status code, because only the head can be patched.
        if (!string.IsNullOrEmpty(documentConfiguration.DocumentRevision))
        {
            _logger.Error($"UpdateDocumentAsync({projectId}, {documentConfiguration}, {document?.Key}) - Update a revision ({documentConfiguration.DocumentRevision}) is not possible, only HEAD.");
            return OperationResult.Error($"Update a revision ({documentConfiguration.DocumentRevision}) of a document is not possible, only HEAD.", null, nameof(UpdateDocumentAsync));
        }

        var sw = Stopwatch.StartNew();
        try
        {
            // When no document is configured, no request is sent and the method still reports
            // success.
            if (documentConfiguration.IsConfigured)
            {
                var flurlRequest = await GetFlurlRequestAsync(cancellationToken, "projects", projectId, "spaces", documentConfiguration.Location, "documents", documentConfiguration.Document);
                var patch = new PatchDocumentContent();
                patch.Data.Key = document.Key;
                patch.Data.Attributes.HomePageContent.Value = document.Attributes.HomePageContent.Value;

                var response = await _callLimiter.ExecuteAsync(() => flurlRequest.AllowAnyHttpStatus().PatchJsonAsync(patch, cancellationToken: cancellationToken)).ConfigureAwait(false);

                if (!response.ResponseMessage.IsSuccessStatusCode)
                {
                    // Unlike the other methods, this one reads the raw response body as the error
                    // text instead of going through GetErrorDetailsAsync.
                    var errorMessage = await response.ResponseMessage.Content.ReadAsStringAsync();
                    _logger.Error($"UpdateDocumentAsync({projectId}, {documentConfiguration}, {document?.Key}) - Error updating document: {errorMessage}");
                    return OperationResult.Error($"Error updating document '{projectId}/{documentConfiguration.LocationDocument}': {errorMessage}", response.StatusCode, nameof(UpdateDocumentAsync));
                }
            }

            return OperationResult.Success(nameof(UpdateDocumentAsync));
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error(ex, $"UpdateDocumentAsync({projectId}, {documentConfiguration}, {document?.Key}) - error.");
            return OperationResult.Error(ex, nameof(UpdateDocumentAsync));
        }
        finally
        {
            _logger.Info($"UpdateDocumentAsync({projectId}, {documentConfiguration}, {document?.Key}) - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }

    }
}
