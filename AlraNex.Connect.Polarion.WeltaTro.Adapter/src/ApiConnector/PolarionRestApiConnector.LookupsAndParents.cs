using System.Collections.Concurrent;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Documents;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models;
using AlraNex.Connect.Polarion.Components;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector
{
  public partial class PolarionRestApiConnector : PolarionApiConnector<EnumOption>, IPolarionApiConnector
  {
    private static readonly HashSet<string> WellKnownAttributeKeys = ["project", "type", "id"];
    private static readonly HashSet<string> ProhibitedTypeIds = ["TestSteps"];

    protected string? LookupEnumOptionValue(IPolarionItem polarionItem, IItemFieldValue<string> itemFieldValue, CancellationToken cancellationToken)
    {
      // Only lookup fields keyed by EnumOption can be resolved. Any other field type yields null.
      if (itemFieldValue.ItemTypeField is not ItemLookupField<string, EnumOption> fieldInfo)
        return null;

      // A single option maps to its name. An id missing from the lookup yields null rather than
      // the raw id.
      if (itemFieldValue.Value is EnumOption option)
        return fieldInfo.LookupType.TryGetValue(option.Id, out var singleOptionValue) ? singleOptionValue.Value.Name : null;

      // Multi-value fields skip unknown ids and join the names in sorted order, so the result does
      // not depend on server order. For example, options named "b" and "a" give "a,b", and an
      // empty or fully unknown array gives "".
      if (itemFieldValue.Value is EnumOption[] optionArray)
      {
        var optionNames = new List<string>();
        foreach (var item in optionArray)
        {
          if (fieldInfo.LookupType.TryGetValue(item.Id, out var enumOptionValue))
            optionNames.Add(enumOptionValue.Value.Name);
        }

        return string.Join(",", optionNames.OrderBy(static v => v));
      }

      return null;
    }

#if OTHER_VERSION // left out (README): needs _toPolarionRestApi, ArtifactTypePolarionId, StaticStatisticCollector, a non-abstract base ConnectToServerAsync; built: ConnectToServerAsync in PolarionRestApiConnector.Rest.cs
    /// <summary>
    /// Generic method to connect to polarion.
    /// </summary>
    protected override async Task ConnectToServerAsync(CancellationToken token = default)
    {
      // The base connection must be made before the enum options can be queried.
      await base.ConnectToServerAsync(token);

      _logger.Info("Querying enum options...");
      // Enum options are loaded once here so that later lookups can use the cached
      // _toPolarionRestApi.EnumOptions.
      await _toPolarionRestApi.LoadEnumOptionsAsync(ArtifactTypePolarionId, token);
      _logger.Info($"Found {_toPolarionRestApi.EnumOptions.Count} enum options.");
      StaticStatisticCollector.SetValue("EnumOptions.Count", _toPolarionRestApi.EnumOptions.Count);
    }
#endif

#if OTHER_VERSION // left out (README): needs _toPolarionRestApi, IPolarionCommonApiSetting.IncludeLinkRoles/ProjectId; built: GetItemTypesAsync in PolarionRestApiConnector.Rest.cs
    public override async Task<IReadOnlyDictionary<string, IItemType<string>>> GetItemTypesAsync(CancellationToken cancellationToken)
    {
      var types = await _toPolarionRestApi.GetWorkItemTypesAsync(cancellationToken);

      if (_polarionSettings.IncludeLinkRoles)
      {
        // add "link role" as item type
        var linkType = await _toPolarionRestApi.GetLinkRoleTypeAsync(_polarionSettings.ProjectId, cancellationToken);
        // Link roles are merged in as an extra item type. ToDictionary throws if an id appears
        // twice.
        return types.Concat(linkType).ToDictionary(static v => v.Id);
      }

      return types.ToDictionary(static v => v.Id);
    }
#endif

    public override Task<IProjectComponent<string>[]> GetProjectComponentsAsync(string projectId,
      CancellationToken cancellationToken = default)
      => Task.FromResult(Array.Empty<IProjectComponent<string>>());

#if OTHER_VERSION // left out (README): needs _toPolarionRestApi, ArtifactTypePolarionId; built: GetLookupFieldsWithValuesAsync in PolarionRestApiConnector.Rest.cs
    public override async Task<IReadOnlyDictionary<string, HashSet<string>>> GetLookupFieldsWithValuesAsync(
      CancellationToken cancellationToken)
    {
      var result = await _toPolarionRestApi.LoadEnumOptionsAsync(ArtifactTypePolarionId, cancellationToken);

      return result.ToDictionary(
        static kvp => kvp.Key,
        static hashset => hashset.Value
          .Select(static option => option.Name)
          .ToHashSet()
      );
    }
#endif

#if OTHER_VERSION // left out (README): needs _toPolarionRestApi, WorkItemSource, LinkRoleItemType; nothing built calls it
    private async Task<IItemType<string>?> ReadItemTypeByIdAsync(string id, CancellationToken token)
    {
      // The link-role pseudo type is created locally and is not requested from the server.
      if (id == WorkItemSource.LinkRoleTypeIdPostFix)
        return new LinkRoleItemType();

      var type = await _toPolarionRestApi.GetWorkItemTypeAsync(id, token);

      if (type != null)
      {
        _logger.Info($"Found {type.Attributes.Fields.Length} field(s) for type '{id}'");
      }

      return type;
    }
#endif

#if OTHER_VERSION // left out (README): needs _toPolarionRestApi, WorkItemSource, IPolarionCommonApiSetting.ProjectId/DocumentSpaceId/DocumentId/ObsoleteItemsRootItemId; nothing built calls it
    private async Task<RestPolarionProject> GetSourceAndTargetWorkItemForRestAsync(string componentPath, string? projectIdFromFileName = null,
      CancellationToken cancellationToken = default)
    {
      // The project id from the file name takes precedence over the configured one. A missing
      // obsolete-items root becomes an empty string.
      var source = new WorkItemSource(_toPolarionRestApi, projectIdFromFileName ?? _polarionSettings.ProjectId, _polarionSettings.ObsoleteItemsRootItemId ?? string.Empty,
        componentPath, _polarionSettings.DocumentSpaceId, _polarionSettings.DocumentId, _polarionSettings);

      // The source has to be initialized before it is returned to callers.
      await source.InitializeAsync(cancellationToken);

      return source;
    }
#endif

#if OTHER_VERSION // left out (README): needs IWorkItemSource, WorkItemSource, GetPolarionItemByIdAsync, PolarionItemRelation, ApplicationExceptionBase, _nitoMutex, _parallelProcessingConcurrency, a base LoadReferencedWorkitemsAsync; nothing built calls it
    public override async Task LoadReferencedWorkitemsAsync(IWorkItemSource source, string projectId, string? integrationName = null, CancellationToken cancellationToken = default)
    {
      var logMessageId = $"{nameof(PolarionRestApiConnector)}.{nameof(LoadReferencedWorkitemsAsync)}(source, {projectId}";

      if (source is not WorkItemSource)
      {
        _logger.Warn($"{logMessageId}) - {nameof(source)} is not a {nameof(WorkItemSource)}, skipping loading of missing relations!");
        return;
      }

      // The connector mutex is taken before any work and is released only in the finally block.
      // Every exit path, including a warning-free failure, must pass through that block.
      var processProgress = _nitoMutex.AcquireConnectorMutex();

      try
      {
        // These relations have a missing end and size the progress scope. The loops below instead
        // pick relations by ItemsResolved, so the progress count and the work done need not match.
        var relations = source.ItemById.Values.SelectMany(static v => v.Relations).Where(static v => v.Source == null || v.Target == null).ToList();
        var referenceCount = relations.Count;

        using var refScope = processProgress.BeginProcess("PrepareLoadReferences", maxValue: relations.Count, 0);

        var resolveInParallel = new ParallelOptions
        {
          MaxDegreeOfParallelism = _parallelProcessingConcurrency
        };

        // Items and their relations are resolved with nested parallel loops that share one
        // ParallelOptions, so the real concurrency can reach the square of
        // _parallelProcessingConcurrency. The loop token is ignored, and cancellation relies on
        // the method's own token.
        await Parallel.ForEachAsync(source.ItemById.Values.Where(static v => v.Relations.Any(static r => !r.ItemsResolved)), resolveInParallel, async (item, _) =>
        {
          await Parallel.ForEachAsync(item.Relations.Where(static v => !v.ItemsResolved), resolveInParallel, async (relation, _) =>
          {
            try
            {
              if (relation.Source == null)
                relation.Source = await GetPolarionItemByIdAsync(relation.SourceKey, cancellationToken);

              if (relation.Target == null)
                relation.Target = await GetPolarionItemByIdAsync(relation.TargetKey, cancellationToken);
            }
            catch (Exception exception) when (exception is not OperationCanceledException)
            {
              _logger.Error(exception, $"{nameof(LoadReferencedWorkitemsAsync)}('{projectId}', '{integrationName}') - error loading referenced workitems (Relation Id: {relation.Id}.");
              // The exception is rethrown after logging, so one failed lookup ends the whole
              // parallel run. Cancellation is not logged here and propagates unchanged.
              throw;
            }

            refScope.IncreaseProgress(1);
          });

          // This runs once per item and always reports the overall referenceCount, not the count
          // for that item.
          _logger.Info($"{nameof(LoadReferencedWorkitemsAsync)}('{projectId}', '{integrationName}') - {referenceCount} references loaded.");
        });

        refScope.SetFinished($"Loading of referenced workitems finished successfully.");

        // After loading, PolarionItemRelation entries that are still unresolved are counted
        // against all relations. A non-zero result means some keys could not be found.
        _logger.Info($"{logMessageId}, cancellationToken: {cancellationToken.IsCancellationRequested}) - found {source.ItemById.Values.Sum(static v => v.Relations.Count(static v => v is PolarionItemRelation and { ItemsResolved: false }))} unresolved items of {source.ItemById.Values.Sum(static v => v.Relations.Count)} relations.");
      }
      catch (ApplicationExceptionBase exception)
      {
        _logger.Error(exception, $"{logMessageId}, {nameof(cancellationToken)}: {cancellationToken.IsCancellationRequested}) - error loading missing workitems ({exception.Message}).");
        throw;
      }
      catch (Exception exception) when (exception is not OperationCanceledException)
      {
        _logger.Error(exception, $"{logMessageId}, {nameof(cancellationToken)}: {cancellationToken.IsCancellationRequested}) - error loading missing workitems.");
        throw;
      }
      finally
      {
        processProgress.ReleaseConnectorMutex();
      }
    }
#endif

    private void SetParentFromDocumentHierarchy(RestPolarionItem item, ParallelLoopState loopState)
    {
      if (_documentHierarchy.TryGetItemByKey(item.PolarionKey, out var hierarchyItem))
      {
        // An item with no parent in the document hierarchy is attached to RootItem.
        if (hierarchyItem.Parent == null)
        {
          item.SetParent(RootItem);
          return;
        }

        // The parent is set only if it was loaded into _itemsByKey. Otherwise the item keeps its
        // current parent.
        if (_itemsByKey.TryGetValue((string)hierarchyItem.Parent.PolarionWorkItem.Key, out var parentItem))
          item.SetParent(parentItem);
      }
    }

    private bool IsLinkToObsoleteItems(WorkitemLink link)
      => link.Link.Target.Equals((KeyWorkItem)_polarionSettings.ObsoleteItemsServerUri);

    private bool IsParentLink(WorkitemLink link)
      => link.Link.Role == _parentLinkRoleId;
  }
}
