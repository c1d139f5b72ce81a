/*
 * Keeps an in-memory map of items to sort, keyed by intermediate object guid, that records each
 * written item's Polarion id, key, parent key, document key and position, and then uses that map
 * to rebuild a Polarion document. Write tasks fill the map through UpdateItem or UpdateItemAsync,
 * and BulkInsertItemsAsync, HandleOverwriteAsync and UpdateIdAsync correct ids and parents
 * afterwards. Every mutating entry point holds the shared update lock, so concurrent writers
 * cannot interleave. SetSortOrderAndParentsByItemIdAsync loads the configured document, has
 * RestDocumentGenerator rebuild its hierarchy from the map, moves work items between documents,
 * saves the result and, if configured, runs the workflow's end action. Outcomes are reported as
 * sync results on the connector.
 */
using System.Text;
using System.Xml.Linq;

using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Common.ApiConnector.Sorting;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Extensions;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Polarion.Components;
using AlraNex.Connect.Polarion.Components.Documents;
using AlraNex.Connect.Polarion.Components.RestApi;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Documents;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Document;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.Credentials;
using MelteBex.WeltaTro.Contracts;
using Nito.AsyncEx;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Sort;

public class RestPolarionSortAndHierarchyService : SortAndHierarchyServiceBase<string, RestPolarionItemToSort>, IRestPolarionSortAndHierarchyService
{
  private const string _rootTagExternal = @"documentRoot";
  private const int _settingDocumentTypeKind = 3;
  private const int _settingDocumentTypeName = 4;

  private IPolarionApiConnector _polarionConnector;
  private readonly Components.RestApi.Contract.IPolarionRestClient _polarionClient;

  #region Constructor

  /// <summary>
  /// The connector is dereferenced for its sort options before the body runs, so it must not be
  /// null.
  /// </summary>
  public RestPolarionSortAndHierarchyService(IPolarionApiConnector apiConnector,
    Components.RestApi.Contract.IPolarionRestClient restApiClient,
    string ordinalTagName, IExtendedProgressBarScope progressBarScope)
    : base(apiConnector.Settings.SortOptions, ordinalTagName, progressBarScope)
  {
    _polarionConnector = apiConnector;
    _polarionClient = restApiClient;
  }

  #endregion

  protected override RestPolarionItemToSort CreateItemToSort(IWriteTask task, IReaderData<string> readerData)
  {
    var itemToSort = new RestPolarionItemToSort(task, _readerData, _polarionConnector.RootId);
    // The item keys are filled in only when the task's intermediate guid already maps to an
    // external id. Otherwise the item keeps what its constructor set.
    if (readerData.InternalToExternalIds.TryGetValue(task.IntermediateObjectGuid.Id, out string polarionId))
    {
      // The connector is queried with the Id the new item already carries. The keys are copied
      // only when the found item is a RestPolarionItem, and a missing parent gives an empty parent
      // key.
      if (_polarionConnector.TryGetItemById(itemToSort.Id, out IItem<string>? restItem)
          && restItem is RestPolarionItem restPolarionItem)
      {
        itemToSort.PolarionKey = restItem.Key;
        itemToSort.PolarionParentKey = restItem.Parent?.Key ?? string.Empty;
        itemToSort.DocumentKey = (string)restPolarionItem.AttachedToDocument!;
      }
    }
    return itemToSort;
  }

  #region Update task and sort and parent (async/sync)
  /// <summary>
  /// Blocking variant that waits on the shared update lock, honouring the token, before changing
  /// the map.
  /// </summary>
  public override void UpdateItem(IWriteTask task, string currentParentKey, string newParentKey, CancellationToken token)
  {
    using (_updateLock.Lock(token))
    {
      UpdateItemUnsafe(task, currentParentKey, newParentKey);
    }
  }

  /// <summary>
  /// Awaitable variant of UpdateItem. It does the same work under the same lock, so callers of
  /// either form are serialised against each other and against the metadata methods.
  /// </summary>
  public async Task UpdateItemAsync(IWriteTask task, string currentParentKey, string newParentKey, CancellationToken token)
  {
    using (await _updateLock.LockAsync(token).ConfigureAwait(continueOnCapturedContext: false))
    {
      UpdateItemUnsafe(task, currentParentKey, newParentKey);
    }
  }

