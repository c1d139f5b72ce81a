using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Polarion.Components;
using AlraNex.Connect.Polarion.Components.Models;
using AlraNex.Connect.Polarion.Components.RestApi;
using AlraNex.Connect.Polarion.Components.RestApi.Client;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Documents;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Sort;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Polarion.WeltaTro.Adapter.Common;
#endif
using MelteBex.WeltaTro.Adapters;
using WorkItem = AlraNex.Connect.Polarion.Components.RestApi.Model.WorkItem;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using NLog;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector
{
    public partial class PolarionRestApiConnector : PolarionApiConnector<EnumOption>
    {
    #region update
        /// <summary>
        /// Writes one custom field into the request according to its declared type. It returns true
        /// when the request should be sent. A parse failure adds a message and leaves the field
        /// out.
        /// </summary>
        private bool SetCustomFieldValue(ItemRequest request, string fieldName, string value, IItemField<string> field, List<string> messages)
        {
            string fieldValue = value;
            bool isSet = false;
            switch (field.FieldType)
            {
                case FieldDataTypes.String:
                    request.AddAttributeValue(field.Id, fieldValue);
                    isSet = true;
                    break;
                case FieldDataTypes.Xhtml:
                    // A field type named "text" is sent as plain text. Every other type name is
                    // passed on unchanged as the content type.
                    Description description = field.FieldTypeName == "text"
                        ? ValueToText(fieldValue, "text/plain")
                        : ValueToText(fieldValue, field.FieldTypeName);

                    request.AddAttributeValue(field.Id, description);
                    isSet = true;
                    break;
                case FieldDataTypes.Lookup:
                case FieldDataTypes.LookupList:
                    // Lookup and multi-select fields need their option list to turn display names
                    // into ids.
                    if (field is not RestPolarionLookupField lookupField)
                        throw new ApiConnectorException("ItemLookupField '" + field?.GetType().Name +
                                                        "' is not of type RestPolarionLookupField");
                    
                    if (field.FieldType == FieldDataTypes.Lookup)
                    {
                        string lookupId = string.Empty;
                        if (fieldValue != null)
                        {
                            var byName = lookupField.Lookups.FirstOrDefault(lookup => lookup.Value.Name == fieldValue);
                            if (byName != null)
                                lookupId = byName.Value.Id;
                        }

                        // not found by name, fall back to the empty option
                        if (string.IsNullOrEmpty(lookupId))
                        {
                            var emptyLookup = lookupField.Lookups.FirstOrDefault(lookup => lookup.Value.Name == string.Empty);
                            if (emptyLookup != null)
                                lookupId = emptyLookup.Value.Id;
                        }

                        request.AddAttributeValue(lookupField.Id, lookupId);
                    }
                    else
                    {
                        // if empty the input file was not updated with default enum values (ApplyDefaults) or
                        // value in Enumeration shall be explicitly deleted
                        List<string> lookupIds = new();
                        if (fieldValue != null)
                        {
                            string[] names = fieldValue.Split(",", StringSplitOptions.RemoveEmptyEntries |
                                                      StringSplitOptions.TrimEntries);

                            for (int index = 0; index < names.Length; index++)
                            {
                                string name = names[index];
                                // Each comma-separated name is matched exactly against the option
                                // names, so "Low, High" becomes the names "Low" and "High" after
                                // trimming, and an empty entry such as the one in "Low,,High" is
                                // dropped before lookup.
                                var option = lookupField.Lookups.FirstOrDefault(lookup => lookup.Value.Name == name)!;
                                if (option != null)
                                {
                                    lookupIds.Add(option.Value.Id);
                                }
                                else
                                {
                                    // Unknown names are skipped, so the remaining names are still
                                    // written. The message goes to the log and, when a list is
                                    // supplied, back to the caller.
                                    var message = $"Field: {fieldName} ({lookupField.FieldType} {lookupField.LookupTypeId}) Value: '{fieldValue}' - enum value '{name}' not found.";
                                    _logger.Warn("SetCustomFieldValue - " + message);
                                    messages?.Add(message);
                                }
                            }
                        }

                        // If no name resolved, including a null or empty input, the list is given
                        // the option whose name is empty, so the field is cleared rather than left
                        // as it was. If no such option exists, an empty id list is sent.
                        if (lookupIds.Count == 0)
                        {
                            var emptyOption = lookupField.Lookups.FirstOrDefault(lookup => lookup.Value.Name == string.Empty);
                            if (emptyOption != null)
                            {
                                // delete enum values
                                lookupIds.Add(emptyOption.Value.Id);
                            }
                        }

                        request.AddAttributeValue(lookupField.Id, lookupIds);
                    }

                    isSet = true;
                    break;
                case FieldDataTypes.Link:
                    request.AddAttributeValue(field.Id, fieldValue);
                    isSet = true;
                    break;
                case FieldDataTypes.Time:
                    // Time, date and datetime values are parsed with the invariant culture, so the
                    // result does not depend on the machine locale.
                    if (TimeOnly.TryParse(fieldValue, CultureInfo.InvariantCulture, out TimeOnly time))
                    {
                        request.AddAttributeValue(field.Id, time);
                        isSet = true;
                    }
                    else
                    {
                        messages.Add($"'{fieldName}'-fieldValue '{fieldValue}' is not a time-value.");                        
                    }

                    break;
                case FieldDataTypes.Date:
                    if (DateOnly.TryParseExact(fieldValue, "YYYY.MM.dd", out DateOnly date) ||
                        DateOnly.TryParse(fieldValue, CultureInfo.InvariantCulture, out date))
                    {
                        request.AddAttributeValue(field.Id, date);
                        isSet = true;
                    }
                    else
                    {
                        messages.Add($"'{fieldName}'-fieldValue '{fieldValue}' is not a date-value.");                        
                    }

                    break;
                case FieldDataTypes.Datetime:
                    if (DateTime.TryParse(fieldValue, CultureInfo.InvariantCulture, out DateTime dateTime))
                    {
                        request.AddAttributeValue(field.Id, dateTime);
                        isSet = true;
                    }
                    else
                    {
                        messages.Add($"'{fieldName}'-fieldValue '{fieldValue}' is not a datetime-value.");                        
                    }

                    break;
                case FieldDataTypes.Boolean:
                    if (bool.TryParse(fieldValue, out bool boolValue))
                    {
                        request.AddAttributeValue(field.Id, boolValue);
                        isSet = true;
                    }
                    else
                    {
                        messages.Add($"'{fieldName}'-fieldValue '{fieldValue}' is not a boolean-value.");                        
                    }

                    break;
                case FieldDataTypes.Integer:
                    if (int.TryParse(fieldValue, CultureInfo.InvariantCulture, out int intValue))
                    {
                        request.AddAttributeValue(field.Id, intValue);
                        isSet = true;
                    }
                    else
                    {
                        messages.Add($"'{fieldName}'-fieldValue '{fieldValue}' is not an int-value.");
                    }
                    break;
                case FieldDataTypes.Float:
                    if (float.TryParse(fieldValue, CultureInfo.InvariantCulture, out float floatValue))
                    {
                        request.AddAttributeValue(field.Id, floatValue);
                        isSet = true;
                    }
                    else
                    {
                        messages.Add($"'{fieldName}'-fieldValue '{fieldValue}' is not an float-value.");
                    }
                    break;
                default:
                    isSet = false;
                    break;
            }

            return isSet;
        }

#if OTHER_VERSION // left out (README): needs IPropertyWriteTask.ChangedFields, IFieldWriteTask, FieldMappings, _restPolarionApi, _credentials; built: ExecuteUpdateTaskAsync in PolarionRestApiConnector.Rest.cs
        protected override async Task ExecuteUpdateTaskAsync(string externalId, IPropertyWriteTask updateTask,
            IReaderData<string> readerData, CancellationToken token)
        {
            if (string.IsNullOrEmpty(externalId))
                throw new ApiConnectorException("No externalId in ApiConnector.ExecuteUpdateTaskAsync()");

            // The current item is read first so that title and description can be compared and
            // left out of the patch when they are unchanged.
            var workItem = await GetWorkItemAsync(new KeyWorkItem(externalId), CancellationToken.None) ??
                           throw new ApiConnectorException("Update workItem '" + externalId + "' not found");

            List<string> list = new();
            bool isUpdatedRequired = false;
            ItemRequest itemRequest = new(externalId);
            if (updateTask.ChangedFields == null)
                return;
            foreach (IFieldWriteTask task in updateTask.ChangedFields)
            {
                // The flags are OR-ed so that one changed field is enough to send the patch. Every
                // field still runs, so all warnings are collected.
                isUpdatedRequired |= SetFieldValue(itemRequest, task.Name, task.NewValue,
                    FieldMappings.FirstOrDefault(m => m.Key == task.FieldType).Value, list, workItem);
            }

            if (isUpdatedRequired)
            {
                var response = await base._restPolarionApi.PatchWorkItemAsync(itemRequest, CancellationToken.None);
                
                if (list.Any())
                    _logger.Warn("SetCustomFieldValue - Item " + externalId + ": " + string.Join(", ", list));

                if (response.StatusCode != HttpStatusCode.OK)
                {
                    _logger.Warn("PatchWorkItemAsync - Item " + externalId + ": " +
                                 string.Join(", ", list));
                }
                else
                {
                    // After a successful patch, the enum options of the returned item are read
                    // again so the cached options match the server state.
                    await ReadEnumOptionsAsync(_credentials.ProjectId, (RestPolarionItem)response.PolarionItem, CancellationToken.None);
                }
            }
            else
            {
                // No patch is sent when no field produced a value, for example when every value
                // failed to parse or every native field was read-only.
                _logger.Warn("PatchWorkItemAsync - Nothing to item update: " + externalId + " " + (list.Any() ? ": " + string.Join(", ", list) : ""));
            }
        }
#endif

        private bool SetFieldValue(ItemRequest request, string fieldName, string value, IItemField<string> field, List<string> messages, RestPolarionItem item)
        {
            ItemRequest itemRequest = request;
            string fieldValue = value;
            bool isSet = false;

            // A field name that parses as a NativeField is treated as a built-in attribute. Every
            // other name is handled as a custom field through its field definition.
            if (Enum.TryParse<NativeField>(fieldName, out NativeField nativeField))
            {
                switch (nativeField)
                {
                    case NativeField.description:
                        if (item != null)
                        {
                            // The stored description is wrapped as HTML so that it compares with
                            // the new value in the same Description form. Equality therefore
                            // depends on how Description compares its instances.
                            var currentDescription = new Description()
                            {
                                Type = "text/html", Value = item.Description
                            };

                            isSet = SetIfChanged(currentDescription,
                                ValueToText(fieldValue, "text/html"),
                                newDescription => { itemRequest.AddAttributeValue(nameof(NativeField.description), newDescription); });
                        }
                        else
                        {
                            itemRequest.AddAttributeValue(nameof(NativeField.description), ValueToText(fieldValue, "text/html"));
                            isSet = true;
                        }

                        break;
                    case NativeField.title:
                        if (item != null)
                        {
                            isSet = SetIfChanged(item.Name, fieldValue, newTitle => { itemRequest.AddAttributeValue(nameof(NativeField.title), newTitle); });
                        }
                        else
                        {
                            itemRequest.AddAttributeValue(nameof(NativeField.title), fieldValue);
                            isSet = true;
                        }

                        break;
                    case NativeField.status:
                    case NativeField.assignee:
                    case NativeField.priority:
                    case NativeField.severity:
                        if (field is RestPolarionLookupField lookupField)
                        {
                            // A value that matches no option name is dropped silently and the
                            // field does not count as set.
                            var lookup = lookupField.Lookups.FirstOrDefault(option => option.Value.Name == fieldValue);
                            if (lookup != null)
                            {
                                itemRequest.AddAttributeValue(nativeField.ToString(), lookup.Value.Id);
                                isSet = true;
                            }
                        }

                        break;
                    // These attributes are managed by the server and are never written, so they
                    // never mark the item for update.
                    case NativeField.author:
                    case NativeField.created:
                    case NativeField.id:
                    case NativeField.project:
                    case NativeField.type:
                    case NativeField.updated:
                        break;
                    default:
                        // This exception fires only for a numeric field name outside the declared
                        // enum values, because Enum.TryParse also accepts numbers.
                        if (!Enum.IsDefined(nativeField))
                            throw new NotSupportedException($"Field '{fieldName}' is not handled");

                        _logger.Warn($"SetFieldValue() - modification of field '{fieldName}' is not supported");
                        break;
                }
            }
            else
            {
                isSet = SetCustomFieldValue(itemRequest, fieldName, fieldValue, field, messages);
            }

            return isSet;
        }

        /// <summary>
        /// Calls setValue and reports true only when the default equality comparer sees the values
        /// as different.
        /// </summary>
        private bool SetIfChanged<T>(T currentValue, T newValue, Action<T> setValue)
        {
            if (!EqualityComparer<T>.Default.Equals(currentValue, newValue))
            {
                setValue(newValue);
                return true;
            }

            return false;
        }
    #endregion

#if OTHER_VERSION // left out (README): needs IWriteTask.Clazz, _restPolarionApi; built: ExecuteDeleteTaskAsync in PolarionRestApiConnector.Rest.cs
    protected override async Task ExecuteDeleteTaskAsync(IWriteTask deleteTask, IReaderData<string> readerData, CancellationToken token)
    {
        // The indexer throws when the class was never mapped to an external id.
        var externalId = readerData.InternalToExternalIds[deleteTask.Clazz.UniqueId];
        _logger.Info($"Deleting workItem-ID: {externalId} ...");

        _ = await _restPolarionApi.DeleteWorkItemAsync(new KeyWorkItem(externalId), token);

        _logger.Info($"    .      Done");
    }
#endif

#if OTHER_VERSION // repeat of SetNewParentAsync in PolarionRestApiConnector.ParentsAndLinks.cs
    protected async Task<bool> SetNewParentAsync(KeyWorkItem childKey, KeyWorkItem parentKey,
        CancellationToken token)
    {
        await _restPolarionApi.PostParentLinkAsync(childKey, parentKey, token);
        return true;
    }
#endif


#if OTHER_VERSION // left out (README): needs IWriteTask.Clazz/ObjectUniqueId/MultiClazzValues/Data, FileWithPattern, _restPolarionApi, _uploadService; built: ExecuteDiagramImageUpdateAsync in PolarionRestApiConnector.Rest.cs
        public override async Task ExecuteDiagramImageUpdateAsync(IWriteTask task, IReaderData<string> readerData, CancellationToken token)
        {
            var externalId = readerData.InternalToExternalIds[task.Clazz.UniqueId];
            var diagramKey = readerData.InternalToExternalIds[task.ObjectUniqueId];
            // The description text has its inner links brought into link format before it replaces
            // the item description, and the task fails when no value is present.
            var workItemValue = task.MultiClazzValues.FirstOrDefault()?.PropertyValue.Value?.CheckInnerLinkFormat(readerData)
                                ?? throw new ApiConnectorException("workItemLinkedValue required diagramTypes: " + task.ObjectUniqueId);

            if (task.Data is not FileWithPattern fileWithPattern)
                throw new ApiConnectorException("No fileWithPattern found for task: " + externalId);

            var itemRequest = new ItemRequest(externalId);
            itemRequest.AddAttributeValue(nameof(NativeField.description), ValueToText(workItemValue!, "text/html"));

            var response = await _restPolarionApi.PatchWorkItemAsync(itemRequest, token);
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                throw new ApiConnectorException("Patch workitem failed for: " + externalId);
            }

            // The image is uploaded only after the description patch has been accepted.
            await _uploadService.UploadDiagramAsync(externalId, diagramKey, fileWithPattern.File, token);

            _logger.Info($"    .      Done");
        }
#endif

#if OTHER_VERSION // left out (README): needs _restPolarionApi, AttachmentItem.Title; nothing built calls it
        private async Task<AttachmentItem?> GetAttachmentByTitleAsync(KeyWorkItem key, string title, CancellationToken token)
        {
            SortedDictionary<string, AttachmentItem> attachments = await _restPolarionApi.AttachmentsGetAllByWorkItemIdAsync(key, token);
            // An attachment matches when the requested title begins with the attachment title, so
            // "diagram.png" matches an attachment titled "diagram". The first match in key order
            // is returned.
            return attachments.FirstOrDefault(attachment => title.StartsWith(attachment.Value.Title)).Value;
        }
#endif

        private static (int, int) GetImageSize(string path)
        {
            float width = float.NaN;
            float height = float.NaN;

            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                using (Image image = Image.FromStream(stream, false, false))
                {
                    width = image.PhysicalDimension.Width;
                    height = image.PhysicalDimension.Height;
                    float horizontalResolution = image.HorizontalResolution;
                    float verticalResolution = image.VerticalResolution;
                }
            }

            if (width != float.NaN && height != float.NaN)
            {
                return (Convert.ToInt32(width), Convert.ToInt32(height));
            }

            return ValueTuple.Create(-1, -1);
        }

        private string GetExternalId(IReaderData<string> readerData, string internalId)
        {
            string? externalId;
            // A null internal id is looked up as an empty string, and any unmapped id yields an
            // empty string instead of an exception.
            if (!readerData.InternalToExternalIds.TryGetValue(internalId ?? "", out externalId))
            {
                return "";
            }


            return externalId;
        }

