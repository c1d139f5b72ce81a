using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Mapping;
using AlraNex.Connect.Jama.Components.OpenApi;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Extensions;
#endif
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;
using AlraNex.Connect.Jama.Components.OpenApi.Client;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Jama.Components.OpenApi.Extension;
#endif
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;
using Nito.AsyncEx;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;

public abstract partial class JamaApiBaseConnector : ApiConnector<int, PickListOption>
{
    /// <summary>
    /// Reads every relation type of the project page by page into _relationTypesById and signals
    /// _relationTypesLoadedEvent when done.
    /// </summary>
    protected async Task ReadRelationTypesAsync(int projectId, CancellationToken cancellationToken)
    {
        Stopwatch stopwatch = Stopwatch.StartNew();
        _logger.Info($"{nameof(ReadRelationTypesAsync)}({projectId}) - entering...");

        ConnectorProgressScope progressScope = _connectorProgress.CreateScope("Relation Types");

        try
        {
            try
            {
                ImmutableDictionary<int, IRelationType<int>>.Builder relationsTypesBuilder = ImmutableDictionary.CreateBuilder<int, IRelationType<int>>();

                int page = 0;
                bool moreAvailable = true;

                while (moreAvailable)
                {
                    RelationshipTypeDataListWrapper relationshipTypeDataListWrapper =
                        await LoadRelationShipTypesAsync(projectId, page, cancellationToken).ConfigureAwait(false);

                    // d sets page from the response's page info, which is the start index for the
                    // next request. The running count passed in excludes this page's items,
                    // because they are added below.
                    EvaluateNextPageLoading(relationshipTypeDataListWrapper.Meta.PageInfo, progressScope, relationsTypesBuilder.Count, out page, out moreAvailable);

                    foreach (RelationshipType relationshipType in relationshipTypeDataListWrapper.Data)
                    {
                        ItemRelationType itemRelationType = new()
                        {
                            Id = relationshipType.Id,
                            Name = relationshipType.Name,
                            IsDefault = relationshipType.IsDefault,
                        };

                        // TryAdd keeps the first relation type seen for a duplicate id instead of
                        // throwing.
                        relationsTypesBuilder.TryAdd(itemRelationType.Id, itemRelationType);
                    }

                    await PauseExecutionAsync(cancellationToken);
                }

                _relationTypesById = relationsTypesBuilder.ToImmutable();
            }
            catch (Exception e) when (e is not OperationCanceledException)
            {
                _logger.Error(e, $"{nameof(ReadRelationTypesAsync)}({projectId}) - error happened.");
                throw;
            }
            finally
            {
                // Set in finally so waiters are released even when loading fails or is cancelled;
                // on failure _relationTypesById keeps its previous value.
                _relationTypesLoadedEvent.Set();

                // fix: add some time for escaping the method
                await PauseExecutionAsync(cancellationToken);

                // This logs _relations.Count, not the number of relation types that were read.
                _logger.Info($"{nameof(ReadRelationTypesAsync)}({projectId}) - {_relations.Count} relation(s) loaded ({stopwatch.Elapsed.TotalSeconds:0.00}s)");
            }
        }
        finally
        {
            // Disposed in the outer finally so the progress scope closes even if the pause in the
            // inner finally throws on cancellation.
            progressScope.Dispose();
        }
    }