  /// <summary>
  /// Must only run while the update lock is held, because it reads and adds entries in the shared
  /// item map without its own synchronisation.
  /// </summary>
  private void UpdateItemUnsafe(IWriteTask task, string currentParentKey, string newParentKey)
  {
    // The first time a task's object is seen, it gets an entry in the map. Later calls reuse that
    // entry, so the properties below accumulate across updates.
    if (!_allInternalItems.TryGetValue(task.IntermediateObjectGuid.Id, out RestPolarionItemToSort? internalItem))
    {
      internalItem = CreateItemToSort(task, _readerData);
      _allInternalItems.Add(internalItem.ObjectGuid, internalItem);
    }

    // When the object already has a Polarion key that the connector can resolve, the entry's Id
    // and key are refreshed from the live item.
    if (_readerData.InternalToExternalIds.TryGetValue(task.IntermediateObjectGuid.Id, out string polarionId)
        && _polarionConnector.TryGetItemByKey(polarionId, out IItem<string>? restItem))
    {
      internalItem.Id = restItem.Id;
      internalItem.PolarionKey = restItem.Key;
    }

    // The comparison is ordinal and case-sensitive. When the parent is unchanged, ParentId,
    // PreviousParentId and ParentIdChanged are left as they were.
    if (!currentParentKey.Equals(newParentKey))
    {
      internalItem.ParentIdChanged = true;
      // For a multipart key, only its second part is stored as the id. PolarionParentKey below
      // keeps the full new key, which is what GetSortedEAItemsByParentId matches on.
      internalItem.PreviousParentId = KeyUtility.IsMultipartKey(currentParentKey)
        ? KeyUtility.ExtractPartFromKey(IdPart.Second, currentParentKey)
        : currentParentKey;
      internalItem.ParentId = KeyUtility.IsMultipartKey(newParentKey)
        ? KeyUtility.ExtractPartFromKey(IdPart.Second, newParentKey)
        : newParentKey;
      internalItem.PolarionParentKey = newParentKey;
    }

    // The ordinal number comes from the base class for this task, and the entry is only written
    // when it differs from the stored position.
    int position = GetOrdinalNumber(task);
    if (internalItem.Position != position)
    {
      internalItem.Position = position;
    }
  }


  #endregion

  #region Metadata (async/sync)

  /// <summary>
  /// Called after work items are created in bulk. Each returned work item is traced back through
  /// its key to an internal guid, and only entries already in the map are updated.
  /// </summary>
  public async Task BulkInsertItemsAsync(IEnumerable<Components.RestApi.Model.WorkItem> workitems, CancellationToken token)
  {
    using (await _updateLock.LockAsync(token).ConfigureAwait(false))
    {
      foreach (Components.RestApi.Model.WorkItem workitem in workitems)
      {
        if (_readerData.ExternalToInternalIds.TryGetValue((string)workitem.Key, out var guid)
            && _allInternalItems.TryGetValue(guid, out RestPolarionItemToSort? itemSort))
        {
          itemSort.Id = workitem.Attributes.Id;
          itemSort.PolarionKey = workitem.Key;
          // Work items without a module relationship get an empty document key rather than null.
          itemSort.DocumentKey = workitem.Relationships.Module?.Data?.Id ?? string.Empty;
        }
      }
    }
  }

  /// <summary>
  /// Does nothing unless the entry exists and both the removed and the overwritten keys resolve on
  /// the connector. The removed item is consulted only for whether it has a parent.
  /// </summary>
  public async Task HandleOverwriteAsync(string guid, string ownerGuid,
    string removedId, string overwrittenId, CancellationToken token)
  {
    using (await _updateLock.LockAsync(token).ConfigureAwait(false))
    {
      if (_allInternalItems.TryGetValue(guid, out var itemSort)
          && _polarionConnector.TryGetItemByKey(removedId, out IItem<string>? removedItem)
          && _polarionConnector.TryGetItemByKey(overwrittenId, out IItem<string>? overwrittenItem))
      {
        // The entry now stands for the overwritten item, so its id and key replace the ones the
        // entry had.
        itemSort.Overwritten = true;
        itemSort.Id = overwrittenItem.Id;
        itemSort.PolarionKey = overwrittenItem.Key;

        // The removed and overwritten items' parents decide which branch runs. When both have a
        // parent, the overwritten item's parent is used. Otherwise the owner from the reader data
        // becomes the parent.
        if (removedItem.Parent != null && overwrittenItem.Parent != null)
        {
          HandleParent(itemSort, overwrittenItem.Parent);
        }
        else
        {
          // When the owner guid has no external id or the connector cannot find it, the entry's
          // parent is left unchanged.
          if (_readerData.InternalToExternalIds.TryGetValue(ownerGuid, out var externalOwnerId)
              && _polarionConnector.TryGetItemById(externalOwnerId, out IItem<string>? realParentItem))
          {
            HandleParent(itemSort, realParentItem);
          }
        }
      }
    }
  }

  /// <summary>
  /// Redirects children of the project root to the project's title heading when one exists, so
  /// those items end up under the heading rather than directly under the project. Only ParentId and
  /// PolarionParentKey change; ParentIdChanged is not touched.
  /// </summary>
  private void HandleParent(RestPolarionItemToSort updatedItem, IItem<string> newParentItem)
  {
    if (newParentItem.Id == _polarionConnector.RootItem.Id)
    {
      if (_polarionConnector.RootItem is RestPolarionProject restPolarionProject && restPolarionProject.TitleHeading != null)
      {
        updatedItem.ParentId = restPolarionProject.TitleHeading.Id;
        updatedItem.PolarionParentKey = restPolarionProject.TitleHeading.Key;
        return;
      }
    }

    // This is reached for any non-root parent, and also for the root when the project has no title
    // heading or is not a RestPolarionProject.
    updatedItem.ParentId = newParentItem.Id;
    updatedItem.PolarionParentKey = newParentItem.Key;
  }