#if OTHER_VERSION // left out (README): needs IWriteTask.TaskType/ObjectUniqueId/MultiClazzValues/AssocId, KeyPath, EnumConverter, CallWriteTask, CreateUpdateDiagramTask, _linkService; built: SyncReferencesAsync in PolarionRestApiConnector.Rest.cs
        public override async Task SyncReferencesAsync(IEnumerable<IWriteTask> tasks, IReaderData<string> readerData,
            CancellationToken cancellationToken)
        {
            IEnumerable<IWriteTask> list = tasks.Where(n =>
                n.TaskType == TaskType.RelationAdd || n.TaskType == TaskType.RelationDelete);

            _logger.Debug("SyncReferences() - tasks: " + tasks.Count() + " - " + list.Count() + " tested");

            // sync relations from text-fields
            foreach (IWriteTask item in list.ToList())
            {
                var assignedFromObjectByAssociation = readerData.GetAssignedFromObjectByAssociation(item.ObjectUniqueId);
                // Relations whose source object has no external id are skipped, because no link
                // can be created on an item that does not exist on the server.
                if (!readerData.InternalToExternalIds.TryGetValue(
                        assignedFromObjectByAssociation, out
                        string? externalId) ||
                    string.IsNullOrEmpty(externalId))
                {
                    continue;
                }

                string text = item.MultiClazzValues.FirstOrDefault()?.PropertyValue.Value?.CheckInnerLinkFormat(readerData)!;
                if (text != null)
                {
                    // Only text that refers to document scope is searched for anchors. Each anchor
                    // whose href ends in ".../documentKey/workItemKey" produces one diagram update
                    // task.
                    if (text.Contains("scope=document"))
                    {
                        var pattern = @"<a [^>]*href=""[^""]*\/(?<documentKey>[^\/""]+)\/(?<workItemKey>[a-zA-Z0-9_-]+)""[^>]*>(?<linkName>[^<]+)<\/a>";
                        var regex = new Regex(pattern, RegexOptions.IgnoreCase);
                         
                        Match match = regex.Match(text);
                        while (match.Success)
                        {
                            _logger.Debug($"Diagram linking from documentKey: '{match.Groups["documentKey"].Value}' workItem '{externalId}' -> '{match.Groups["workItemKey"].Value}' matches: [{match.Groups}]");

                            // Anchors that point to items unknown to this run are logged and
                            // skipped, and the scan carries on with the next anchor.
                            if (!readerData.ExternalToInternalIds.TryGetValue(match.Groups["workItemKey"].Value, out var id))
                            {
                                _logger.Warn($"InternalIds for ExternalId: '{match.Groups["workItemKey"].Value}' not found");
                                match = match.NextMatch();
                                continue;
                            }
                            
                            var task = CreateUpdateDiagramTask(match.Groups["documentKey"].Value, id, item.ObjectUniqueId);
                            await CallWriteTask(externalId, task, readerData, cancellationToken);

                            match = match.NextMatch();
                        }
                    }
                }

                // The relation link is created after the text links have been processed, and only
                // for add tasks. Delete tasks only trigger the text scan.
                if (item.TaskType == TaskType.RelationAdd)
                {
                    var key = new KeyWorkItem(externalId);
                    var path = new KeyPath();
                    var relationType =
                        EnumConverter.ConvertAssociationToRole(item.AssocId!); // e.g relates_to, is_commented_by

                    await _linkService.CreateLinkAsync(key, path, relationType, text,
                        cancellationToken: cancellationToken);
                }
            }
        }