    protected async Task ReadReleasesByProjectIdAsync(int projectId, CancellationToken cancellationToken)
    {
        ConnectorProgressScope? connectorProgressScope = _connectorProgress.CreateScope("Releases");

        try
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            _logger.Info($"{nameof(ReadReleasesByProjectIdAsync)}({projectId}) - entering...");

            try
            {
                ImmutableDictionary<int, string>.Builder releasesByIdBuilder = ImmutableDictionary.CreateBuilder<int, string>();

                int page = 0;
                int counter = 0;
                bool moreAvailable = true;

                while (moreAvailable)
                {
                    await PauseExecutionAsync(cancellationToken);
                    // counter, not page, is what gets sent. It is the start offset returned by d,
                    // and page only counts loop passes.
                    ReleaseDataListWrapper releaseDataListWrapper = await LoadReleasesAsync(projectId, counter, cancellationToken)
                        .ConfigureAwait(false);

                    // A response without Meta ends paging, and whatever was gathered so far is
                    // still kept.
                    if (releaseDataListWrapper.Meta == null)
                    {
                        break;
                    }

                    EvaluateNextPageLoading(releaseDataListWrapper.Meta.PageInfo, connectorProgressScope, releasesByIdBuilder.Count, out counter, out moreAvailable);

                    foreach (Release? release in releaseDataListWrapper.Data)
                    {
                        // TryAdd keeps the first name seen for a duplicate id.
                        releasesByIdBuilder.TryAdd(release.Id, release.Name);
                    }

                    page++;
                }

                _releasesById = releasesByIdBuilder.ToImmutable();
            }
            catch (Exception e) when (e is not OperationCanceledException)
            {
                _logger.Error(e, $"{nameof(ReadReleasesByProjectIdAsync)}({projectId}) - error happened.");
                throw;
            }
            finally
            {
                await PauseExecutionAsync(cancellationToken);

                // _releasesById is read even when loading failed, so it must already be non-null
                // before this method runs.
                _logger.Info($"{nameof(ReadReleasesByProjectIdAsync)}({projectId}) - {_releasesById.Count} release(s) loaded ({stopwatch.Elapsed.TotalSeconds:0.0}s).");
            }
        }
        finally
        {
            connectorProgressScope?.Dispose();
        }
    }

    /// <summary>
    /// Reads all rule sets and groups them by mapped project id. A 401 response is tolerated
    /// instead of thrown.
    /// </summary>
    protected async Task ReadRelationRuleSetsAsync(CancellationToken cancellationToken)
    {
        ConnectorProgressScope connectorProgressScope = _connectorProgress.CreateScope("Relation Rules");

        try
        {
            // use to fix the race condition caused by missing item types ... wait request still running
            await _itemTypesLoadedEvent.WaitAsync(cancellationToken).ConfigureAwait(false);

            try
            {
                ImmutableDictionary<int, List<JamaRelationRuleSet>>.Builder ruleSetsBuilder = ImmutableDictionary.CreateBuilder<int, List<JamaRelationRuleSet>>();

                int page = 0;
                int counter = 0;
                int totalCount = 0;
                bool moreAvailable = true;

                while (moreAvailable)
                {
                    await PauseExecutionAsync(cancellationToken);
                    ApiListResult<RuleSet> result = await LoadRelationRuleSetsAsync(counter, cancellationToken).ConfigureAwait(false);

                    if (result.Meta == null)
                    {
                        break;
                    }

                    // The count is added before d, so progress includes this page, unlike the
                    // relation types loop, which passes the count from before the page.
                    totalCount += result.Data.Length;
                    EvaluateNextPageLoading(result.Meta.PageInfo, connectorProgressScope, totalCount, out counter, out moreAvailable);

                    foreach (RuleSet ruleSet in result.Data)
                    {
                        JamaRelationRuleSet relationRuleSet = new(ruleSet.Id, ruleSet.name);

                        foreach (Rule rule in ruleSet.Rules)
                        {
                            // Both item types must resolve to use the typed overload; if either is
                            // unknown, the rule keeps the raw type ids instead of being dropped.
                            if (_itemTypesById.TryGetValue(rule.FromItemTypeId, out IItemType<int> fromItemType) &&
                                _itemTypesById.TryGetValue(rule.ToItemTypeId, out IItemType<int> toItemType)
                               )
                            {
                                relationRuleSet.AddRule(rule.Id, rule.ForCoverage, fromItemType, toItemType, rule.RelationshipTypeId);
                            }
                            else 
                            {
                                relationRuleSet.AddRule(rule.Id, rule.ForCoverage, rule.FromItemTypeId, rule.ToItemTypeId, rule.RelationshipTypeId);
                            }
                        }

                        // The same rule set instance is shared by every mapped project's list, so
                        // later changes to it show up under all of those projects.
                        foreach (MappedProject rmp in ruleSet.MappedProjects)
                        {
                            if (!ruleSetsBuilder.TryGetValue(rmp.Id, out List<JamaRelationRuleSet> list))
                            {
                                list = [];
                                ruleSetsBuilder[rmp.Id] = list;
                            }
                            
                            list.Add(relationRuleSet);
                        }
                    }
                    page++;
                }

                _ruleSetsById = ruleSetsBuilder.ToImmutable();
                _ruleSetsLoaded = true;
            }
            catch (ApiException e)
            {
                // Only 401 is swallowed: _ruleSetsById and _ruleSetsLoaded then stay unchanged and
                // loading goes on without rules. Any other API error is logged and rethrown.
                if (e.ErrorCode == (int)HttpStatusCode.Unauthorized)
                {
                    _logger.Warn(e, $"{nameof(ReadRelationRuleSetsAsync)}() - no permissions to read rule sets, continue without rule list.");
                }
                else
                {
                    _logger.Error(e, $"{nameof(ReadRelationRuleSetsAsync)}() - api error happened, status code: {e.ErrorCode}");
                    throw;
                }
            }
            finally
            {
                // fix: add some time for escaping the method
                await PauseExecutionAsync(cancellationToken);
            }
        }
        finally
        {
            connectorProgressScope.Dispose();
        }
    }

#if OTHER_VERSION // left out (README): needs JamaItemRelation.UpdateItemsAsync; nothing built calls it
    /// <summary>
    /// Resolves source and target items of all relations concurrently, bounded by
    /// MaxConcurrentTasks.
    /// </summary>
    protected async Task SetTargetAndSourceOnRelationsAsync(CancellationToken cancellationToken)
    {
        _logger.Info($"{nameof(SetTargetAndSourceOnRelationsAsync)}() - entering...");

        Stopwatch stopwatch = Stopwatch.StartNew();

        int totalCount = _relations.Count;
        int counter = 0;

        ParallelOptions parallelOptions = new()   
            { 
                MaxDegreeOfParallelism = _settings.MaxConcurrentTasks,
                CancellationToken = cancellationToken 
            };

        // Only JamaItemRelation entries are resolved, and other relation kinds are skipped. The
        // first failure or cancellation stops the loop and is rethrown here.
        await Parallel.ForEachAsync(_relations.OfType<JamaItemRelation>(), parallelOptions, async (relation, token) =>
        {
            await relation.UpdateItemsAsync(token);
        });

        _logger.Info($"{nameof(SetTargetAndSourceOnRelationsAsync)}() - exit ({stopwatch.Elapsed.TotalSeconds:0.00}s).");

        return;
    }
#endif
}