  /// <summary>
  /// Resolves the entry's id and key from the given Polarion key, then takes the parent from the
  /// live item. It falls back to the owner from the reader data only when the live item has no
  /// parent.
  /// </summary>
  public async Task UpdateIdAsync(string guid, string ownerGuid, string polarionKey, CancellationToken token)
  {
    using (await _updateLock.LockAsync(token).ConfigureAwait(false))
    {
      if (_allInternalItems.TryGetValue(guid, out var itemSort)
          && _polarionConnector.TryGetItemByKey(polarionKey, out IItem<string>? updatedItem))
      {
        itemSort.Id = updatedItem.Id;
        itemSort.PolarionKey = updatedItem.Key;
        if (updatedItem.Parent != null)
        {
          HandleParent(itemSort, updatedItem.Parent);
        }
        else
        {
          if (_readerData.InternalToExternalIds.TryGetValue(ownerGuid, out var externalOwnerId)
              && _polarionConnector.TryGetItemById(externalOwnerId, out IItem<string>? realParentItem))
          {
            HandleParent(itemSort, realParentItem);
          }
        }
      }
    }
  }

  #endregion

  #region Documents and workflow (async)
  
  #region StartSynchronizationAsync
  /// <summary>
  /// Runs only when a root id is given, document creation is enabled and a document workflow is
  /// configured; otherwise it returns after logging.
  /// </summary>
  public override async Task StartSynchronizationAsync(string? externalRootId, CancellationToken cancellationToken)
  {
    _logger.Info("StartSynchronizationAsync(" + externalRootId + ") - entering...");
    if (string.IsNullOrEmpty(externalRootId))
    {
      _logger.Warn("StartSynchronizationAsync(" + externalRootId + ") - externalRootId is null or empty.");
      return;
    }

    if (!IsCreateDocumentEnabled(out DocumentConfiguration? documentConfiguration, out bool isWfCreateDocumentEnabled))
    {
      return;
    }

    if (!isWfCreateDocumentEnabled)
    {
      _logger.Info("StartSynchronizationAsync(" + externalRootId + ") - create document is enabled, but wf is not configured.");
      return;
    }

    // The inner catch turns any exception, including cancellation raised by the pause, into an
    // error sync result, so this method does not throw. The outer finally always logs the exit.
    try
    {
      try
      {
        // No cancellation token is passed to this lookup.
        OperationResultItem<Components.RestApi.Model.Document> restDocument =
          await _polarionClient.GetDocumentAsync(_polarionConnector.RootId, documentConfiguration);

        // Only NotFound and Error are handled here. Every other state falls through to the null
        // check on the loaded item.
        switch (restDocument.State)
        {
          case OperationResultState.NotFound:
            _logger.Warn($"StartSynchronizationAsync({externalRootId}) - document '{documentConfiguration.LocationDocument}' not found.");
            _polarionConnector.AddSyncResult(new SyncItemResult<string>(_readerData.RootEAGuid, "Document",
              $"Create document - Document '{documentConfiguration.LocationDocument}' not found, stop processing.",
              SyncOperation.Write, SyncResult.Error));
            return;

          case OperationResultState.Error:
            _logger.Error($"StartSynchronizationAsync({externalRootId}) - document '{documentConfiguration.LocationDocument}': {restDocument.ErrorMessage}");
            _polarionConnector.AddSyncResult(new SyncItemResult<string>(_readerData.RootEAGuid, "Document",
              $"Create document - error loading document '{documentConfiguration.LocationDocument}': {restDocument.ErrorMessage}",
              SyncOperation.Write, SyncResult.Error));
            return;

          // Ok is checked below
        }

        // Covers a result that is neither NotFound nor Error but still carries no document.
        if (restDocument.Item == null)
        {
          _logger.Warn($"StartSynchronizationAsync({externalRootId}) - document '{documentConfiguration.LocationDocument}' not found.");
          _polarionConnector.AddSyncResult(new SyncItemResult<string>(_readerData.RootEAGuid, "Document",
            $"Create document - Document '{documentConfiguration.LocationDocument}' not found, stop processing.",
            SyncOperation.Write, SyncResult.Error));
          return;
        }

        await _connectorProgress.PauseAsync(cancellationToken);

        _ = $"{restDocument.Item.Attributes.ModuleFolder}/{restDocument.Item.Attributes.ModuleName}";
        // The end action runs first and its result is ignored. Only the start action that follows
        // is evaluated and reported.
        await _polarionClient.ExecuteDocumentWorkflowAsync(_polarionConnector.RootId, documentConfiguration, documentConfiguration.WorkflowConfiguration.WorkflowActionEndId);

        OperationResultItem<ExecuteWorkflowResult> executeWorkflowResult =
          await _polarionClient.ExecuteDocumentWorkflowAsync(_polarionConnector.RootId, documentConfiguration, documentConfiguration.WorkflowConfiguration.WorkflowActionStartId);
        EvaluateWfResult(executeWorkflowResult, externalRootId!, documentConfiguration, restDocument.Item);

        // EvaluateWfResult has already added an error entry for any result other than Executed, so
        // such a result produces two entries: the specific one and this generic one.
        if (executeWorkflowResult.Item != ExecuteWorkflowResult.Executed)
        {
          _logger.Warn($"StartSynchronizationAsync({externalRootId}) - cannot start document worklflow (result state: {executeWorkflowResult.Item}).");
          _polarionConnector.AddSyncResult(new SyncItemResult<string>(_readerData.RootEAGuid, "Document",
            $"Create document - cannot start document worklflow (result state: {executeWorkflowResult.Item}).",
            SyncOperation.Write, SyncResult.Error));
        }
      }
      catch (Exception ex)
      {
        _logger.Error(ex, $"StartSynchronizationAsync({externalRootId}) - General error on executing document workflow: {ex.Message}.");
        _polarionConnector.AddSyncResult(new SyncItemResult<string>(_readerData.RootEAGuid, "Document",
          "Create document - General error on executing document workflow: " + ex.Message,
          SyncOperation.Write, SyncResult.Error));
      }
    }
    finally
    {
      _logger.Info("StartSynchronizationAsync(" + externalRootId + ") - exit.");
    }
  }