#endif

#if OTHER_VERSION // left out (README): needs KeyPath, RoleNames, _linkService; nothing built calls it
        private async Task<bool> CreateRoleLinkAsync(KeyWorkItem sourceKey, KeyWorkItem targetKey, string role, CancellationToken token)
        {
            KeyWorkItem source = sourceKey;
            KeyWorkItem target = targetKey;
            // A parent role creates a parent link from source to target. Header and text-follower
            // roles are stored on the target with the source as the opposite end.
            if (role == RoleNames.Parent.ToString())
            {
                await _linkService.CreateParentLinkAsync(source, target, token);
                return true;
            }
            else if (role == RoleNames.Header.ToString() || role == RoleNames.TextLinkFollower.ToString())
            {
                await _linkService.CreateLinkAsync(target, new KeyPath() { Key = source, RoleOpposite = role }, role, cancellationToken: token);
                return true;
            }

            _logger.Warn("unsupported link type: " + role + " from: " + sourceKey + " to: " + targetKey);
            return false;
        }
#endif

#if OTHER_VERSION // left out (README): needs _restPolarionApi (a work item read by id alone); nothing built calls it
        /// <summary>
        /// key: project/system/TL-42
        /// </summary>
        private async Task<WorkItem?> GetWorkItemByKeyPathAsync(string key, CancellationToken token)
        {
            // Only the segment after the last slash is used, so "project/system/TL-42" is looked
            // up as "TL-42". A key without a slash is used whole.
            int index = key.LastIndexOf('/');
            string id = key.Substring(index + 1);
            return await _restPolarionApi.GetWorkItemByIdAsync(id, token);
        }
