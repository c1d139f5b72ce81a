using System.Diagnostics;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Polarion.Components;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector;

public partial class PolarionRestApiConnector : PolarionApiConnector<EnumOption>, IPolarionApiConnector
{
    public new async Task<RestPolarionProject> LoadProjectAndTypesAsync(string projectId,
        string creator, CancellationToken cancellationToken)
    {
        var loadStopwatch = Stopwatch.StartNew();
        var loadScope = _connectorProgress.CreateScope("Project", 1);
        try
        {
            var projectItem = await _polarionRestClient.GetProjectByIdAsync(projectId, cancellationToken)
                .ConfigureAwait(false);
            switch (projectItem.State)
            {
                case OperationResultState.NotFound:
                    throw new ApiConnectorException($"Project '{projectId}' does not exist or is inactive");
                case OperationResultState.Error:
                    _logger.Error(
                        $"LoadProjectAndTypesAsync('{projectId}', '{creator}') - error loading project: {projectItem.ErrorMessage} ({projectItem.StatusCode})");
                    throw new ApiConnectorException($"Error loading project '{projectId}': {projectItem.ErrorMessage}");
            }

            await PauseExecutionAsync(cancellationToken); // Pause necessary due to a technical issue with threads.

            loadScope.IncreaseProgress();

            RestPolarionProject? project = null;
            // NotFound and Error have already thrown above, so Item is read only after some other
            // state. An inactive project is rejected here as well, although NotFound's message
            // already covers inactive projects.
            if (projectItem.Item.Attributes.Active)
            {
                project = new RestPolarionProject(projectItem.Item, creator, _baseUri);
                var title = await GetLocationDocumentTitle(projectId, cancellationToken).ConfigureAwait(false);
                if (!string.IsNullOrEmpty(title))
                {
                    project.Name = title;
                }
            }
            else
            {
                throw new ApiConnectorException($"Project '{projectId}' is inactive");
            }

            _logger.Info(
                $"LoadProjectAndTypesAsync('{projectId}', '{creator}') - Project loaded from server ({loadStopwatch.Elapsed.TotalSeconds:0.00}s).");

            await PauseExecutionAsync(cancellationToken); // Pause necessary due to a technical issue with threads.

            if (_documentConfiguration.IsConfigured)
            {
                // The document step gets its own progress scope. It is disposed in finally, so it
                // is closed even when the document checks throw.
                var documentScope = _connectorProgress.CreateScope("Document", 1);
                try
                {
                    var documentResult = await _polarionRestClient.GetDocumentAsync(projectId, _documentConfiguration, cancellationToken)
                        .ConfigureAwait(false);
                    // Progress advances once the request returns, before its state is checked.
                    documentScope.IncreaseProgress();

                    switch (documentResult.State)
                    {
                        case OperationResultState.NotFound:
                            // An empty revision means the document was looked up at HEAD, so the
                            // message leaves out the revision.
                            if (string.IsNullOrEmpty(_documentConfiguration.DocumentRevision))
                            {
                                _logger.Error(
                                    $"LoadProjectAndTypesAsync('{projectId}', '{creator}') - Document '{_documentConfiguration.LocationDocument}' not found in project '{projectId}'");
                                throw new ApiConnectorException(
                                    $"Document '{_documentConfiguration.LocationDocument}' not found in project '{projectId}'");
                            }

                            _logger.Error(
                                $"LoadProjectAndTypesAsync('{projectId}', '{creator}') - Document '{_documentConfiguration.LocationDocument}' (Revision: {_documentConfiguration.DocumentRevision}) not found in project '{projectId}'");
                            throw new ApiConnectorException(
                                $"Document '{_documentConfiguration.LocationDocument}' (Revision: {_documentConfiguration.DocumentRevision}) not found in project '{projectId}'");

                        case OperationResultState.Error:
                            throw new ApiConnectorException(
                                $"Error loading Document '{_documentConfiguration.LocationDocument}': {documentResult.ErrorMessage} ({documentResult.StatusCode})");
                        default:
                            // This is the parent role used when neither auto-resolve nor an
                            // explicit DocumentParentRoleId is set. Auto-resolve takes precedence
                            // over the explicit id.
                            _parentLinkRoleId = "parent"; //default

                            _logger.Info(
                                $"LoadProjectAndTypesAsync('{projectId}', '{creator}') - ParentRole settings - ResolveFromDocument: {_documentConfiguration.ParentRole.AutoResolveParentRoleId}, DocumentParentRoleId: '{_documentConfiguration.ParentRole.DocumentParentRoleId}' ({loadStopwatch.Elapsed.TotalSeconds:0.00}s).");

                            if (_documentConfiguration.ParentRole.AutoResolveParentRoleId)
                            {
                                _parentLinkRoleId = documentResult.Item.Attributes.StructureLinkRole;
                            }
                            else if (!string.IsNullOrEmpty(_documentConfiguration.ParentRole.DocumentParentRoleId))
                            {
                                _parentLinkRoleId = _documentConfiguration.ParentRole.DocumentParentRoleId;
                            }

                            if (_isExport && !string.IsNullOrEmpty(_documentConfiguration.Collection))
                            {
                                var collectionResources = await _polarionRestClient
                                    .GetDocumentsByCollectionAsync(_documentConfiguration.Collection, cancellationToken);
                                if (collectionResources.State == OperationResultState.Success)
                                {
                                    var resource = collectionResources.Items.FirstOrDefault(
                                        v => v.Key == _documentConfiguration.GetDocumentKey(projectId));
                                    // Export needs the document at HEAD within its collection. A
                                    // document missing from the collection listing fails the same
                                    // way as one pinned to a revision. If the collection query
                                    // itself does not succeed, the check is skipped.
                                    if (resource == null || resource.Revision != null)
                                        throw new ApiConnectorException(
                                            $"Export to document '{_documentConfiguration.LocationDocument}' not possible\nCollection document is on revision {resource?.Revision} but needs to be HEAD (collection: {_documentConfiguration.Collection})");
                                }
                            }
                            _logger.Info(
                                $"LoadProjectAndTypesAsync('{projectId}', '{creator}') - Document Parent Role Id: '{_parentLinkRoleId}' ({loadStopwatch.Elapsed.TotalSeconds:0.00}s).");
                            break;
                    }
                }
                finally
                {
                    documentScope?.Dispose();
                }
            }

            await PauseExecutionAsync(cancellationToken); // Pause necessary due to a technical issue with threads.

            // Types are loaded after the project and document checks, so a missing project or
            // document fails before this request is made. The dictionaries are copied from ew only
            // after the load completes.
            await _polarionTypeBuilder.LoadAllTypesAsync(cancellationToken).ConfigureAwait(false);
            _itemTypesById = _polarionTypeBuilder.ItemTypesById;
            _itemTypesByName = _polarionTypeBuilder.ItemTypesByName;
            _generalFieldsByNames = _polarionTypeBuilder.GeneralFieldsByNames;

            // Non-null here, because the inactive branch throws before this point.
            return project!;
        }
        finally
        {
            loadScope?.Dispose();
        }
    }
#if OTHER_VERSION // left out (README): needs IsRequestedType, PostProcessItemAsync and the member en; nothing built calls it
    public new async Task<IItem<string>?> GetItemAsync(string id, CancellationToken cancellationToken)
    {
        RestPolarionItem? item = null;
        // A cached item is returned as is, with no type check and no server call.
        if (!_itemsByKey.TryGetValue(id, out var value))
        {
            var id1 = id;
            var workItemResponse =
                await _polarionRestClient.GetWorkItemByKeyAsync(id1!, cancellationToken: cancellationToken);
            if (workItemResponse.IsSuccess)
            {
                // A successful fetch of an unrequested type returns null, the same as NotFound.
                if (IsRequestedType(workItemResponse.Item))
                {
                    // Items loaded by key always use the "parent" role, not the _parentLinkRoleId
                    // resolved from the document.
                    item = new RestPolarionItem(RootId, _baseUri, this, "parent");
                    await item.ReadRestFieldValuesAsync(workItemResponse.Item, en, _polarionSettings.MaxDiagramWidth,
                        cancellationToken);
                    await PostProcessItemAsync(item, cancellationToken);
                }

                return item;
            }

            // NotFound yields null, and any other failure throws.
            return workItemResponse.State == OperationResultState.NotFound
                ? null
                : throw new ApiConnectorException(
                    $"Error loading workitem with key '{id}': {workItemResponse.ErrorMessage} ({workItemResponse.StatusCode})");
        }

        return value;
    }
#endif
#if OTHER_VERSION // left out (README): needs IsRequestedType, PostProcessItemAsync, RestPolarionItem.NeedsResolving and the member en; nothing built calls it
    public new async Task ResolveReferences(string projectId, string creator, CancellationToken cancellationToken)
    {
        var unresolvedItems = AllItems
            .OfType<RestPolarionItem>()
            .Where(item => item.NeedsResolving)
            .ToArray();
        _logger.Info($"ReadItemsByProjectIdAsync('{projectId}', '{creator}') - unresolved references: {unresolvedItems.Length}");
        // Progress is sized by the number of relations without a target, one step per target
        // fetched.
        var linkCount = unresolvedItems
            .Sum(item => item.Relations.Where(rel => rel.TargetItem is null).Count());
        var referencesScope = _connectorProgress.CreateScope("References", linkCount);
        var parallelOptions = new ParallelOptions { MaxDegreeOfParallelism = _settings.MaxConcurrentTasks, CancellationToken = cancellationToken };
        try
        {           
            // The target of each relation without one is fetched by its key, at most
            // MaxConcurrentTasks at a time, assigned to the relation and counted in the progress.
            await Parallel.ForEachAsync(unresolvedItems.SelectMany(item => item.Relations.Where(rel => rel.TargetItem is null)), parallelOptions, async (relation, cancellation) =>
            {
                var targetKey = relation.TargetKey;
                // The outer cancellationToken is passed here rather than the loop's own token.
                // Cancelling the outer token still cancels the loop, because the loop receives it
                // through parallelOptions.
                var targetItemResult = await _polarionRestClient.GetWorkItemByKeyAsync(targetKey, cancellationToken: cancellationToken);

                // A failed fetch or an item of an unrequested type is skipped without an
                // exception, unlike GetItemAsync, which throws on errors other than NotFound.
                if (targetItemResult.IsSuccess && IsRequestedType(targetItemResult.Item))
                {
                    var targetPolarionItem = new RestPolarionItem(RootId, _baseUri, this, "parent");
                    await targetPolarionItem.ReadRestFieldValuesAsync(targetItemResult.Item, en,
                        _polarionSettings.MaxDiagramWidth, cancellationToken).ConfigureAwait(false);
                    await PostProcessItemAsync(targetPolarionItem, cancellationToken).ConfigureAwait(false);
                    relation.TargetItem = targetPolarionItem;
                }

                referencesScope.IncreaseProgress();
            });
        }
        finally
        {
            referencesScope?.Dispose();
        }
        // StepDone runs only when the loop completes; an exception or cancellation skips it.
        _connectorProgress.StepDone();
    }
#endif
}
