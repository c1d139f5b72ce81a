using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Description;
#if OTHER_VERSION // namespaces exist nowhere
using AlraNex.Connect.Common.ApiConnector.GetItem;
using AlraNex.Connect.Common.ApiConnector.GetItem.Models;
#endif
using AlraNex.Connect.Common.ApiConnector.Models;
#if OTHER_VERSION // namespaces exist nowhere
using AlraNex.Connect.Common.ApiConnector.TypeImport;
using AlraNex.Connect.Common.Configuration;
#endif
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Mapping;
#if OTHER_VERSION // namespaces exist nowhere
using AlraNex.Connect.Common.Mapping.Contracts;
using AlraNex.Connect.Common.Mapping.MappingData;
#endif
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Jama.Components.OpenApi;
using AlraNex.Connect.Jama.Components.OpenApi.Api;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Contracts;
using AlraNex.Connect.Jama.Components.OpenApi.Client;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Description;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Filter;
#endif
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;
#if OTHER_VERSION // namespaces exist nowhere
using AlraNex.Connect.Jama.WeltaTro.Adapter.OpenApiExtensions;
using AlraNex.Connect.Jama.WeltaTro.Adapter.Utils;
#endif
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;
using Newtonsoft.Json;
using Nito.AsyncEx;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;

public abstract partial class JamaApiBaseConnector : ApiConnector<int, PickListOption>
{
    private async Task<JamaItem> ConvertToConnectorItemAsync(IItemData apiItem,
                                                             CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(apiItem, nameof(apiItem));

        JamaItem connectorItem = new(apiItem.Project, apiItem.ParentId, _authenticationProvider.ApiUrl)
                                 {
                                     Id = apiItem.Id,
                                     SortValue = apiItem.SortSequence,
                                     SetKey = apiItem.SetKey,
                                 };

        await SetDateAndUserAsync(connectorItem,
                                  apiItem.CreatedBy,
                                  apiItem.CreatedDate,
                                  apiItem.ModifiedBy,
                                  apiItem.ModifiedDate,
                                  cancellationToken).ConfigureAwait(false);

        // Item types load in the background; without this wait the lookup below could miss a type
        // that is merely not loaded yet, leaving the item without its type and its fields
        // unmapped.
        await _itemTypesLoadedEvent.WaitAsync(cancellationToken).ConfigureAwait(false);

        if (_itemTypesById.TryGetValue(apiItem.ItemType, out IItemType<int>? itemType))
        {
            connectorItem.ItemType = itemType;
        }

        connectorItem.ChildItemType = apiItem.ChildItemType;

        foreach (KeyValuePair<string, object?> field in apiItem.Fields)
        {
            // Fields the item type does not know by server name are dropped silently, not copied
            // as raw values.
            if (!connectorItem.ItemType.TryGetFieldByServerName(field.Key, out IItemField<int>? itemField))
            {
                continue;
            }

            switch (itemField.FieldType)
            {
                case Common.ApiConnector.Contracts.FieldDataTypes.User:
                    await _userLoadedEvent.WaitAsync(cancellationToken).ConfigureAwait(false);
                    // A value that is not a number or not a known user is kept as it came from the
                    // server instead of being dropped.
                    if (int.TryParse(field.Value?.ToString(), out int userId) && _usersById.TryGetValue(userId, out IUser<int>? user))
                    {
                        connectorItem.AddFieldValue(itemField.Name, user.FullName);
                    }
                    else
                    {
                        connectorItem.AddFieldValue(itemField.Name, field.Value);
                    }
                    break;
                case Common.ApiConnector.Contracts.FieldDataTypes.LookupList:
                    await _lookupTypesLoadedEvent.WaitAsync(cancellationToken).ConfigureAwait(false);
                    // When the lookup type is not loaded, the field is left out entirely rather
                    // than written as raw ids.
                    if (_lookupTypeOptionsByTypeId.TryGetValue(itemField.LookupTypeId, out IDictionary<int, ILookupValue<int, PickListOption>>? lookupMultiList))
                    {
                        // The server sends the multi-list as a JSON array of option ids, e.g.
                        // "[12,15]" becomes "High,Medium" when both ids are known; a null value is
                        // deserialized from an empty string, and a null result falls back to no
                        // ids.
                        int[] ids = JsonConvert.DeserializeObject<int[]>(field.Value?.ToString() ?? string.Empty) ?? [];
                        StringBuilder value = new();
                        foreach (int id in ids)
                        {
                            // The comma goes before every entry except the first, so no trailing
                            // comma appears; an empty array yields an empty string, which is still
                            // written.
                            if (value.Length > 0)
                            {
                                value.Append(',');
                            }

                            if (lookupMultiList.TryGetValue(id, out ILookupValue<int, PickListOption>? lookupValue))
                            {
                                // An unknown id, or an option without a name, keeps its numeric id
                                // so the position in the list is not lost.
                                value.Append(lookupValue.Value?.Name ?? id.ToString());
                            }
                            else
                            {
                                value.Append(id.ToString());
                            }
                        }

                        connectorItem.AddFieldValue(itemField.Name, value.ToString());
                    }
                    break;
                case Common.ApiConnector.Contracts.FieldDataTypes.Lookup:
                    await _lookupTypesLoadedEvent.WaitAsync(cancellationToken).ConfigureAwait(false);
                    if (_lookupTypeOptionsByTypeId.TryGetValue(itemField.LookupTypeId, out IDictionary<int, ILookupValue<int, PickListOption>>? lookupSingleList))
                    {
                        if (int.TryParse(field.Value?.ToString(), out int lookupId) &&
                            lookupSingleList.TryGetValue(lookupId, out ILookupValue<int, PickListOption>? lookupValue))
                        {
                            connectorItem.AddFieldValue(itemField.Name, lookupValue.Value?.Name ?? field.Value);
                        }
                        else
                        {
                            connectorItem.AddFieldValue(itemField.Name, field.Value);
                        }
                    }
                    break;

                default:

                    // Releases have no dedicated field data type, so they are recognised by the
                    // type name, ignoring case.
                    if (string.Equals(itemField.FieldTypeName, "release", StringComparison.OrdinalIgnoreCase))
                    {
                        if (int.TryParse(field.Value?.ToString(), out int releaseId) &&
                            _releasesById.TryGetValue(releaseId, out string? releaseName))
                        {
                            connectorItem.AddFieldValue(itemField.Name, releaseName);
                        }
                        else
                        {
                            connectorItem.AddFieldValue(itemField.Name, field.Value);
                        }
                    }
                    else
                    {
                        connectorItem.AddFieldValue(itemField.Name, field.Value);
                    }
                    break;
            }

        }


        // The parser is stored under the item id so a later update can restore the descriptor
        // parts that the plain description text does not carry.
        JamaDescriptionParser descriptionParser = new(apiItem.Description);

        connectorItem.Description = descriptionParser.DescriptionText;

        AddDescriptionParsersByExternalId(connectorItem.Id, descriptionParser);

        return connectorItem;
    }

#if OTHER_VERSION // left out (README): needs IApiConnector.TryGetItemTypeByName, IntermediateProperty.IsHierarchyProperty/PropertyDescriptor, DescriptionSinkID, OpenApiExtensions; built: ExecuteUpdateTaskAsync in JamaApiConnector.Rest.cs
    /// <summary>
    /// Writes one changed item back to the server and records its outcome; items not held in the
    /// local cache are skipped without a result.
    /// </summary>
    private async Task ExecuteUpdateTaskAsync(IPropertyWriteTask writeTask,
                                              int apiId,
                                              IReaderData<int> reader,
                                              CancellationToken cancellationToken)
    {
        _logger.Info($"ExecuteUpdateTaskAsync({apiId}) - entering...");
        Stopwatch watch = Stopwatch.StartNew();
        try
        {
            string jamaTypeName = writeTask.MetaInfo.GetInfoTag("JamaType");

            // The target type comes from the mapping's "JamaType" tag; an unknown name aborts the
            // whole update rather than reporting a per-item failure.
            if (reader.ApiConnector.TryGetItemTypeByName(jamaTypeName, out IItemType<int>? apiItemType) == false)
            {
                _logger.Error($"ExecuteUpdateTaskAsync({apiId}) - Mapping: jama type '{jamaTypeName}' does not exists.");
                throw new ApiConnectorException($"[Update] Mapping: jama type '{jamaTypeName}' does not exists.");
            }


            if (_itemsById.TryGetValue(apiId, out IItem<int>? jamaItem) && jamaItem is JamaItem item)
            {
                // The server item keeps its type, so a mapping that resolves to another type is an
                // error, not a conversion; the comparison is case-sensitive.
                if (!jamaTypeName.Equals(item.ItemType.Name))
                {
                    _logger.Error($"ExecuteUpdateTaskAsync({apiId}) - Mapping: existing jama item is of type '{item.ItemType.Name}', but mapping resolves to '{jamaTypeName}'.");
                    throw new ApiConnectorException($"[Update] Mapping: existing jama item is of type '{item.ItemType.Name}', but mapping resolves to '{jamaTypeName}'");
                }

                // Hierarchy properties are handled by the sort and hierarchy service after the
                // put, so they are kept out of the field values.
                List<IntermediateProperty> intermediateProperties = writeTask.IntermediateProperties.Where(ip => !ip.IsHierarchyProperty).ToList();

                // the UMI core will write a new generated description value back to the intermediate object after selecting the description from all matching property descriptors
                // before this happens, we need to make sure we preserve the orignally parsed jama descriptor values. we also need to adjust the jama version in the descriptor string if necessary
                // (if this wasn't done, we would cause the original path/sort/definition of child rank/file attachment descriptors to be lost when jama sees that the version in the descriptor doesn't
                //  match the item's version)
                if (TryGetDescriptionParsersByExternalId(item.Id, out IDescriptionParser? builder))
                {
                    // The core later overwrites the description with a freshly generated value, so
                    // the parsed descriptor parts are merged in here first; otherwise the original
                    // path, sort, child rank and attachment descriptors would be lost.
                    int descIndex = intermediateProperties.FindIndex(ip => string.Equals(DescriptionSinkID, ip.PropertyDescriptor.SinkId));
                    if (descIndex > -1)
                    {
                        IntermediateProperty intProp = intermediateProperties[descIndex];
                        builder.UpdateDescriptionText(intProp.Value);
                        intermediateProperties[descIndex] = intProp.WithValue(builder.GenerateDescriptionValue());
                    }
                }

                // ToDictionary throws if two properties share a sink id, differing only in case
                // included.
                Dictionary<string, string> intermediatePropertyValuesBySinkId = intermediateProperties.ToDictionary(ip => ip.PropertyDescriptor.SinkId,
                                                                                                                    ip => ip.Value,
                                                                                                                    StringComparer.OrdinalIgnoreCase);

                JamaFieldValueHandler fieldValueHandler = new(apiItemType,
                                                              _usersById,
                                                              _lookupTypeOptionsByTypeId,
                                                              _releasesById,
                                                              false);

                Dictionary<string, object?> itemData = fieldValueHandler.PrepareValuesForUpdate(intermediatePropertyValuesBySinkId,
                                                                                                item);

                // When the task carries no deleted-on property and the owner is known to the
                // reader, the item is treated as undeleted and its deleted state is reset.
                if (writeTask.IntermediateProperties.Any(ip => string.Equals(OpenApiExtensions.Model.Constants.DeletedOnSinkId, ip.PropertyDescriptor.SinkId))==false &&
                    reader.InternalToExternalIds.TryGetValue(writeTask.IntermediateObjectOwnerGuid.Id, out int external))
                {
                    ResetStateOnUndelete(item, external, fieldValueHandler, itemData);
                }

                RequestLocation location = GetRequestLocation(writeTask.IntermediateObjectOwnerGuid.Id, reader);

                RequestItem requestItem = new(null,
                                              _jamaProjectId,
                                              apiItemType.Id,
                                              0,
                                              location,
                                              itemData);

                try
                {
                    OperationResult operationResult = await _jamaRestClient.PutItemAsync(apiId, requestItem, cancellationToken);

                    // A failed result is recorded and ends this task without touching hierarchy or
                    // sort order.
                    if (!operationResult.IsSuccess)
                    {
                        _logger.Warn($"ExecuteUpdateTaskAsync({apiId}) - error updating item: {operationResult.ErrorMessage}");
                        AddSyncResult(new SyncItemResult<int>(apiId,
                                                              writeTask.IntermediateObjectGuid.Id,
                                                              jamaItem.Name,
                                                              jamaItem.ItemType.Name,
                                                              operationResult.ErrorMessage,
                                                              SyncOperation.Update,
                                                              Common.ApiConnector.SyncResult.Failed));
                        return;
                    }

                    // Hierarchy and sort changes are queued only after the field update succeeded.
                    await _sortAndHierarchyService.AddItemAsync(writeTask, cancellationToken);
                    string itemName = jamaItem.Name;
                    if (itemData.TryGetValue("name", out object? name))
                    {
                        // The name sent to the server wins over the cached one so results show the
                        // new name.
                        itemName = name?.ToString() ?? null!;
                    }
                    // Field warnings mean some values could not be written although the put
                    // succeeded; each is reported as a failure next to the overall success.
                    foreach (string warning in fieldValueHandler.FieldWarnings)
                    {
                        AddSyncResult(new SyncItemResult<int>(apiId,
                                          writeTask.IntermediateObjectGuid.Id,
                                          itemName,
                                          jamaItem.ItemType.Name,
                                          warning,
                                          SyncOperation.Update,
                                          Common.ApiConnector.SyncResult.Failed));
                    }
                    AddSyncResult(new SyncItemResult<int>(apiId,
                                      writeTask.IntermediateObjectGuid.Id,
                                      itemName,
                                      jamaItem.ItemType.Name,
                                      SyncOperation.Update,
                                      Common.ApiConnector.SyncResult.Success));
                }
                catch (ApiException ex)
                {
                    _logger.Error(ex, $"ExecuteUpdateTaskAsync({apiId}) - error updating item.");
                    Common.ApiConnector.SyncResult syncResult = EvaluateApiException(ex);
                    // The result is recorded only when the item is still in the cache, using its
                    // cached name.
                    if (_itemsById.TryGetValue(apiId, out IItem<int>? item2))
                    {
                        AddSyncResult(new SyncItemResult<int>(apiId,
                                                              writeTask.IntermediateObjectGuid.Id,
                                                              item2.Name,
                                                              item2.ItemType.Name,
                                                              SyncOperation.Update,
                                                              syncResult));
                    }

                    // Only retryable errors propagate; other API errors end with the recorded
                    // result. A 404 is turned into a message naming the vanished item instead of a
                    // retry.
                    if (syncResult == Common.ApiConnector.SyncResult.Retry)
                    {
                        if (ex.ErrorCode == 404)
                        {
                            throw new ApiConnectorException($"Item '{jamaItem.Name}' with id {apiId} does not exist anymore.");
                        }
                        throw;
                    }
                }
            }
        }
        finally
        {
            Stopwatch sw = watch;
            _logger.Info($"ExecuteUpdateTaskAsync({apiId}) - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }
#endif
}
