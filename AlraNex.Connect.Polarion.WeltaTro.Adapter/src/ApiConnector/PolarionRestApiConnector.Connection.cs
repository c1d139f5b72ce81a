using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Common.Authentication;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Common.Authentication.Settings;
#endif
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Polarion.Components;
using AlraNex.Connect.Polarion.Components.RestApi.Client;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Documents;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Polarion.Components.RestApi.LinkedWorkitems;
#endif
using AlraNex.Connect.Polarion.Components.RestApi.Model;
#if OTHER_VERSION // namespaces exist nowhere
using AlraNex.Connect.Polarion.Components.RestApi.Projects;
using AlraNex.Connect.Polarion.Components.RestApi.QueryWorkItems;
using AlraNex.Connect.Polarion.Components.RestApi.Shared;
#endif
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using System.Net;
using System.Text.Json;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector;

public partial class PolarionRestApiConnector : PolarionApiConnector<EnumOption>
{
#if OTHER_VERSION // left out (README): needs IProgressState, a base HandleOverwriteItemsAsync(IProgressState, ...), the members en and ev; nothing built calls it
    /// <summary>
    /// Moves each overwritten work item into the configured target document. Items whose guid, key
    /// or hierarchy entry cannot be resolved are recorded as errors and skipped, so one bad item
    /// does not stop the rest; a failed server call does stop the whole loop.
    /// </summary>
    protected override async ValueTask HandleOverwriteItemsAsync(IProgressState progressState,
        CancellationToken cancellationToken)
    {
        // Each entry pairs the hierarchy item, the cached item and the work item the server
        // returned, because the reload after this step needs all three.
        List<(RestHierarchyItemRead h, RestPolarionItem item, WorkItem workItem)> overwrittenItemsInDocument = [];

        await foreach (var writeTask in progressState.RepositoryWriteTask.ProcessOverwriteAsync(cancellationToken))
        {
            var intermediateGuid = writeTask.IntermediateObjectGuid.Id;
            var property = writeTask.MetaInfo.GetInfoTag("PolarionType");

            //Map ea_guid to Polarion key
            if (!InternalToExternalIds.TryGetValue(intermediateGuid, out var externalKey))
            {
                AddSyncResult(new SyncItemResult<string>(externalKey, intermediateGuid, property,
                    $"Cannot map ea_guid '{intermediateGuid}' to external id.", SyncOperation.Overwrite,
                    SyncResult.Error));
                continue;
            }

            //Find workitem in current items
            if (!_itemsByKey.TryGetValue(externalKey, out var item) || item is not RestPolarionItem { } restItem)
            {
                AddSyncResult(new SyncItemResult<string>(externalKey, intermediateGuid, property,
                    $"Workitem with Id {externalKey}' not found.", SyncOperation.Overwrite, SyncResult.Error));
                continue;
            }

            //Find hierarchy item to synchronize
            if (!ev.TryGetItemByKey(restItem.PolarionKey, out var h))
            {
                AddSyncResult(new SyncItemResult<string>(externalKey, intermediateGuid, property,
                    $"HierarchyItem with Id {externalKey}' not found.", SyncOperation.Overwrite, SyncResult.Error));
                continue;
            }

            try
            {
                // Items already attached to the target document (root id plus configured location)
                // are left untouched, so no second copy is made.
                if (restItem.AttachedToDocument.IsValid && restItem.AttachedToDocument.Equals(
                        RootId + "/" + _documentConfiguration.LocationDocument))
                {
                    continue; //already in document, no need to overwrite
                }

                //the items need to be overwritten with parent/output location "modules"
                var opResultWorkitem =
                    await en.OverwriteWorkItemAsync(restItem.PolarionKey, restItem.Revision,
                        RootId + "/" + _documentConfiguration.LocationDocument).ConfigureAwait(false);
                if (!opResultWorkitem.IsSuccess)
                {
                    // NotFound gets its own message because the item existed in the cache but no
                    // longer exists on the server.
                    if (opResultWorkitem.State == OperationResultState.NotFound)
                        throw new ApiConnectorException(
                            $"Cannot find workitem with key '{externalKey}' to overwrite: {opResultWorkitem.ErrorMessage}");

                    // Any other failure carries the caller stack to help trace where the request
                    // came from.
                    throw new ApiConnectorException(
                        $"Cannot overwrite workitem with key '{externalKey}': {opResultWorkitem.ErrorMessage}\nCallerStack: {string.Join(", ", opResultWorkitem.GetCallerStack())}");
                }

                //Set the new mapping for new workitem key
                await ev.MapExternalIdToEaGuidAsync(opResultWorkitem.Item.Key, intermediateGuid).ConfigureAwait(false);

                //we need the overwritten items to set the mapping and parent item after the reload and recreation
                overwrittenItemsInDocument.Add((h, restItem, opResultWorkitem.Item));
            }
            catch (Exception e)
            {
                _logger.Error(e,
                    $"HandleOverwriteItemsAsync() - error overwriting workitem with key '{restItem.Key}'");
                // Logged with the key and then rethrown, so the overwrite loop ends at the first
                // server error.
                throw;
            }
        }
    }
#endif

#if OTHER_VERSION // left out (README): needs the cache lock eu; nothing built calls it
    /// <summary>
    /// Both dictionaries are replaced together under the lock. Readers therefore never see an item
    /// in one map and missing from the other.
    /// </summary>
    private async Task AddItemToCacheAsync(RestPolarionItem item, CancellationToken cancellationToken)
    {
        using (await eu.LockAsync(cancellationToken).ConfigureAwait(false))
        {
            _itemsById = _itemsById.SetItem(item.Id, item);
            _itemsByKey = _itemsByKey.SetItem(item.Key, item);
        }
    }
#endif