  #endregion

  #region LookupDocumentTitleWorkitemIdAsync
  /// <summary>
  /// Returns an error result for an empty id. When exactly one heading work item is found, it
  /// returns a success carrying that item's key. When the load fails or finds none or several, it
  /// returns an empty success. Exceptions from the client are not caught.
  /// </summary>
  public async Task<OperationResultItem<KeyWorkItem>> LookupDocumentTitleWorkitemIdAsync(string? documentId, CancellationToken cancellationToken)
  {
    _logger.Info("LookupDocumentTitleWorkitemIdAsync(" + documentId + ") - entering...");
    if (string.IsNullOrEmpty(documentId))
    {
      _logger.Warn("LookupDocumentTitleWorkitemIdAsync(" + documentId + ") - externalRootId is null or empty.");
      return OperationResultItem<KeyWorkItem>.Error("documentId is empty.", null, nameof(LookupDocumentTitleWorkitemIdAsync));
    }

    try
    {
      OperationResultList<Components.RestApi.Model.WorkItem> workItemListResult =
        await _polarionClient.LoadAllDocumentHeadingWorkitemsAsync(_polarionConnector.RootId, documentId, cancellationToken);

      if (workItemListResult.IsSuccess && workItemListResult.Items.Length == 1)
      {
        return OperationResultItem<KeyWorkItem>.Success(workItemListResult.Items.First().Key, nameof(LookupDocumentTitleWorkitemIdAsync));
      }

      return OperationResultItem<KeyWorkItem>.EmtpySuccess(nameof(LookupDocumentTitleWorkitemIdAsync));
    }
    finally
    {
      _logger.Info("LookupDocumentTitleWorkitemIdAsync(" + documentId + ") - exit.");
    }
  }
  #endregion

  #region SetSortOrderAndParentsByItemIdAsync

  protected override string GetProgressBarName() => "update document";

  /// <summary>
  /// Load document steps + update document + save document + workflow steps
  /// </summary>
  protected override int GetSortProgressBarSteps()
  {
    // Returns zero steps when document creation is disabled. For example, 10 tracked items with a
    // workflow configured give 10 + 2 + 1 = 13 steps, and 13 - 1 = 12 without a workflow.
    if (!IsCreateDocumentEnabled(out _, out bool isWfCreateDocumentEnabled))
    {
      return 0;
    }

    return _allInternalItems.Count + 2 + (isWfCreateDocumentEnabled ? 1 : 0);
  }

