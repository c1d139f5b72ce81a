using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Common.Connector.Contract;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Jama.Common.Extensions;
#endif
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;
using AlraNex.Connect.Jama.Components.OpenApi.Client;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Jama.Components.OpenApi.Contracts;
#endif
using AlraNex.Connect.Jama.Components.OpenApi.Model;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Contracts;
#endif
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;
using AlraNex.Connect.Jama.WeltaTro.Adapter.Extensions;
#if OTHER_VERSION // namespaces exist nowhere
using AlraNex.Connect.Jama.WeltaTro.Adapter.Model;
using AlraNex.Connect.Jama.WeltaTro.Adapter.WeltaTro.Models;
#endif
using Nito.AsyncEx;
using Newtonsoft.Json;
using NLog;
using Project = AlraNex.Connect.Jama.Components.OpenApi.Model.Project;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;

public abstract partial class JamaApiBaseConnector : ApiConnector<int, PickListOption>
{
    protected string GetErrorContentMessage(ApiException aex, string defaultError)
    {
        try
        {
            if (string.IsNullOrEmpty(aex.ErrorContent))
            {
                return defaultError;
            }

            // Takes the message from the service's JSON error body. If the body is empty, has no
            // metadata, or has an empty message, the caller's default is used instead.
            var errorContent = (JamaErrorContent?)JsonConvert.DeserializeObject<JamaErrorContent>(aex.ErrorContent);
            if (errorContent is null || errorContent.MetaData is null)
            {
                return defaultError;
            }
            return string.IsNullOrEmpty(errorContent.MetaData.Message) ? defaultError : errorContent.MetaData.Message;
        }
        catch (Exception ex)
        {
            // Malformed error bodies are logged and replaced by the default, so building a message
            // never throws.
            _logger.Warn(ex, "Cannot deserialize ApiException ErrorContent");
            return defaultError;
        }
    }

#if OTHER_VERSION // left out (README): needs Dataset, JamaItemData, LoadSingleItemAsync, ItemRelationDirection, Configuration.Project; nothing built calls it
    protected async Task ResolveRelationTargetAndSourceAsync(CancellationToken cancellationToken = default)
    {
        foreach (var relation in
                 Dataset.ProjectRelations.Where(pr => pr.RelationTarget is not null && pr.RelationSource is null))
        {
            cancellationToken.ThrowIfCancellationRequested();
            // Only relations with a known target and no source are handled here; the item is
            // looked up in the dataset by its Jama id before any request is made.
            var targetElementId = ((JamaItemData)(relation.RelationTarget!.Data)).JamaId;
            var targetItem = Dataset.GetItemByJamaId(targetElementId);
            if (targetItem is null)
            {
                // A target outside the loaded dataset is fetched on its own and added, so
                // relations can point at items from other parts of the project.
                targetItem = await LoadSingleItemAsync(Configuration.Project.Id, targetElementId.Value, cancellationToken);
                // AddItem's return value replaces the loaded item, so the relation is built from
                // whatever instance the dataset holds for that id.
                targetItem = Dataset.AddItem(targetItem);
            }
            // update relation
            Dataset.UpdateRelation(new JamaItemRelation(Dataset, relation.Index, targetItem, ItemRelationDirection.TargetIsElement));
        }
        // Second pass for the opposite case, with a known source and no target. Items loaded by
        // the first pass are already in the dataset and are not fetched again.
        foreach (var relation in
                 Dataset.ProjectRelations.Where(pr => pr.RelationSource is not null && pr.RelationTarget is null))
        {
            cancellationToken.ThrowIfCancellationRequested();
            var sourceElementId = ((JamaItemData)(relation.RelationSource!.Data)).JamaId;
            var sourceItem = Dataset.GetItemByJamaId(sourceElementId);
            if (sourceItem is null)
            {
                sourceItem = await LoadSingleItemAsync(Configuration.Project.Id, sourceElementId.Value, cancellationToken);
                sourceItem = Dataset.AddItem(sourceItem);
            }
            // update relation
            Dataset.UpdateRelation(new JamaItemRelation(Dataset, relation.Index, sourceItem, ItemRelationDirection.SourceIsElement));
        }
    }
#endif

#if OTHER_VERSION // left out (README): needs a base LoadItemsByProjectIdAndRootIdAsync to override, GetCountConcurrentJobs, ProcessUtilities; built: LoadItemsByProjectIdAndRootIdAsync in JamaApiBaseConnector.ItemLoading.cs
    public override async ValueTask LoadItemsByProjectIdAndRootIdAsync(int projectId, int rootId,
        ConcurrentDictionary<int, IItem<int>> result, ConnectorProgressScope scope, CancellationToken cancellationToken = default)
    {
        // get job count and load job info
        var (countChildrenBySequence, countConcurrentJobs) = GetCountConcurrentJobs();
        // Each queued tuple is a page range, and its first value is the start offset passed to the
        // children request. Workers take ranges from this queue concurrently.
        var jobRanges = new ConcurrentQueue<Tuple<int, int>>(countChildrenBySequence.LoadJobRanges(countConcurrentJobs));
        var rootSequence = rootId.ToString();
        var loadedChildren = 0;

        // load items in parallel mode
        await ProcessUtilities.ForEachAsync(jobRanges, cancellationToken, async (range, innerToken) =>
        {
            // update start values
            var stopWatch = Stopwatch.StartNew();
            var countKnownChildren = 0;
            var taskResult = await LoadItemChildrenBySequenceAsync(projectId, rootSequence, range.Item1, innerToken);
            // store item details
            foreach (var itemData in taskResult.Data)
            {
                // convert item data to item
                var parentItem = await ConvertToJamaItemAsync(itemData, innerToken).ConfigureAwait(false);
                // TryAdd leaves an existing entry unchanged, so an item delivered by two ranges is
                // stored and counted only once.
                if (result.TryAdd(parentItem.Id, parentItem))
                {
                    countKnownChildren++;
                }
            }
            // Waits between ranges to limit the request rate on the service.
            await PauseExecutionAsync(innerToken);
            // update progress bar
            scope.ScopeDetail.SetProgress(result.Count, loadedChildren);
            _logger.Info($"LoadItemsByProjectIdAndRootIdAsync({projectId}, {rootId}) - load range {range.Item1}->{range.Item2}, added: {countKnownChildren} item(s) - exit ({stopWatch.Elapsed.TotalSeconds:0.00}s).");
        });
    }
#endif

#if OTHER_VERSION // left out (README): needs ProcessUtilities; nothing built calls it
    public async ValueTask LoadLookupValuesByProjectIdAsync(int projectSeasonId,
        ConcurrentDictionary<int, IDictionary<int, ILookupValue<int, PickListOption>>> lookupValues,
        ConnectorProgressScope scope, CancellationToken cancellationToken = default)
    {
        // temp store failed requests
        var exceptions = new ConcurrentQueue<Exception>();
        var progress = new AsyncLock();
        var countProcessed = 0;
        var idCount = lookupValues.Count;
        await ProcessUtilities.ForEachAsync(lookupValues, cancellationToken,
            async (pair, innerToken) =>
            {
                try
                {
                    // new call
                    Interlocked.Increment(ref countProcessed);
                    var startAt = 0;
                    var hasNextPage = true;
                    while (hasNextPage)
                    {
                        // exec client query
                        await PauseExecutionAsync(cancellationToken);
                        var response = await LoadLookupValuesByIdAsync(pair.Key, startAt, cancellationToken);
                        // A reply without page metadata ends paging for this field, and its data
                        // is not stored.
                        if (response.Meta is null) break;
                        // Sets the next start offset and whether another page exists, so the loop
                        // ends after the last page.
                        EvaluateNextPageLoading(response.Meta.PageInfo, out startAt, out hasNextPage);
                        // store lookup values
                        foreach (var apiLookupValue in response.Data)
                        {
                            var lookupValue = new LookupValue<int, PickListOption>(apiLookupValue.Id, apiLookupValue);
                            lookupValue.IsDefault = apiLookupValue.VarDefault;
                            // TryAdd keeps the first value seen for an id, so repeated options
                            // across pages are ignored.
                            pair.Value.TryAdd(lookupValue.Id, lookupValue);
                        }
                    }
                    // report progress
                    using (await progress.LockAsync())
                    {
                        countProcessed++;
                        scope.ScopeDetail.SetProgress(countProcessed, idCount);
                    }
                }
                catch (Exception ex) when (ex is not OperationCanceledException)
                {
                    exceptions.Enqueue(ex);
                }
            });
        if (!exceptions.IsEmpty)
        {
            throw new AggregateException(exceptions);
        }
    }
#endif
}