    /// <summary>
    /// Checks that the server answers and fits the reading page size to its limits before any data
    /// is read.
    /// </summary>
    public async Task ConnectAsync(CancellationToken cancellationToken)
    {
        var opResultMetadata = await _polarionRestClient.GetServerMetadataAsync(cancellationToken);
        // The progress step is counted whether or not the connection succeeds.
        _connectorProgress.StepDone();

        if (opResultMetadata.IsSuccess)
        {
            _logger.Info(
                $"Successfully connected to RestApi Url '{_authenticationProvider.ApiUrl}' with version {opResultMetadata.Item.Attributes.Version}.");
            _logger.Info($"ApiProperties.DefaultPageSize={opResultMetadata.Item.Attributes.ApiProperties.DefaultPageSize}");
            _logger.Info($"ApiProperties.MaxPageSize={opResultMetadata.Item.Attributes.ApiProperties.MaxPageSize}");
            
            // Zero means the page size is unset, so the server default is used. This runs before
            // the upper bound check, so a default larger than the maximum is still capped.
            if (_polarionSettings.PageSizeOnReading == 0)
            {
                _logger.Warn(
                    $"No setting 'PageSizeOnReadings' setting is set, use server default page size.");
                _polarionSettings.PageSizeOnReading = opResultMetadata.Item.Attributes.ApiProperties.DefaultPageSize;
            }

            // The configured size is capped at the server maximum. For example, a setting of 500
            // with a MaxPageSize of 100 becomes 100.
            if (_polarionSettings.PageSizeOnReading >
                opResultMetadata.Item.Attributes.ApiProperties.MaxPageSize)
            {
                _logger.Warn(
                    $"setting 'PageSizeOnReadings' is greater than 'MaxPageSize' on server, reduce to server maxPageSize (PageSizeOnReading: {_polarionSettings.PageSizeOnReading})");
                _polarionSettings.PageSizeOnReading = opResultMetadata.Item.Attributes.ApiProperties.MaxPageSize;
            }
        }
        else
        {
            // A NotFound here means the metadata endpoint does not exist, which this code reports
            // as a server too old for the REST interface.
            if (opResultMetadata.StatusCode == (int)HttpStatusCode.NotFound)
            {
                _logger.Error(
                    $"Polarion Rest API requires at least Polarion server V25.12 or newer, stop sync.");
                throw new ApiConnectorException(
                    $"Export and import of data using Polarion Rest API requires at least server version 25.12.");
            }

            _logger.Error(
                $"Unable to connect to server '{_authenticationProvider.ApiUrl}': {opResultMetadata.ErrorMessage}");

            throw new ApiConnectorException(
                $"Unable to connect to server '{_authenticationProvider.ApiUrl}': {opResultMetadata.ErrorMessage}");
        }
    }

#if OTHER_VERSION // left out (README): needs a base AttachToProgramItem and the member en; nothing built calls it
    /// <summary>
    /// Returns false only when the item already carries exactly this link. Otherwise it writes the
    /// link and returns true, including when the item is not a RestPolarionItem and nothing is
    /// patched.
    /// </summary>
    public override async Task<bool> AttachToProgramItem(string workItemKey, string eaGuid,
        CancellationToken cancellationToken)
    {
        if (!_itemsByKey.TryGetValue(workItemKey, out var item))
        {
            throw new ApiConnectorException(workItemKey, "WorkItem not found");
        }

        if (item is RestPolarionItem { } restItem)
        {
            //Set External Hyperlink to meta data
            var externalHyperlink = EALinkGenerator.BuildEALink(eaGuid);
            // The existing link is only compared when it is recognised as a model link, so an
            // unrelated value is always replaced.
            if (EALinkGenerator.IsEaHyperlink(restItem.EaHyperlink))
            {
                if (restItem.EaHyperlink == externalHyperlink)
                {
                    return false; //already linked
                }
            }

            var hyperlinksToModify = restItem.Hyperlinks.ToList();
            // Only the first "ref_ext" hyperlink is removed, so the item ends up with a single
            // link in that role that points to this element.
            var existingLink = restItem.Hyperlinks.FirstOrDefault(h => h.Role == "ref_ext");
            if (existingLink != null)
            {
                hyperlinksToModify.Remove(existingLink);
            }

            hyperlinksToModify.Add(new()
            {
                Role = "ref_ext",
                Uri = externalHyperlink
            });

            // The patch sends the whole hyperlink list, so every other hyperlink is copied over
            // unchanged and stays in place.
            var request = new ItemPatchContainer()
                .AddPatch("workitems", workItemKey)
                .AddAttributeValue("hyperlinks", hyperlinksToModify);
            var opResultPatch = await en.PatchWorkItemAsync(restItem.PolarionKey, request, cancellationToken)
                .ConfigureAwait(false);
            if (!opResultPatch.IsSuccess)
            {
                throw new ApiConnectorException(
                    $"Cannot set hyperlink on workitem with key '{workItemKey}': {opResultPatch.ErrorMessage}");
            }
        }
        return true;
    }
#endif

    /// <summary>
    /// Looks up the type by exact id among the project's types and attaches all general fields to
    /// it.
    /// </summary>
    public async Task<IItemType<string>> LoadWorkitemTypeAsync(string workItemTypeName,
        string projectId, CancellationToken cancellationToken)
    {
        //first load workitem type details
        var opResultWorkitemTypes = await _polarionRestClient.GetProjectWorkitemTypesAsync(projectId,
            _connectorProgress, cancellationToken);

        if (!opResultWorkitemTypes.IsSuccess)
        {
            throw new ApiConnectorException(
                $"Error loading workitem types for project id '{projectId}': {opResultWorkitemTypes.ErrorMessage}");
        }

        var polarionItemType = opResultWorkitemTypes.Items.FirstOrDefault(t => t.Id == workItemTypeName);
        if (polarionItemType == null)
        {
            // An unknown type name fails the whole load instead of returning null.
            throw new ApiConnectorException($"Workitem type '{workItemTypeName}' not found.");
        }

        var itemType = new RestPolarionItemType(projectId, polarionItemType);
        itemType.AddFields(_generalFieldsByNames.Values);
        return itemType;
    }
}
