using System.Collections.Concurrent;
using System.Collections.Immutable;
using HtmlAgilityPack;
using AlraNex.Connect.Common.ApiConnector;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Common.ApiConnector.CacheEntries;
#endif
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Description;
using AlraNex.Connect.Common.ApiConnector.Writer;
using AlraNex.Connect.Polarion.Components;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Polarion.Components.Common.Settings.Law;
#endif
using AlraNex.Connect.Polarion.Components.Documents;
using AlraNex.Connect.Polarion.Components.RestApi.Client;
#if OTHER_VERSION // namespaces exist nowhere
using AlraNex.Connect.Polarion.Components.RestApi.Contracts;
using AlraNex.Connect.Polarion.Components.RestApi.Controller;
#endif
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models;
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector;

#region using

using NLog;
using Common.Authentication.Contracts;
using Common.RestApi.ApiCall;
using Nito.AsyncEx;
using AlraNex.Connect.Common.Connector.Contract;
#if OTHER_VERSION // namespaces exist nowhere
using AlraNex.Connect.Polarion.Components.RestApi.IntermediateModel;
using AlraNex.Connect.Polarion.Components.RestApi.VersionReader;
#endif

#endregion

public abstract class PolarionApiConnector<TLoopkupValue> : ApiConnector<string, TLoopkupValue>, IPolarionApiConnector
{
    #region server constants

    protected const string PARENT_ROLE_ID = "parent";

    #endregion

    #region Members

    protected readonly IPolarionCommonApiSetting _polarionSettings;
    protected DocumentConfiguration _documentConfiguration;
    protected readonly bool _isExport;

    private const int FixedConnectorSteps = 7;
    protected readonly string _obsoleteItemsTitle;

    #endregion

    #region Listing item settings
    
    /// <summary>
    /// caches UML-Fields and element types
    /// Generalization, Association, ownedBehavior, nestedClassifier, generalLabel, guard, area, ownedComment
    /// attribute, packageImport, classifierBehavior, ownedOperation, packageMerge, ownedReception, ownedParameter, templateParameter
    /// except for ownedMember and ownedComment
    /// </summary>
    protected IImmutableDictionary<string, IItemField<string>> _generalFieldsByNames;

    protected readonly AsyncLock _getOrAddItemTypeLock = new AsyncLock();
    protected readonly AsyncLock _getApiConnectorLock = new AsyncLock();
    protected string _parentLinkRoleId = PARENT_ROLE_ID;

    #endregion

    #region Constructor

    public PolarionApiConnector(IPolarionCommonApiSetting serverSettings, IAuthenticationProvider authProvider,
        DocumentConfiguration? documentConfiguration, string obsoleteItemsTitle, IApiConnector<string>? rootApiConnector, bool isExport,
        IExtendedProgressBarScope progressBar, IMessageWriter messageWriter) : base(serverSettings,
        authProvider, rootApiConnector, new PolarionApiCallLimiter(serverSettings), progressBar, messageWriter)
    {
        _isExport = isExport;
        _polarionSettings = serverSettings;
        _documentConfiguration = documentConfiguration ?? new DocumentConfiguration();
        _obsoleteItemsTitle = obsoleteItemsTitle;
        _generalFieldsByNames = ImmutableDictionary<string, IItemField<string>>.Empty;
    }

    #endregion

    protected override async Task<IConnectorProgress> LoadAndPrepareDataAsync(string rootEaGuid, uint readerSteps = 0,
        CancellationToken token = default)
    {
        // The total is the seven fixed connector steps counted by FixedConnectorSteps plus one per reader step; for
        // example, readerSteps 3 gives a total of 10.
        await _connectorProgress.SetTotalCountAsync((FixedConnectorSteps + (int)readerSteps)).ConfigureAwait(false);

        // The connection must be established before the project's items can be read, so these two
        // awaits must stay in this order.
        await ConnectToServerAsync(token).ConfigureAwait(false);

        // RootId is passed as the project id, so the items loaded here belong to the root project.
        await ReadItemsByProjectIdAsync(RootId, rootEaGuid, token).ConfigureAwait(false);

        return _connectorProgress;
    }
    
    protected abstract Task<string?> GetLocationDocumentTitle(string projectId, CancellationToken cancellationToken);


    protected abstract Task ReadEnumOptionsAsync(string projectId, IPolarionItem polarionItem, CancellationToken cancellationToken);

    /// <summary>
    /// Loads items from the Polarion API connector, in case the connector differentiate between the import and export mode 
    /// it will regenerate a cache for the specific objects with the incremental update EndPoint
    /// </summary>
    protected abstract Task ReadItemsByProjectIdAsync(string projectId, string? rootEaGuid, CancellationToken cancellationToken);
    protected abstract Task ConnectToServerAsync(CancellationToken token = default);