  protected override async Task SetSortOrderAndParentsByItemIdAsync(string? externalRootId, bool updateTarget,
    CancellationToken cancellationToken, ConnectorProgressScope? progressScope = null)
  {
    _logger.Info($"SetSortOrderAndParentsByItemIdAsync({externalRootId}, {updateTarget}) - entering...");
    // No document work is done unless a root id is given and updateTarget is true.
    if (string.IsNullOrEmpty(externalRootId) || !updateTarget)
    {
      _logger.Warn("StartSynchronizationAsync(" + externalRootId + ") - externalRootId is null or empty.");
      return;
    }

    DocumentConfiguration? documentConfiguration = null;
    ConnectorProgressScope? scope = null;

    try
    {
      // Returning here still runs the finally block below, which disposes nothing and logs the
      // exit.
      if (!IsCreateDocumentEnabled(out documentConfiguration, out bool isWfCreateDocumentEnabled))
      {
        return;
      }

      // Both branches only add an informational entry with SyncResult.None recording whether the
      // workflow will run.
      if (!isWfCreateDocumentEnabled)
      {
        _logger.Info("IsCreateDocumentEnabled() - document workflow disabled.");
        _polarionConnector.AddSyncResult(new SyncItemResult<string>(_readerData.RootEAGuid, "Document",
          $"Create document - Workflow is not configured or enabled.",
          SyncOperation.Write, SyncResult.None));
      }
      else
      {
        _logger.Info("IsCreateDocumentEnabled() - document workflow enabled.");
        _polarionConnector.AddSyncResult(new SyncItemResult<string>(_readerData.RootEAGuid, "Document",
          $"Create document - Workflow is enabled.",
          SyncOperation.Write, SyncResult.None));
      }

      await _connectorProgress.PauseAsync(cancellationToken);
      // The outer progress scope starts with zero steps. Each phase below opens a sub-step on it
      // and disposes it in its own finally block, so a failure in one phase does not leave that
      // sub-scope open.
      scope = _connectorProgress.CreateScope("Document", 0, false);

      ConnectorProgressScope? localProgressScope = scope?.CreateSubProgressStep("Load Document", 4);

      OperationResultItem<RestDocumentHierarchy> restDocument;
      try
      {
        _logger.Info($"SetSortOrderAndParentsByItemIdAsync({externalRootId}, {updateTarget}) - Load document '{documentConfiguration.LocationDocument}'.");
        restDocument = await _polarionClient.LoadDocumentHierarchyAsync(_polarionConnector.RootId, documentConfiguration, localProgressScope, cancellationToken);

        // NotFound and Error add a specific entry here. Any unsuccessful state then throws below,
        // and the outer catch adds a second, general error entry.
        switch (restDocument.State)
        {
          case OperationResultState.NotFound:
            _logger.Warn($"SetSortOrderAndParentsByItemIdAsync({externalRootId}, {updateTarget}) - document '{documentConfiguration.LocationDocument}' not found.");
            _polarionConnector.AddSyncResult(new SyncItemResult<string>(_readerData.RootEAGuid, "Document",
              $"Create document - Document '{documentConfiguration.LocationDocument}' not found, stop processing.",
              SyncOperation.Write, SyncResult.Error));
            break;

          case OperationResultState.Error:
            _logger.Error($"SetSortOrderAndParentsByItemIdAsync({externalRootId}) - error loading document '{documentConfiguration.LocationDocument}': {restDocument.ErrorMessage}");
            _polarionConnector.AddSyncResult(new SyncItemResult<string>(_readerData.RootEAGuid, "Document",
              $"Create document - error loading document '{documentConfiguration.LocationDocument}': {restDocument.ErrorMessage}",
              SyncOperation.Write, SyncResult.Error));
            break;
        }

        if (!restDocument.IsSuccess)
        {
          throw new ApiConnectorException($"Cannot load document {documentConfiguration}: {restDocument.ErrorMessage}");
        }
      }
      finally
      {
        localProgressScope?.Dispose();
        localProgressScope = null;
      }

      _logger.Info($"SetSortOrderAndParentsByItemIdAsync({externalRootId}, {updateTarget}) - document loaded.");

      await _connectorProgress.PauseAsync(cancellationToken);
      // Without a workflow, the document is generated and saved once. The save uses
      // CancellationToken.None, so the token cannot interrupt it.
      if (!isWfCreateDocumentEnabled)
      {
        localProgressScope = scope?.CreateSubProgressStep("Update Document", 3);

        try
        {
          _logger.Info($"SetSortOrderAndParentsByItemIdAsync({externalRootId}, {updateTarget}) - create content with internal generator");
          // The root item is cast to RestPolarionProject, so this path requires the connector's
          // root to be a project.
          await UpdateContentWithGeneratorAsync((RestPolarionProject)_polarionConnector.RootItem, restDocument.Item, documentConfiguration, localProgressScope, cancellationToken);

          var documentUpdateResult = await _polarionClient.UpdateDocumentAsync(_polarionConnector.RootId, documentConfiguration, restDocument.Item.Document, CancellationToken.None);
          if (!documentUpdateResult.IsSuccess)
          {
            throw new ApiConnectorException($"Cannot updating document {documentConfiguration}: {documentUpdateResult.ErrorMessage}");
          }
        }
        finally
        {
          localProgressScope?.Dispose();
          localProgressScope = null;
        }
      }
      else
      {
        // With a workflow, the order is generate, save, then run the workflow's end action. The
        // save must succeed first, because a failed save throws before the workflow runs.
        _logger.Info($"SetSortOrderAndParentsByItemIdAsync({externalRootId}, {updateTarget}) - use workflow configuration.");

        localProgressScope = scope?.CreateSubProgressStep("Update Document", 3);

        try
        {
          _logger.Info($"SetSortOrderAndParentsByItemIdAsync({externalRootId}, {updateTarget}) - create content with internal generator");
          await UpdateContentWithGeneratorAsync((RestPolarionProject)_polarionConnector.RootItem, restDocument.Item, documentConfiguration, localProgressScope, cancellationToken);
          localProgressScope?.IncreaseProgress();

          await _connectorProgress.PauseAsync(cancellationToken);

          _logger.Info($"SetSortOrderAndParentsByItemIdAsync({externalRootId}, {updateTarget}) - save document.");
          var documentUpdateResult = await _polarionClient.UpdateDocumentAsync(_polarionConnector.RootId, documentConfiguration, restDocument.Item.Document, cancellationToken);
          if (!documentUpdateResult.IsSuccess)
          {
            throw new ApiConnectorException($"Cannot updating document {documentConfiguration}: {documentUpdateResult.ErrorMessage}");
          }

          await _connectorProgress.PauseAsync(cancellationToken);
          localProgressScope?.IncreaseProgress();

          OperationResultItem<ExecuteWorkflowResult> executeWorkflowResult =
            await _polarionClient.ExecuteDocumentWorkflowAsync(_polarionConnector.RootId, documentConfiguration, documentConfiguration.WorkflowConfiguration.WorkflowActionEndId, cancellationToken);
          // Any outcome other than Executed is reported by EvaluateWfResult.
          EvaluateWfResult(executeWorkflowResult, externalRootId!, documentConfiguration, restDocument.Item.Document);

          await _connectorProgress.PauseAsync(cancellationToken);
          localProgressScope?.IncreaseProgress();

          _logger.Info($"SetSortOrderAndParentsByItemIdAsync({externalRootId}, {updateTarget}) - Document workflow executed: {executeWorkflowResult.Item}.");
          _polarionConnector.AddSyncResult(new SyncItemResult<string>(_readerData.RootEAGuid, "Document",
            $"Create document - Document workflow executed successfully.",
            SyncOperation.Write, SyncResult.Success));
        }
        finally
        {
          localProgressScope?.Dispose();
          localProgressScope = null;
        }
      }

      restDocument = null;
    }
    catch (Exception ex)
    {
      _logger.Error(ex, $"SetSortOrderAndParentsByItemIdAsync({externalRootId}, {updateTarget}) - general error.");
      _polarionConnector.AddSyncResult(new SyncItemResult<string>(_readerData.RootEAGuid, "Document",
        "Create document - General error on executing document workflow: " + ex.Message,
        SyncOperation.Write, SyncResult.Error));
    }
    finally
    {
      // The outer scope is disposed on every exit path, including early returns and caught
      // failures.
      scope?.Dispose();
      scope = null;

      documentConfiguration = null;
      _logger.Info($"SetSortOrderAndParentsByItemIdAsync({externalRootId}, {updateTarget}) - exit.");
    }
  }

  

