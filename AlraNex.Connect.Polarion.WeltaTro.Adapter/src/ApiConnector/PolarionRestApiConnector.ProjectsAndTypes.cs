using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Polarion.Components;
using AlraNex.Connect.Polarion.Components.Documents;
using AlraNex.Connect.Polarion.Components.RestApi;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.Credentials;
using MelteBex.WeltaTro.Contracts;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Contracts.Credential;
#endif
using System.Collections.Generic;
using System.Threading;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector;

public partial class PolarionRestApiConnector : PolarionApiConnector<Components.RestApi.Model.EnumOption>, IPolarionApiConnector
{
    public async Task<IApiConnector<string>> GetApiConnectorAsync(string rootId, CancellationToken cancellationToken)
    {
        // Serialises creation per rootId, so concurrent callers for the same project build one
        // connector instead of racing; the cache is re-checked under the lock.
        using var _ = await _getApiConnectorLock.LockAsync(cancellationToken).ConfigureAwait(false);

        if (TryGetApiConnector(rootId, out IApiConnector<string>? result))
        {
            return result;
        }        

        _logger.Info($"GetApiConnectorAsync({rootId}) - get external api connector for rootId...");
        // Cloned so the per-project ExternalId and empty DocumentSetting do not alter this
        // connector's own settings.
        var rootSetting = ((PolarionRestApiSetting)_settings).Clone<PolarionRestApiSetting>();
        rootSetting.ExternalId = rootId.ToString();
        rootSetting.DocumentSetting = new DocumentConfiguration();
        var rootApiConnector = (PolarionRestApiConnector)_rootApiConnector;
        var rootConnector =
            new PolarionRestApiConnector(rootSetting,
                                         (IAuthenticationProvider)_authenticationProvider,
                                         null,
                                         rootSetting.ObsoleteItemsName,
                                         rootApiConnector,
                                         _isExport,
                                         null,
                                         null);
        // Project info is loaded before the connector is cached, so other callers only ever get a
        // connector that finished loading; if loading throws, nothing is cached and the next call
        // retries.
        await rootConnector.LoadProjectAndTypesAsync(rootId, null, cancellationToken);
        TryAddApiConnector(rootId, rootConnector);
        return rootConnector;
    }

    public async Task<string> GetDiagramDataAsync(string itemId, CancellationToken cancellationToken)
    {
        // Without a document configuration, or when the lookup fails, the result is an empty
        // string rather than an error.
        if (_documentConfiguration.IsConfigured)
        {
            var result = await _polarionRestClient.GetDocumentAsync(itemId, _documentConfiguration, cancellationToken);
            if (result.State == AlraNex.Connect.Common.Net.OperationResultState.Success)
            {
                return result.Item?.Attributes.Title ?? string.Empty;
            }
        }

        return string.Empty;
    }

    public async Task<AttachmentItem?> GetDiagramAttachmentAsync(Components.RestApi.Contract.KeyWorkItem keyWorkItem, string diagramGuid, CancellationToken cancellationToken)
    {
        AttachmentItem? result = null;
        var attachmentsResult = await _polarionRestClient.GetAttachmentsByWorkItemAsync(keyWorkItem, cancellationToken);
        // The first attachment whose diagram GUID matches exactly (ordinal, case-sensitive) wins;
        // null means none matched.
        foreach (var attachment in attachmentsResult.Items)
        {
            if (attachment.Attributes.GetDiagramGuid().Equals(diagramGuid))
            {
                result = attachment;
                break;
            }
        }

        return result;
    }

    public async Task<IItemType<string>> GetOrAddItemTypeByNameAsync(string projectId, string typeName, CancellationToken cancellationToken)
    {
        if (RootId.Equals(projectId))
        {
            return await GetOrAddItemTypeByNameAsync(typeName, cancellationToken);
        }
        else
        {
            var connector = await GetApiConnectorAsync(projectId, cancellationToken);
            // A foreign project is delegated to its own connector, where projectId equals that
            // connector's RootId.
            return await ((IPolarionApiConnector)connector).GetOrAddItemTypeByIdAsync(projectId, typeName, cancellationToken);
        }
    }

    private async Task<IItemType<string>> GetOrAddItemTypeByNameAsync(string typeName, CancellationToken cancellationToken)
    {
        // The lock makes the check-then-add atomic, so two callers asking for the same new type
        // name receive the same instance.
        using (await _getOrAddItemTypeLock.LockAsync(cancellationToken).ConfigureAwait(false))
        {
            // Types are keyed by name here, so a typeName not yet known creates a local type
            // carrying every general field rather than failing.
            if (!_itemTypesById.TryGetValue(typeName, out var itemType))
            {
                var newItemType = new RestPolarionItemType(RootId, typeName);
                newItemType.AddFields(_generalFieldsByNames.Values);
                // The dictionary is replaced rather than mutated, so readers holding the previous
                // map never see a partial update.
                _itemTypesById = _itemTypesById.Add(typeName, newItemType);
                itemType = newItemType;
            }

            return itemType;
        }
    }

    public async Task<IReadOnlyDictionary<string, IItemType<string>>> LoadItemTypesAsync(CancellationToken cancellationToken)
    {
        await _polarionTypeBuilder.LoadAllTypesAsync(cancellationToken).ConfigureAwait(false);
        return _polarionTypeBuilder.ItemTypesByName;
    }

    public async Task<IReadOnlyDictionary<string, HashSet<string>>> LoadOptionIdsByFieldIdsAsync(CancellationToken cancellationToken)
    {
        // Types are loaded only once; LoadItemTypesAsync instead reloads on every call.
        if (_polarionTypeBuilder.TypesLoaded == false)
        {
            await _polarionTypeBuilder.LoadAllTypesAsync(cancellationToken).ConfigureAwait(false);
        }

        var enumOptions = await _polarionRestClient.GetAllEnumerationOptionsAsync(RootId, cancellationToken).ConfigureAwait(false);
        // Each field id maps to the set of its option ids, so duplicate option ids collapse into
        // one entry.
        return enumOptions.Item.ToDictionary(item => item.Key, item => item.Value.Select(option => option.Id).ToHashSet());
    }

    public override async Task<IProject<string>[]> GetProjectsAsync(CancellationToken cancellationToken)
    {
        var projects = new List<IProject<string>>();
        var projectsResult = await _polarionRestClient.GetProjectsAsync(cancellationToken);
        foreach (var project in projectsResult.Items)
        {
            var projectInfo = new PolarionProjectInfo
            {
                Id = project.Key,
                Name = project.Attributes.Name,
                IsActive = project.Attributes.Active
            };
            projects.Add(projectInfo);
        }

        return projects.ToArray();
    }
}