#endif

        private async Task<WorkItem> GetWorkItemAsync(KeyWorkItem key, CancellationToken token)
        {
            WorkItem workItem = (await _polarionRestClient.GetWorkItemByKeyAsync(key, null, token)).Item;
            return workItem;
        }

#if OTHER_VERSION // left out (README): needs _configuration, _credentials, ItemRequest.AddAttributeCustomValue, _restPolarionApi; built: CreateEALinkAsync in PolarionRestApiConnector.Rest.cs
        protected override async Task<bool> CreateEALinkAsync(string itemKey, string eaGuid, CancellationToken cancellationToken)
        {
            // The indexer throws when the current project has no configuration entry.
            string processOrSubDomainName = _configuration.ExternalProjectConfig[_credentials.ProjectId].ProcessOrSubDomainName;
            
            // The sub-domain is taken from the first configured project whose Polarion sub-domain
            // equals this project's process name. When no project matches, the mapping key is
            // omitted.
            var weltaTroSubDomain = _configuration.ExternalProjectConfig.FirstOrDefault(d => d.Value.PolarionSubDomainName == processOrSubDomainName).Value?.WeltatroSubDomainName;
            
            ItemRequest itemRequest = new ItemRequest(itemKey);
            itemRequest.AddAttributeCustomValue("ea_guid", eaGuid);
            if (!string.IsNullOrEmpty(weltaTroSubDomain))
            {
                itemRequest.AddAttributeCustomValue("mappingKey", new
                {
                    key = $"{processOrSubDomainName}/{weltaTroSubDomain}",
                    value = eaGuid
                });
            }

            HttpStatusCode statusCode = (await _restPolarionApi.PatchWorkItemAsync(itemRequest, cancellationToken)).StatusCode;
            // Both 200 and 204 count as success for this patch.
            return statusCode == HttpStatusCode.OK || statusCode == HttpStatusCode.NoContent;
        }
