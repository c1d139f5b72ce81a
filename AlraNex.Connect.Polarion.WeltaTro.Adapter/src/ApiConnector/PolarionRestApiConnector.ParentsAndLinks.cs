using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using System.Xml.Xsl;
using HtmlAgilityPack;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Common.Connector.Contract;
#if OTHER_VERSION // namespaces exist nowhere
using AlraNex.Connect.Common.Converters;
using AlraNex.Connect.Common.DataAccess;
using AlraNex.Connect.Common.Exceptions;
#endif
using AlraNex.Connect.Common.Net;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Common.Numbering;
#endif
using AlraNex.Connect.Common.Settings;
using AlraNex.Connect.Polarion.Components;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Polarion.Components.Config.Api;
#endif
using AlraNex.Connect.Polarion.Components.RestApi.Client;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Polarion.Components.RestApi.Client.Xsd;
#endif
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models;
using AlraNex.Connect.Polarion.Components.RestApi.Documents;
using AlraNex.Connect.Polarion.Components.Documents;
using System.Threading;
using MelteBex.WeltaTro.Contracts;
using AlraNex.Connect.Common.Connector;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector
{
    /// <summary>
    /// Polarion(tm) ALM implementation of AlraNex.Connect.Common.ApiConnector.Contracts.IApiConnector.
    /// </summary>
    public partial class PolarionRestApiConnector : PolarionApiConnector<EnumOption>
    {
#if OTHER_VERSION // left out (README): needs ShouldHandle, GetItemType, AddLinksAsync, _artifactProvider, _executionCore; nothing built calls it
        /// <summary>
        /// Reads work items from Polarion backend (REST-API implementation).
        /// </summary>
        /// <param name="idPrefix"></param>
        /// <param name="workItems"></param>
        /// <param name="cancellationToken"></param>
        private async Task ReadItemsAsync(string idPrefix, IReadOnlyCollection<WorkItem> workItems, CancellationToken cancellationToken)
        {
            foreach (var workItem in workItems)
            {
                // Items rejected by ShouldHandle are skipped completely, so they get no artifact
                // id update and no sync result.
                if (!ShouldHandle(workItem)) continue;

                // In ReadItemsAsync the item type is fetched but never used, because no sync
                // result is added for plain work items.
                var itemType = await GetItemType(workItem.Attributes.Type, cancellationToken);

                var polarionItem = new RestPolarionItem(idPrefix, _baseUri, this, _parentLinkRoleId);
                await polarionItem.ReadRestFieldValuesAsync(workItem, _executionCore, _polarionSettings.MaxDiagramWidth, cancellationToken);
                // Enum options are read after the field values, because they are resolved from the
                // values just read into polarionItem.
                await ReadEnumOptionsAsync(idPrefix, polarionItem, cancellationToken);

                // Ids are set against RootItem and _itemsByKey before the links are added, so
                // AddLinksAsync and the Parent used below see the resolved ids.
                polarionItem.SetItemIdValues(RootItem, _itemsByKey);

                await AddLinksAsync(polarionItem, cancellationToken);

                // A null Parent passes a null parent id, which applies to items with no parent.
                await _artifactProvider.UpdateIdAsync(polarionItem.Identifier.Id, polarionItem.Parent?.Identifier.Id, polarionItem.Key, cancellationToken);
            }
        }
#endif

#if OTHER_VERSION // left out (README): needs ShouldHandle, GetItemType, AddLinksAsync, _artifactProvider, _executionCore; nothing built calls it
        /// <summary>
        /// Reads work items from Polarion backend (REST-API implementation).
        /// </summary>
        /// <param name="idPrefix">Identifier prefix for elements of Polarion data</param>
        /// <param name="workItems"></param>
        /// <param name="cancellationToken"></param>
        private async Task ReadDocumentItemsAsync(string idPrefix, IReadOnlyCollection<(RestHierarchyItemRead Hierarchy, RestPolarionItem Parent, WorkItem WorkItem)> workItems, CancellationToken cancellationToken)
        {
            foreach (var workItem in workItems)
            {
                if (!ShouldHandle(workItem.WorkItem)) continue;

                var itemType = await GetItemType(workItem.WorkItem.Attributes.Type, cancellationToken);

                var polarionItem = new RestPolarionItem(idPrefix, _baseUri, this, _parentLinkRoleId);
                await polarionItem.ReadRestFieldValuesAsync(workItem.WorkItem, _executionCore, _polarionSettings.MaxDiagramWidth, cancellationToken);
                await ReadEnumOptionsAsync(idPrefix, polarionItem, cancellationToken);

                polarionItem.SetItemIdValues(RootItem, _itemsByKey);
                // The hierarchy position gives the document order. It is stored as a string, so
                // any ordering of it is by text unless the sort value is parsed somewhere else.
                polarionItem.SetSortValue(workItem.Hierarchy.Postition.ToString());

                await AddLinksAsync(polarionItem, cancellationToken);

                // Document items go through HandleOverwriteAsync with the hierarchy parent's key,
                // while plain work items use UpdateIdAsync.
                await _artifactProvider.HandleOverwriteAsync(polarionItem.Identifier.Id, polarionItem.Parent?.Identifier.Id, workItem.Parent.Key, polarionItem.Key, cancellationToken);
                AddSyncResult(new SyncItemResult<string>(polarionItem.Id, polarionItem.Identifier.Id, polarionItem.Name, itemType.Name, SyncOperation.Write, SyncResult.OK));
            }
        }
#endif

        /// <summary>
        /// Puts a new parent to the object_under_test in Polarion
        /// </summary>
        /// <param name="childKey"></param>
        /// <param name="parentKey"></param>
        /// <returns></returns>
        async Task<bool> SetNewParentAsync(KeyWorkItem childKey, KeyWorkItem parentKey, CancellationToken cancellationToken)
        {
            var result = await _polarionRestClient.SetWorkitemParentAsync(childKey, parentKey, _parentLinkRoleId, cancellationToken);

            // A warning result counts as success, so only a non-warning failure is logged and
            // reported as false.
            if (!result.IsSuccess && result.State != OperationResultState.Warning)
            {
                _logger.Warn($"{nameof(SetNewParentAsync)}({childKey}, {parentKey}) - cannot set new parent with role '{_parentLinkRoleId}'");
                return false;
            }
            else
            {
                _logger.Info($"{nameof(SetNewParentAsync)}({childKey}, {parentKey}) - set new parent (role: '{_parentLinkRoleId}')");
                return true;
            }
        }

        /// <summary>
        /// Removes the link with the given role between two workitems
        /// </summary>
        /// <param name="sourceKey"></param>
        /// <param name="targetKey"></param>
        /// <returns></returns>
        async Task<bool> RemoveReferenceAsync(KeyWorkItem sourceKey, KeyWorkItem targetKey, string roleId, CancellationToken cancellationToken)
        {
            // The key parts and roleId are validated before the root check, so an empty key throws
            // even when the target is the root.
            ArgumentException.ThrowIfNullOrEmpty(sourceKey.ProjectId, nameof(sourceKey.ProjectId));
            ArgumentException.ThrowIfNullOrEmpty(sourceKey.ItemId, nameof(sourceKey.ItemId));

            ArgumentException.ThrowIfNullOrEmpty(targetKey.ProjectId, nameof(targetKey.ProjectId));
            ArgumentException.ThrowIfNullOrEmpty(targetKey.ItemId, nameof(targetKey.ItemId));

            ArgumentException.ThrowIfNullOrEmpty(roleId, nameof(roleId));

            // if target parent was project root, than sset link is not allowed
            if (targetKey.Equals(RootItem.Key))
                return false;

            // double check, if soruce oder targets has been reomved in the meanweile
            var source = await GetWorkItemEntryAsync(sourceKey, cancellationToken);
            // A missing item throws instead of returning false, so callers see a deleted source or
            // target as an error.
            if (source == null)
                throw new ApiConnectorException($"Source workitem with key '{sourceKey}' not found.");
            var target = await GetWorkItemEntryAsync(targetKey, cancellationToken);
            if (target == null)
                throw new ApiConnectorException($"Target workitem with key '{targetKey}' not found.");

            var keyLink = new KeyLink(sourceKey, targetKey, roleId);
            var result = await _polarionRestClient.RemoveLinkAsync(keyLink, cancellationToken);
            // A warning result counts as success here, the same as when setting a parent.
            if (!result.IsSuccess && result.State != OperationResultState.Warning)
            {
                _logger.Warn($"{nameof(RemoveReferenceAsync)}({sourceKey}, {targetKey}) - cannot remove link with role '{roleId}'");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Marks an item as retired by prefixing its title with "[OBSOLETE]" instead of deleting
        /// it.
        /// </summary>
        async Task MoveToObsoleteFromList(string title, KeyWorkItem key, string itemId, CancellationToken cancellationToken)
        {
            var obsoletePrefix = "[OBSOLETE]";

            var titleValue = title ?? "";

            // The check makes the rename idempotent: a title that already carries the prefix is
            // not patched again, so repeated runs never stack prefixes.
            if (!titleValue.StartsWith(obsoletePrefix))
            {
                // A null title becomes an empty string first, so it turns into "[OBSOLETE] " with
                // a trailing space.
                titleValue = obsoletePrefix + " " + titleValue;

                var requestContent = _patchItems.CreatePatch("workitems", key);
                requestContent.AddAttributeValue("Title", titleValue);
                _logger.Info($"Updating title of Item '{key}'");
                // This patch is not given the cancellation token, so it cannot be cancelled once
                // it has started.
                await _polarionRestClient.PatchWorkItemAsync(key, requestContent);

                _logger.Debug($"Changed name of item {itemId} to '{titleValue}'.");
            }
            else
                _logger.Debug($"Item {itemId} already has got prefix '{obsoletePrefix}'.");
        }
        
    }
}