  #endregion

  /// <summary>
  /// The connector settings must be a PolarionRestApiSetting, otherwise the cast throws
  /// InvalidCastException. The document configuration is assigned even when the method returns
  /// false. The workflow flag stays false unless creation is enabled.
  /// </summary>
  private bool IsCreateDocumentEnabled(out DocumentConfiguration documentConfiguration, out bool isWfCreateDocumentEnabled)
  {
    isWfCreateDocumentEnabled = false;

    documentConfiguration = ((PolarionRestApiSetting)_polarionConnector.Settings).DocumentSetting;
    if (!documentConfiguration.CreateDocument)
    {
      _logger.Info("IsCreateDocumentEnabled() - create document is disabled.");
      return false;
    }
    isWfCreateDocumentEnabled = documentConfiguration.WorkflowConfiguration.IsWorkflowConfigured();
    return true;
  }

  /// <summary>
  /// Adds one error sync result for every workflow outcome except Executed. The two named failure
  /// cases and all other values each get their own message, and each message includes the
  /// document's current status.
  /// </summary>
  private void EvaluateWfResult(OperationResultItem<ExecuteWorkflowResult> executeWorkflowResult, string externalRootId, DocumentConfiguration documentConfiguration, Components.RestApi.Model.Document document)
  {
    switch (executeWorkflowResult.Item)
    {
      case ExecuteWorkflowResult.ActionNotFound:
        _logger.Warn($"EvaluateWfResult({externalRootId}) - document workflow action id '{documentConfiguration.WorkflowConfiguration.WorkflowActionStartId}' not found ({executeWorkflowResult.Item}, document state: {document.Attributes.Status}, '{executeWorkflowResult.ErrorMessage}')");
        _polarionConnector.AddSyncResult(new SyncItemResult<string>(_readerData.RootEAGuid, "Document",
          $"Create document - Document workflow action id '{documentConfiguration.WorkflowConfiguration.WorkflowActionStartId}' not found. (current state: {document.Attributes.Status})",
          SyncOperation.Write, SyncResult.Error));
        break;

      case ExecuteWorkflowResult.Error:
        _logger.Warn($"EvaluateWfResult({externalRootId}) - document workflow did not execute successfull ({executeWorkflowResult.Item}, document state: {document.Attributes.Status}, '{executeWorkflowResult.ErrorMessage}')");
        _polarionConnector.AddSyncResult(new SyncItemResult<string>(_readerData.RootEAGuid, "Document",
          $"Create document - error '{executeWorkflowResult.Item}' on executing document workflow: '{executeWorkflowResult.ErrorMessage}' (document state: {document.Attributes.Status})",
          SyncOperation.Write, SyncResult.Error));
        break;

      // The default label sits before the Executed case, but C# matches case labels regardless of
      // their order, so Executed still adds nothing.
      default:
        _logger.Warn($"EvaluateWfResult({externalRootId}) - document workflow did not execute ({executeWorkflowResult.Item}, document state: {document.Attributes.Status}, '{executeWorkflowResult.ErrorMessage}')");
        _polarionConnector.AddSyncResult(new SyncItemResult<string>(_readerData.RootEAGuid, "Document",
          $"Create document - document workflow did not execute : '{executeWorkflowResult.ErrorMessage}' (document state: {document.Attributes.Status})",
          SyncOperation.Write, SyncResult.Error));
        break;

      case ExecuteWorkflowResult.Executed:
        break;
    }
  }

  #endregion

  #region Is Parent

  /// <summary>
  /// Builds a comma-separated, depth-first list of object guids below parentKey. For example, a
  /// parent with children A and B, where A has child C, yields "A, C, B". The top level is looked
  /// up by the given key, and each deeper level by the child's Id.
  /// </summary>
  private StringBuilder GetAllChildHierarchyItems(string parentKey)
  {
    var strBuilder = new StringBuilder();
    List<RestPolarionItemToSort> sortedParents = GetSortedEAItemsByParentId(parentKey);
    foreach (RestPolarionItemToSort treeParent in sortedParents)
    {
      // A separator is written only when something is already in the builder, so the list never
      // starts with a comma.
      if (strBuilder.Length > 0)
      {
        strBuilder.Append(", ");
      }
      strBuilder.Append(treeParent.ObjectGuid);
      AddChilds(treeParent.Id, strBuilder);
    }
    return strBuilder;
  }