#endif

        public override Task SyncSortAndHierarchyAsync(CancellationToken token = default)
        {
            return _polarionRestSortAndHierarchyService.SyncSortOrderAndHierarchyAsync(true, token);
        }

#if OTHER_VERSION // left out (README): needs PolarionModelReader<,,>, ItemIgnoredException<>, IReaderData.IgnoredItems/InitialTasks, RestPolarionItem.EnumOptions, _mapper, _configuration, _credentials; nothing built calls it
        private async Task AddInitialTasksAsync(string projectId, IEnumerable<WorkItem> workItems, IReaderData<string> readerData,
            List<IWriteTask> tasks, bool stopOnIgnored, CancellationToken token)
        {
            foreach (WorkItem workItem in workItems)
            {
                RestPolarionItem restPolarionItem = await CreateRestPolarionItemAsync(projectId, workItem, token);
                restPolarionItem.EnumOptions = base.Context.ReadCachedEnumOptions(restPolarionItem);
                PolarionModelReader<EnumOption, RestPolarionLookupField, RestPolarionItem> polarionModelReader =
                    new PolarionModelReader<EnumOption, RestPolarionLookupField, RestPolarionItem>(_mapper,
                        _configuration, new List<RestPolarionItem> { restPolarionItem }, _credentials, readerData);

                IReaderData<string> itemReaderData = await polarionModelReader.ToReaderDataAsync(CancellationToken.None);
                // The loop stops at the first ignored item, so any work items after it add no
                // tasks in this call.
                if (itemReaderData.IgnoredItems.Any())
                {
                    ItemIgnoredException<string> ignoredException = itemReaderData.IgnoredItems.First();
                    _logger.Warn(
                        "WorkItem '" + ignoredException.ExternalId + "' ignored because of: " +
                        ignoredException.Message);
                    break;
                }

                // Tasks whose class carries an API attribute key listed in ExcludedFromLoad are
                // dropped.
                IEnumerable<IWriteTask> enumerable = itemReaderData.InitialTasks.Where(t =>
                    !_configuration.ExcludedFromLoad.Contains(t?.Clazz?.AdditionalData?["API_ATTRIBUTE_KEY"]));
                tasks.AddRange(enumerable);
            }
        }
