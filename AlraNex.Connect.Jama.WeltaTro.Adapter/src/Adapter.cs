/*
 * Loads all relationships of one project from the REST client and turns them into item relations
 * through a three-stage pipeline joined by two bounded channels. LoadRelationsAsync pages through
 * the API and queues each page, while PrepareRelationsAsync runs as a background task: it maps raw
 * entries to JamaItemRelation, drops unusable ones and queues batches. ResolveRelationsAsync then
 * fetches endpoint items the connector does not yet hold, registers them and keeps relations whose
 * two ends are known. Each stage completes the next channel once its own input is drained and then
 * awaits its consumer, so loading returns only after resolving ends.
 */
using System.Collections.Immutable;
using System.Diagnostics;
using System.Threading.Channels;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Contracts;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;
using MelteBex.WeltaTro.Contracts.Extensions;
using Nito.AsyncEx;

#pragma warning disable CS9107
// ReSharper disable ContextualLoggerProblem
// ReSharper disable IdentifierTypo

namespace AlraNex.Connect.Jama.WeltaTro.Adapter;

/// <summary>
/// Holds the pipeline state for one project; use one instance per load, since the channels are
/// completed once and cannot be reopened.
/// </summary>
internal class Adapter(
  JamaApiConnector apiConnector,
  IJamaRestApiClient jamaApi,
  int projectId,
  IImmutableDictionary<int, IRelationType<int>> relationTypes,
  ConnectorProgress progress)
{
  /// <summary>
  /// The bound counts channel entries (whole pages or batches), not single relations; a writer
  /// waits when the channel is full.
  /// </summary>
  private const int MaxCapacity = 100000;
  protected const string RelationsScopeName = "Relations";
  protected const string ResolveRelationsScopeName = "Resolve Relations";
  private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
  private readonly Channel<List<RelationShipItem>> _relationsItemsToParse = Channel.CreateBounded<List<RelationShipItem>>(
    new BoundedChannelOptions(MaxCapacity) { FullMode = BoundedChannelFullMode.Wait });
  private readonly Channel<ResolveRelationInfo> _resolveRelationsInfos = Channel.CreateBounded<ResolveRelationInfo>(
    new BoundedChannelOptions(MaxCapacity) { FullMode = BoundedChannelFullMode.Wait });
  private readonly CancellationToken _cancellationToken = CancellationToken.None;

  private readonly JamaApiConnector _apiConnector = apiConnector;
  private readonly IJamaRestApiClient _jamaApi = jamaApi;
  private readonly int _projectId = projectId;
  private readonly IImmutableDictionary<int, IRelationType<int>> _relationTypes = relationTypes;
  /// <summary>
  /// Filled only by the resolve stage; read it through Relations after LoadRelationsAsync has
  /// returned.
  /// </summary>
  private readonly List<JamaItemRelation> _relations = [];
  private readonly Stopwatch _totalElapsedTime = new();
  private readonly ConnectorProgress _progress = progress;
  /// <summary>
  /// Set from the first page's metadata and used as the denominator for progress in all three
  /// stages.
  /// </summary>
  private int _totalRelationsCount;

  /// <summary>
  /// DataCount is the running number of raw relations read up to and including this batch, not the
  /// size of RelationsToResolve.
  /// </summary>
  private record ResolveRelationInfo(List<JamaItemRelation> RelationsToResolve, int DataCount);

  public IReadOnlyList<IItemRelation<int>> Relations => _relations;

  #region Dataflow Parallel Pipeline
  /// <summary>
  /// Drives paging and owns completion of the first channel; cancellation exceptions pass through
  /// without being logged as errors.
  /// </summary>
  public async Task LoadRelationsAsync(
    CancellationToken cancellationToken,
    AsyncManualResetEvent resolveSyncEvent)
  {
    Logger.Info("LoadRelationsAsync() - entering...");
    _totalElapsedTime.Start();

    var relationsLoadingStopwatch = Stopwatch.StartNew();
    var lastRelationId = 0;
    var readRelations = 0;
    var firstPage = true;
    var loadMore = true;
    
    try
    {
      using var relationsLoadingScope = _progress.CreateScope(RelationsScopeName);

      // Started before the first request so pages can be queued right away, although that stage
      // waits for resolveSyncEvent before it reads them.
      var prepareTask = Task.Run(async () =>
      {
        await PrepareRelationsAsync(cancellationToken, resolveSyncEvent).ConfigureAwait(false);
      }, cancellationToken);

      do
      {
        cancellationToken.ThrowIfCancellationRequested();
      
        await WaitIfPausedAsync(cancellationToken);
        relationsLoadingStopwatch.Restart();

        // Paging uses the id of the last relation received as a cursor, starting at 0; the boolean
        // is false only for the first request.
        var apiResponse = await _jamaApi.LoadRelationShipsAsync(
            _projectId,
            lastRelationId,
            !firstPage,
            _apiConnector.JamaSettings.PageSizeRelations,
            cancellationToken)
          .ConfigureAwait(false);

        // An empty page ends loading: continue jumps to the while test, which is now false.
        loadMore = apiResponse.Data.Any();
        if (!loadMore)
          continue;
        
        lastRelationId = apiResponse!.Data.Last().Id;
        if (firstPage)
        {
          _totalRelationsCount = apiResponse.Meta.PageInfo.TotalResults;
          firstPage = false;
        }

        readRelations += apiResponse.Data.Length;
        
        await WaitIfPausedAsync(cancellationToken);
        relationsLoadingScope.ScopeDetail.SetProgress(readRelations, _totalRelationsCount);
        Logger.Info(
          $@"LoadRelationsAsync() - Total: {_totalRelationsCount}, processed: {readRelations}, {relationsLoadingScope.ScopeDetail.Progress * 100:0}%, {relationsLoadingStopwatch.Elapsed.TotalSeconds:0.0}s  ({_totalElapsedTime.Elapsed.TotalMinutes:0.0}min)");

        // Waits if the channel already holds MaxCapacity pages.
        await _relationsItemsToParse.Writer.WriteAsync(apiResponse.Data.ToList()).ConfigureAwait(false);

        apiResponse = null;
      } while (loadMore);

      // Completing the writer lets the reader in PrepareRelationsAsync finish after draining;
      // awaiting prepareTask rethrows its failures here.
      _relationsItemsToParse.Writer.Complete();
      await prepareTask.ConfigureAwait(false);
      Logger.Info($"LoadRelationsAsync() - {readRelations} relations loaded. ({_totalElapsedTime.Elapsed.TotalSeconds:0.0} s)");
    }
    catch (Exception exception) when (exception is not OperationCanceledException)
    {
      Logger.Error(exception, "LoadRelationsAsync() - error loading relations");
      throw;
    }
    finally
    {
      Logger.Info($"LoadRelationsAsync() - exit. ({_totalElapsedTime.Elapsed.TotalSeconds:0.0} s)");
    }
  }

  public async Task PrepareRelationsAsync(CancellationToken cancellationToken, AsyncManualResetEvent resolveSyncEvent)
  {
    var sw = Stopwatch.StartNew();

    try
    {
      Logger.Info("PrepareRelationsAsync() - entering...");

      // resolveSyncEvent async will ensure, that resolving relations starts after all loaders are done
      await resolveSyncEvent.WaitAsync(cancellationToken).ConfigureAwait(false);

      var resolveRelationsTask = Task.Run(async () =>
      {
        await ResolveRelationsAsync(cancellationToken).ConfigureAwait(false);
      }, cancellationToken);

      var readRelations = 0;
      // readRelations counts every raw entry, including those skipped below.
      await foreach (var items in _relationsItemsToParse.Reader.ReadAllAsync(cancellationToken)
                       .ConfigureAwait(false))
      {
        readRelations += items.Count;
        await WaitIfPausedAsync(cancellationToken);

        var relations = new List<JamaItemRelation>();
        foreach (var item in items)
        {
          IItem<int>? source = null;
          IItem<int>? target = null;
          // An entry is dropped only when neither end is known. Because of short-circuiting,
          // target is only looked up when source is not found; any end left null is filled in by
          // ResolveRelationsAsync.
          if (!_apiConnector.TryGetItemById(item.FromItem, out source) &&
              !_apiConnector.TryGetItemById(item.ToItem, out target))
            continue;

          // Entries whose relationship type is not in _relationTypes are dropped.
          if (!_relationTypes.TryGetValue(item.RelationshipType, out var relationLinkType))
            continue;

          var relation = new JamaItemRelation(
            item.FromItem.ToInvariantString(),
            item.ToItem.ToInvariantString(),
            item.IsSuspected,
            relationLinkType.Name)
          {
            SourceId = item.FromItem,
            TargetId = item.ToItem,
            Id = item.Id,
            Source = source,
            Target = target
          };
          // Relations whose type name is listed in ReversedLinks get ExchangeEnds called before
          // being queued.
          if (_apiConnector.ReversedLinks?.Contains(relation.RelationshipTypeName) is true)
          {
            Logger.Info(
              $"PrepareRelationsAsync({relation.Id}, {relation.SourceId}, {relation.TargetId}) - flip {relation}");
            relation.ExchangeEnds();
          }

          relations.Add(relation);
        }

        // Batches are sent even when empty, so the running count still moves downstream.
        await _resolveRelationsInfos.Writer.WriteAsync(new ResolveRelationInfo(relations, readRelations), cancellationToken);

        // For example, 1500 entries read of 6000 logs 25%.
        var processed = (double)readRelations / _totalRelationsCount * 100;
        Logger.Info($"PrepareRelationsAsync() - prepare relations:  - {processed:0}%");
      }

      // Ends the resolve loop once it drains; awaiting the task surfaces its errors through the
      // catch below.
      _resolveRelationsInfos.Writer.Complete();
      await resolveRelationsTask.ConfigureAwait(false);
    }
    catch (ChannelClosedException e)
    {
      Logger.Error("PrepareRelationsAsync() - Channel was closed");
    }
    catch (Exception exception) when (exception is not OperationCanceledException)
    {
      Logger.Error(exception, "PrepareRelationsAsync() - error loading relations");
      throw;
    }
    finally
    {
      Logger.Info($"PrepareRelationsAsync() - exit. ({sw.Elapsed.TotalSeconds:0.0} s)");
    }
  }

  /// <summary>
  /// Consumes prepared batches one at a time; it runs on one task, so _relations and the
  /// connector's item store are written here sequentially.
  /// </summary>
  private async Task ResolveRelationsAsync(CancellationToken cancellationToken)
  {
    Logger.Info("ResolveRelationsAsync() - entering...");
    using var resolvingRelationsScope = _progress.CreateScope(ResolveRelationsScopeName);

    await foreach (var (items, count) in _resolveRelationsInfos.Reader.ReadAllAsync(cancellationToken)
                     .ConfigureAwait(false))
    {
      // Empty batches are skipped, so progress is not updated for them.
      if (items.Count == 0)
        continue;

      await WaitIfPausedAsync(cancellationToken);
      
      var sw = Stopwatch.StartNew();
      // Ends are checked against the connector again because earlier batches may have registered
      // them since preparation; the set removes duplicate ids so each item is requested once.
      var relationIds = new HashSet<int>();
      relationIds.UnionWith(items.Where((o) => o.Source is null && !_apiConnector.TryGetItemById(o.SourceId, out _))
        .Select((o) => o.SourceId));
      relationIds.UnionWith(items.Where((o) => o.Target is null && !_apiConnector.TryGetItemById(o.TargetId, out _))
        .Select((o) => o.TargetId));

      var itemsToResolve = await _jamaApi.GetItemsByIdListAsync(relationIds.ToArray(), cancellationToken: cancellationToken);

      // Returns the cached item if present, null if the id was neither cached nor returned by the
      // API, otherwise builds the item and registers it so later relations and batches reuse it.
      async Task<IItem<int>?> ResolveItemAsync(int id, Dictionary<int, ItemData> items)
      {
        if (_apiConnector.TryGetItemById(id, out var item) || !items.TryGetValue(id, out var itemData))
          return item;

        var itemBuilder = await _apiConnector.CreateFromAsync(itemData, cancellationToken).ConfigureAwait(false);
        _apiConnector.AddItem(itemBuilder);
        return itemBuilder;
      }

      foreach (var item in items)
      {
        if (item.Source is null)
        {
          item.Source = await ResolveItemAsync(item.SourceId, itemsToResolve).ConfigureAwait(false);
        }

        if (item.Target is null)
        {
          item.Target = await ResolveItemAsync(item.TargetId, itemsToResolve).ConfigureAwait(false);
        }
        
        // Only relations with both ends are attached to their source and kept; the rest are
        // discarded.
        if (item.Source is not null && item.Target is not null)
        {
          item.Source?.AddRelation(item);
          _relations.Add(item);
        }
        
        await WaitIfPausedAsync(cancellationToken);
      }

      // Progress uses the cumulative count: after batches of 500 and 300 with 2000 in total it
      // shows 800 of 2000.
      resolvingRelationsScope.ScopeDetail.SetProgress(count, _totalRelationsCount);
      Logger.Info($"ResolveRelationsAsync() - ({count} resolved, {sw.Elapsed.TotalSeconds:0.0}s)");
    }
    
    Logger.Info("ResolveRelationsAsync() - exit.");
  }

  /// <summary>
  /// With no progress object there is nothing to wait on; otherwise PauseAsync is awaited between
  /// pages, batches and single relations.
  /// </summary>
  private async Task WaitIfPausedAsync(CancellationToken cancellationToken)
  {
    if (_progress is null)
      return;

    await _progress.PauseAsync(cancellationToken);
  }
  #endregion
}