  /// <summary>
  /// Recursive step of GetAllChildHierarchyItems. It appends each child in sorted order, then
  /// immediately descends into that child before moving to the next sibling.
  /// </summary>
  private void AddChilds(string parentId, StringBuilder strBuilder)
  {
    List<RestPolarionItemToSort> sortedChilds = GetSortedEAItemsByParentId(parentId);

    foreach (RestPolarionItemToSort item in sortedChilds)
    {
      if (strBuilder.Length > 0)
      {
        strBuilder.Append(", ");
      }
      strBuilder.Append(item.ObjectGuid);
      AddChilds(item.Id, strBuilder);
    }
  }

  #endregion

  #region Heading Numbering

  /// <summary>
  /// Mirrors the sorted hierarchy below parentKey as XML. The document has one "elementNodes" root,
  /// and each item becomes an "elementNode" nested inside its parent's element, in sort order.
  /// </summary>
  private XDocument GetAllNumberedChildHierarchyItems(string parentKey)
  {
    XDocument xmlDocument = new XDocument();
    XElement rootNode = new XElement(@"elementNodes");

    List<RestPolarionItemToSort> sortedParents = GetSortedEAItemsByParentId(parentKey);
    foreach (RestPolarionItemToSort treeParent in sortedParents)
    {
      XElement element = CreateXmlFromItemToSort(treeParent);

      AddNumberedChilds(treeParent.Id, element);

      rootNode.Add(element);
    }

    xmlDocument.Add(rootNode);

    return xmlDocument;
  }

  /// <summary>
  /// Recursive step of GetAllNumberedChildHierarchyItems. It nests each child's element, already
  /// filled with its own descendants, under the given parent element.
  /// </summary>
  private void AddNumberedChilds(string parentId, XElement parentElement)
  {
    List<RestPolarionItemToSort> sortedChilds = GetSortedEAItemsByParentId(parentId);

    foreach (RestPolarionItemToSort item in sortedChilds)
    {
      XElement element = CreateXmlFromItemToSort(item);

      AddNumberedChilds(item.Id, element);

      parentElement.Add(element);
    }
  }

  /// <summary>
  /// SetAttributeValue with a null value adds no attribute, so items with a null Name or Category
  /// produce elements without that attribute.
  /// </summary>
  private XElement CreateXmlFromItemToSort(RestPolarionItemToSort item)
  {
    XElement element = new XElement(@"elementNode");
    element.SetAttributeValue(@"id", item.Id);
    element.SetAttributeValue(@"ea_guid", item.ObjectGuid);
    element.SetAttributeValue(@"name", item.Name);
    element.SetAttributeValue(@"category", item.Category);
    element.SetAttributeValue(@"position", item.Position);

    return element;
  }

  #endregion

  #region Helper (async)