#endif

#if OTHER_VERSION // left out (README): needs _restPolarionApi, LinkedWorkItems, RolesItem, DocumentRoles, WorkItem.TryGetValue/GetValue; only the left-out AddInitialTasksAsync calls it
        private async Task<RestPolarionItem> CreateRestPolarionItemAsync(string projectId, WorkItem workItem, CancellationToken token)
        {
            workItem.TryGetValue("key", out string? key);
            List<AttachmentItem> list = await _restPolarionApi.AttachmentsGetAllAsync(projectId, workItem.Id, token);
            string? role = workItem.GetValue<LinkedWorkItems?>("linkedWorkItems")?.Data.FirstOrDefault()?
                .AttributesBag.GetValue<string>("role");
            RolesItem rolesItem = workItem.GetValue<RolesItem>("roles");
            // When the roles data is missing, the item gets DocumentRoles.Empty, so later code
            // never sees null roles.
            DocumentRoles roles = ((rolesItem != null) ? rolesItem.Data : null) ?? DocumentRoles.Empty;

            // The item key is prefixed with the project id, for example "proj/TL-42".
            return new RestPolarionItem($"{projectId}/{key}", workItem, list, role, roles);
        }
#endif

        public static Description ValueToText(string value, string fieldTypeName) =>
            new Description
            {
                Value = value ?? string.Empty,
                Type = fieldTypeName,
            };