    public abstract Task ExecuteDiagramImageUpdateAsync(IWriteTask task, IReaderData<string> readerData,
        CancellationToken token);
    public abstract Task<IItemType<string>?> GetOrAddItemTypeByIdAsync(string rootId, string itemTypeId, CancellationToken token);

    /// <inheritdoc />
    public override IPolarionItem GetItemById(string id, CancellationToken cancellationToken)
    {
        return (IPolarionItem)base.GetItemById(id, cancellationToken);
    }

    /// <inheritdoc />
    public override IPolarionItem GetItemByKey(string key, CancellationToken cancellationToken)
    {
        return (IPolarionItem)base.GetItemByKey(key, cancellationToken);
    }
    
    /// <inheritdoc />
    public override async Task CalculateStatisticsForSortingAsync(PreparedWriteTasks preparedTasks,
        IReaderData<string> readerData,
        CancellationToken cancellationToken)
    {
        // The reader data is handed to the sort service before any task is added, so that later
        // AddItemAsync calls can work against the current reader state.
        _sortAndHierarchyService.UpdateReaderData(RootItem.Key, readerData, preparedTasks, true);

        foreach (var task in preparedTasks.CreateTasks)
        {
            await _sortAndHierarchyService.AddItemAsync(task, cancellationToken).ConfigureAwait(false);
        }

        //Update Attributes that might be fixed before (e.g. dynamic layout)
        foreach (var task in preparedTasks.UpdateTasks)
        {
            // Update tasks whose intermediate object has no external id in the reader data are
            // skipped and are not ordered with the other items.
            if (!readerData.InternalToExternalIds.TryGetValue(task.IntermediateObjectGuid.Id, out _))
                continue;

            await _sortAndHierarchyService.AddItemAsync(task, cancellationToken)
                .ConfigureAwait(false);
        }

        foreach (var task in preparedTasks.UnchangedTasks)
        {
            await _sortAndHierarchyService.AddItemAsync(task, cancellationToken).ConfigureAwait(false);
        }

        // Sort order and hierarchy are synced only after create, update and unchanged tasks have
        // all been added, so the ordering sees every item at once.
        await _sortAndHierarchyService.SyncSortOrderAndHierarchyAsync(false, cancellationToken).ConfigureAwait(false);
        // Write states are updated last, after the sorted order and hierarchy are known.
        _sortAndHierarchyService.UpdateTaskWriteStates();
    }

    /// <summary>
    /// Returns valid only when every created element's item type has both the ea_guid and the
    /// my_uml_type fields.
    /// </summary>
    protected (bool valid, IEnumerable<IItemType<string>> missingItemTypes) ValidateRequiredExportFields(
        PreparedWriteTasks preparedTasks)
    {
        _logger.Info("ValidateRequiredExportFields() - entering...");

        try
        {
            var missingItemTypes = new HashSet<IItemType<string>>();

            // Only create tasks are checked; update and unchanged tasks are never validated here.
            foreach (var task in preparedTasks.CreateTasks.OfType<IElementWriteTask>())
            {
                var type = task.MetaInfo.GetInfoTag("PolarionType");

                // An element type that is not in the item type cache is logged and skipped, so it
                // does not make the result invalid.
                if (!_itemTypesById.TryGetValue(type, out var itemType))
                {
                    _logger.Info(
                        $"ValidateRequiredExportFields({task.IntermediateObject.Identifier.Id}) - Item type '{type}' not found.");
                    continue;
                }

                if (!itemType.TryGetFieldByServerName("ea_guid", out _))
                {
                    _logger.Info(
                        $"ValidateRequiredExportFields({task.IntermediateObject.Identifier.Id}) - Required field '{"ea_guid"}' not exists on type '{itemType.Name}'.");
                    // The HashSet keeps each item type once, even if both fields are missing or
                    // several tasks share the type.
                    missingItemTypes.Add(itemType);
                }

                if (!itemType.TryGetFieldByServerName("my_uml_type", out _))
                {
                    _logger.Info(
                        $"ValidateRequiredExportFields({task.IntermediateObject.Identifier.Id}) - Required field '{"my_uml_type"}' not exists on type '{itemType.Name}'.");
                    missingItemTypes.Add(itemType);
                }
            }

            return (!missingItemTypes.Any(), missingItemTypes);
        }
        catch (Exception e)
        {
            _logger.Info(e, "ValidateRequiredExportFields() - error.");
            // The exception is logged and rethrown, and the finally block logs the exit in every
            // case.
            throw;
        }
        finally
        {
            _logger.Info("ValidateRequiredExportFields() - exit.");
        }
    }
}