  /// <summary>
  /// Loads server metadata first, and a failed load throws before anything else happens. It then
  /// generates the hierarchy, moves work items between documents, and writes the document content.
  /// Each of these three steps advances the given progress scope by one. Errors are logged and
  /// rethrown to the caller.
  /// </summary>
  private async Task UpdateContentWithGeneratorAsync(RestPolarionProject project, RestDocumentHierarchy polarionDocument,
    DocumentConfiguration documentConfiguration, ConnectorProgressScope? progressScope, CancellationToken cancellationToken)
  {
    _logger.Info($"UpdateContentWithGeneratorAsync({project}) - entering...");

    OperationResultItem<Components.RestApi.Model.Metadata> serverMetadata =
      await _polarionClient.GetServerMetadataAsync(cancellationToken);
    if (!serverMetadata.IsSuccess)
    {
      _logger.Error($"UpdateContentWithGeneratorAsync({project}) - error loading metadata");
      throw new ApiConnectorException($"Update document - error loading server metadata: {serverMetadata.ErrorMessage}");
    }

    try
    {
      // The check uses only the minor and build numbers, and the major number is ignored. For
      // example, 26 with build 5 gives false, 26 with build 6 gives true, and 27 with build 0
      // gives true. && binds tighter than ||, which produces these results.
      bool IsV26 = serverMetadata.Item.Attributes.Version.Minor == 26 && serverMetadata.Item.Attributes.Version.Build >= 6 ||
                   serverMetadata.Item.Attributes.Version.Minor >= 27;
      _logger.Info($"UpdateContentWithGeneratorAsync({project}) - Generate document for V26.06 or higher: {IsV26}");

      // The generator receives this service, so it can read the sorted items maintained here. Its
      // hierarchy must be generated before AllItems and ItemCount are used below.
      var documentGenerator = new RestDocumentGenerator(project, polarionDocument, this, _readerData);

      using (ConnectorProgressScope? progress = progressScope?.CreateSubProgressStep("Document Hierarchy"))
      {
        documentGenerator.GenerateHierarchy();
      }
      progressScope?.IncreaseProgress();

      // async steps
      using (ConnectorProgressScope? progress = progressScope?.CreateSubProgressStep("Move Documents", documentGenerator.ItemCount))
      {
        await HandleMovedWorkitems(documentGenerator, progress);
      }
      progressScope?.IncreaseProgress();

      // The version flag chooses how the generator writes the content.
      await documentGenerator.UpdateDocumentContentAsync(IsV26);
      progressScope?.IncreaseProgress();
      
      documentGenerator = null;
    }
    catch (Exception ex)
    {
      _logger.Error(ex, $"UpdateContentWithGenerator({project}) - error.");
      throw;
    }
    finally
    {
      _logger.Info($"UpdateContentWithGenerator({project}) - exit.");
    }

    // Processes the generator's items in parallel, with no more tasks at once than the configured
    // MaxConcurrentTasks. The connector lookups run concurrently, but removing and attaching are
    // serialised by a lock local to this call.
    async Task HandleMovedWorkitems(RestDocumentGenerator documentGenerator, ConnectorProgressScope? progress)
    {
      var moveLock = new AsyncLock();

      await Parallel.ForEachAsync(documentGenerator.AllItems,
        new ParallelOptions() { MaxDegreeOfParallelism = _polarionConnector.Settings.MaxConcurrentTasks, CancellationToken = cancellationToken },
        async (restWriteItem, _) =>
        {
          var item = await _polarionConnector.GetItemByIdAsync(restWriteItem.Id, cancellationToken);
          // Projects, and items that are not RestPolarionItem, skip the move logic but still count
          // toward progress.
          if (item is not RestPolarionProject && item is RestPolarionItem polarionItem)
          {
            // The target document key is derived from the document configuration and the project
            // key, so every moved item goes to the same document.
            var attachedToDocument = (KeyDocument)documentConfiguration.GetDocumentKey(project.Key);

            // moved?
            if (attachedToDocument.Equals(restWriteItem.AttachedToDocument))
            {
              // Items already attached to the target document return here, before the pause and
              // the progress increment at the end of the loop body.
              return;
            }

            try
            {
              using (await moveLock.LockAsync(cancellationToken))
              {
                // assigned?
                if (restWriteItem.AttachedToDocument.IsValid)
                {
                  OperationResult moveToNoDocResult = await _polarionClient.RemoveWorkItemFromDocumentAsync(polarionItem.PolarionKey, restWriteItem.AttachedToDocument, cancellationToken);
                  // A failed removal or attach is only logged; the loop continues with the next
                  // step. Exceptions, by contrast, are logged and rethrown, which ends
                  // Parallel.ForEachAsync with that exception.
                  if (!moveToNoDocResult.IsSuccess)
                  {
                    _logger.Error($"UpdateContentWithGeneratorAsync({project}) - error moving workitem '{restWriteItem.Id}' to document '{attachedToDocument}: {moveToNoDocResult.ErrorMessage}");
                  }

                  _logger.Info($"UpdateContentWithGeneratorAsync({project}) - '{polarionItem.ItemType.Name}'-item with id '{polarionItem.Id}' was removed from document '{restWriteItem.AttachedToDocument.Location}/{restWriteItem.AttachedToDocument.Document}'");
                  _polarionConnector.AddSyncResult(new SyncItemResult<string>(polarionItem.Id, polarionItem.Identifier.Id, polarionItem.Name, polarionItem.ItemType.Name,
                    $"'{polarionItem.ItemType.Name}'-item with id '{polarionItem.Id}' was removed from document '{restWriteItem.AttachedToDocument.Location}/{restWriteItem.AttachedToDocument.Document}' and moved to '{attachedToDocument.Location}/{attachedToDocument.Document}'.",
                    SyncOperation.Update, SyncResult.Information));
                }

                OperationResult moveToDocResult = await _polarionClient.MoveWorkItemToDocumentAsync(polarionItem.PolarionKey, attachedToDocument, cancellationToken);
                if (!moveToDocResult.IsSuccess)
                {
                  _logger.Error($"UpdateContentWithGeneratorAsync({project}) - error moving workitem '{restWriteItem.Id}' to document '{attachedToDocument}: {moveToDocResult.ErrorMessage}");
                }
              }

              _logger.Info($"UpdateContentWithGeneratorAsync({project}) - '{polarionItem.ItemType.Name}'-item with id '{polarionItem.Id}' was attached to document '{attachedToDocument.Location}/{attachedToDocument.Document}'.");
            }
            catch (Exception ex)
            {
              _logger.Error(ex, $"UpdateContentWithGeneratorAsync({project}) - error moving workitem '{restWriteItem.Id}' to document '{attachedToDocument}");
              throw;
            }
          }
          await _connectorProgress.PauseAsync(cancellationToken);
          progress?.IncreaseProgress();
        });
    }
  }

  /// <summary>
  /// Returns the sorted children whose valid parent key equals the given key, converted to
  /// ParentKeyWorkItem. Items with an invalid parent key never appear as anyone's children, and an
  /// unknown key yields an empty list. Sorting is done by the base class's SortItems.
  /// </summary>
  public override List<RestPolarionItemToSort> GetSortedEAItemsByParentId(string parentKey)
  {
    IEnumerable<RestPolarionItemToSort> children = _allInternalItems.Values
      .Where(item => item.PolarionParentKey.IsValid && item.PolarionParentKey == (ParentKeyWorkItem)parentKey);
    return SortItems(children);
  }

  #endregion
}