#if OTHER_VERSION // left out (README): needs _restPolarionApi, Api, KeyWorkItem.Key; nothing built calls it
        private async Task UpdateDiagramSizeAsync(string imagePath, KeyWorkItem key, string diagramType)
        {
            (int, int) size = GetImageSize(imagePath);
            // Produces text such as diagramtype="x";width=800;height=600; from the measured image
            // size.
            string text = "diagramtype=\"" + diagramType + "\";width=" + size.Item1 + ";height=" + size.Item2 + ";";
            ItemRequest itemRequest = new ItemRequest(key.Key);
            itemRequest.AddAttributeValue(Api.EA_GUID, text);
            await _restPolarionApi.PatchWorkItemAsync(itemRequest);
        }
#endif

#if OTHER_VERSION // left out (README): needs FieldMappings; built: ReadEnumOptionsAsync in PolarionRestApiConnector.Rest.cs
        protected override Task ReadEnumOptionsAsync(string projectId, IPolarionItem polarionItem,
            CancellationToken cancellationToken)
        {
            IEnumerable<IItemFieldValue<string>> fields = polarionItem.FieldValues
                .Where(f => FieldMappings.ContainsKey(f.Field.FieldType) && f.Value != null);

            foreach (var fieldValue in fields)
            {
                cancellationToken.ThrowIfCancellationRequested();

                LookupEnumOptionValue(polarionItem, fieldValue, cancellationToken);
            }

            return Task.CompletedTask;
        }
#endif
    }
}
