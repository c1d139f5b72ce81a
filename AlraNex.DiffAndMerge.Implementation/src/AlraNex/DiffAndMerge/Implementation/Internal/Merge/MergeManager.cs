using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks.Dataflow;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.DiffAndMerge.DataContracts.MergeRules;
#endif
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.DiffAndMerge.DataContracts.Service;
#if OTHER_VERSION // namespaces exist nowhere
using AlraNex.DiffAndMerge.ModelHelper;
using AlraNex.DiffAndMerge.Utilities;
#endif
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Contracts.Interfaces;
#endif
using MelteBex.WeltaTro.Contracts.ModelReaders;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.MetaDataUtil;
#endif
using Microsoft.Extensions.Logging;
using SaveProgressCallback = MelteBex.WeltaTro.Contracts.SaveProgressHandler;

namespace AlraNex.DiffAndMerge.Implementation.Internal.Merge
{
    public sealed class MergeManager : IMergeService
    {
        private readonly ILogger _debugLogger;
        private readonly ILogger _systemLogger;
        private readonly ILogger _performanceLogger;
        private readonly IPreMergeContext _preMergeContext;
        private IDependencyResolver _dependencyResolver;

        public IPreMergeContext PreMergeContext => _preMergeContext;

        public MergeManager(ILoggerFactory loggerFactory, IPreMergeContext preMergeContext, IDependencyResolver dependencyResolver)
        {
            _preMergeContext = preMergeContext;

            _debugLogger = loggerFactory.CreateLogger<MergeManager>();
            _systemLogger = loggerFactory.CreateLogger("SystemLogger");
            _performanceLogger = loggerFactory.CreateLogger("PerformanceLogger");

            _dependencyResolver = dependencyResolver;
        }

        #region Merge and Validation

        public bool Merge(MergeContext context, ModelData modelData, IProgress<DiffAndMergeProgress> progress)
        {
            try
            {
                var stopWatch = Stopwatch.StartNew();
                context.ElementsHandled = 0;
                // ElementCount stays at one until the first save callback supplies the real total.
                context.ElementCount = 1;
                _debugLogger.LogInformation("Writing merged model...");
                context.CurrentInfo = "Writing merged model...";

                // This flag is captured by the callback so the total is logged only on the first
                // progress report.
                bool isFirstProgressReport = true;
                SaveOptions saveOptions = new SaveOptions
                {
                    OnSaveProgress = (saveInfo, itemsDone, itemsTotal) =>
                    {
                        if (isFirstProgressReport) { 
                            _systemLogger.LogInformation("Writing/Updating/Deleting {0} elements.", itemsTotal);
                            isFirstProgressReport = false; //log only first time!
                        }
                        context.ElementCount = itemsTotal;
                        context.ElementsHandled = itemsDone;
                        context.ReportProgress(progress);
                    }
                };
                modelData.Repository.Save(modelData.BaseId, modelData.WeltaTroFacade.ModelView.CurrentRevision, modelData.Writer, saveOptions);

                _performanceLogger.LogInformation("Write,{0}", stopWatch.ElapsedMilliseconds);
            }
            catch (Exception e)
            {
                // On failure, progress is reported as complete so the display does not stop
                // partway.
                context.ElementsHandled = context.ElementCount;
                context.InformationBackend.Add(new InformationEntry(InformationState.Error, "Unexpected error", e.ToString(), e));
                context.CurrentInfo = "Unexpected error happened in merge.";
                _debugLogger.LogError(e, "Unexpected error happened in Merge.");
                context.ReportProgress(progress, false, false, true);
                throw;
            }
            finally
            {
                // The connection is closed whether the save succeeds or throws.
                modelData.CloseConnection();
            }

            _debugLogger.LogInformation("Merge ended.");
            context.CurrentInfo = "Merge finished.";
            context.IsCompleted = true;
            context.ReportProgress(progress, true);

            return true;
        }

        public IPreMergeContext ReapplyMergeRules(IProgress<DiffAndMergeProgress> progress)
        {
            // Reapplying needs the graph and the entries produced by a finished pre-merge.
            if (!PreMergeContext.IsCompleted)
            {
                throw new ApplicationException("Pre Merge not finished yet.");
            }
            // The concrete context is reused in place. Any other implementation is wrapped in a
            // new context that shares the same graph.
            var preMergeContext = PreMergeContext as PreMergeContext;
            PreMergeContext result;
            if (preMergeContext != null)
            {
                result = preMergeContext;
                result.IsCompleted = false;
            }
            else
            {
                result = new PreMergeContext(PreMergeContext, PreMergeContext.MergeRuleService) { MergeGraph = PreMergeContext.MergeGraph };
            }

            // Progress here counts one step per graph vertex.
            result.ElementCount = PreMergeContext.MergeGraph.VertexCount;
            result.ElementsHandled = 0;
            result.CurrentInfo = $"Initializing reapply of rules for {result.ElementCount} elements.";

            ReapplyMergeRulesInternal(PreMergeContext.MergeRuleService, progress, result, PreMergeContext.MergeGraph.Vertices);

            result.IsCompleted = true;
            result.CurrentInfo = "Reapply of rules completed.";
            result.ReportProgress(progress, true);
            return result;
        }

        public void MergeModifiedEntries(IEnumerable<MergeEntry> entries, HashSet<MergeEntry> refusedEntries)
        {
            _dependencyResolver.PreMerge(entries, PreMergeContext, PreMergeMode.User, refusedEntries);
        }

        public void PreMerge(IMergeRuleService ruleService, IProgress<DiffAndMergeProgress> progress)
        {
            var stopWatch = Stopwatch.StartNew();

            var diffEntries = PreMergeContext.DiffEntries;
            PreMergeContext.ElementsHandled = 0;
            // Three passes each advance ElementsHandled once per entry: collecting merge entries,
            // building the graph, and applying rules. So 100 diff entries give a total of 300
            // steps.
            PreMergeContext.ElementCount = diffEntries.Count * 3;
            PreMergeContext.CurrentInfo = $"Initializing pre-merge for {PreMergeContext.ElementCount} elements.";

            try
            {
                var mergeEntryCollection = new Dictionary<string, MergeEntry>(diffEntries.Count);

                TransformBlock<DiffEntry, MergeEntry> createEntryBlock = new TransformBlock<DiffEntry, MergeEntry>((diffEntry) => new MergeEntry(diffEntry), new ExecutionDataflowBlockOptions { MaxDegreeOfParallelism = Environment.ProcessorCount });
                // Add a merge entry to the mergeEntryCollection
                ActionBlock<MergeEntry> collectEntryBlock = new ActionBlock<MergeEntry>((mergeEntry) =>
                {
                    mergeEntryCollection.Add(mergeEntry.Guid, mergeEntry);
                    PreMergeContext.ElementsHandled++;
                    PreMergeContext.ReportProgress(progress);
                }, new ExecutionDataflowBlockOptions { MaxDegreeOfParallelism = 1 });

                // PropagateCompletion passes createEntryBlock.Complete() on to collectEntryBlock. Without it,
                // collectEntryBlock.Completion.Wait() would never return.
                createEntryBlock.LinkTo(collectEntryBlock, new DataflowLinkOptions { PropagateCompletion = true });
                foreach (var diffEntry in diffEntries)
                {
                    createEntryBlock.Post(diffEntry);
                }
                createEntryBlock.Complete();
                // The dictionary must be fully filled before graph generation and rule application
                // read from it.
                collectEntryBlock.Completion.Wait();

                PreMergeContext.CurrentInfo = "Generating graph...";
                PreMergeContext.MergeGraph = GenerateGraph(mergeEntryCollection, progress);

                PreMergeContext.CurrentInfo = "Pre-merging elements...";
                ReapplyMergeRulesInternal(ruleService, progress, PreMergeContext, mergeEntryCollection.Values);
                _performanceLogger.LogInformation("PreMerge,{0}", stopWatch.ElapsedMilliseconds);
            }
            catch (Exception exception)
            {
                PreMergeContext.Information.Add(new InformationEntry(InformationState.Error, "Unexpected problem", exception.ToString(), exception));
                _debugLogger.LogError(exception, "Unexpected error happened in pre-merge.");
                PreMergeContext.ReportProgress(progress, hasError: true);
                throw;
            }

            // Cancellation is checked only after all passes have run. A canceled pre-merge still
            // keeps the graph built so far.
            if (PreMergeContext.IsCanceled)
            {
                PreMergeContext.Information.Add(new DataContracts.Model.InformationEntry(DataContracts.Model.InformationState.Warning, "Canceled.", null, "User canceled pre-merge."));
                PreMergeContext.CurrentInfo = "User canceled.";
                PreMergeContext.ReportProgress(progress, false, true);
                return;
            }

            PreMergeContext.CurrentInfo = "pre-merge finished.";
            PreMergeContext.ReportProgress(progress, true);
        }

        #endregion

        #region Ruleapplication

        private void ReapplyMergeRulesInternal(IMergeRuleService mergeRuleService, IProgress<DiffAndMergeProgress> progress, IPreMergeContext preMergeContext, IEnumerable<MergeEntry> mergeEntrySet)
        {
            // The HashSet keeps each changed entry only once, even if the input repeats it.
            var changedEntries = new HashSet<MergeEntry>();
            
            foreach (var mergeEntry in mergeEntrySet)
            {
                if (ReapplyMergeRuleForEntry(mergeEntry, preMergeContext.Information, mergeRuleService))
                {
                    changedEntries.Add(mergeEntry);
                }
                preMergeContext.ElementsHandled++;
                preMergeContext.ReportProgress(progress);
            }

            // Automatic mode passes no refused entries, unlike the user path in
            // MergeModifiedEntries.
            _dependencyResolver.PreMerge(changedEntries, PreMergeContext, PreMergeMode.Automatic, null);

            // Merge decision overrides of the session take their elements and all they own from
            // the given branch as the rule decision (not as a user choice), and these entries are
            // bulk-merged as automatic mode does. The named elements are taken once more on their
            // own, so that what one override pulls in along its dependencies does not undo another.
            if (PreMergeContext.MergeDecisionOverrides != null)
            {
                var overrideEntries = new HashSet<MergeEntry>();
                foreach (var recursive in new[] { true, false })
                {
                    foreach (var overrides in PreMergeContext.MergeDecisionOverrides.GroupBy(kvp => kvp.Value, kvp => kvp.Key))
                    {
                        overrideEntries.UnionWith(_dependencyResolver.UseFromBranch(PreMergeContext, overrides.ToList(), overrides.Key, recursive, null, false));
                    }
                }
                foreach (var (deleted, branch) in BulkMerger.BulkMerge(_debugLogger, PreMergeContext.ModelDataCollection, PreMergeContext.MergeGraph.VertexDictionary, overrideEntries.ToList()))
                {
                    if (PreMergeContext.MergeGraph.VertexDictionary.TryGetValue(deleted.Id, out var entry))
                    {
                        entry.MergeInfo = branch.CorrespondingUsage();
                    }
                }
            }
        }

        private MergeGraph GenerateGraph(IDictionary<string, MergeEntry> mergeEntryDictionary, IProgress<DiffAndMergeProgress> progress)
        {
            var graph = new MergeGraph();
            graph.AddVertexRange(mergeEntryDictionary.Values);
            PreMergeContext.CurrentInfo = "Generating merge graph for elements";
            foreach (var entry in mergeEntryDictionary)
            {
                foreach (var (branch, mergeEntryElement) in entry.Value.Elements)
                {
                    // Branches where this entry has no element, or that have no model data, add no
                    // edges.
                    if (mergeEntryElement == null || PreMergeContext.ModelDataCollection[branch] == null)
                    {
                        continue;
                    }
                    // Edges go from the owning entry to the entries of its owned elements. Owned
                    // ids with no merge entry are skipped by GetDerivedFrom.
                    var ownedMergeEntries = GetDerivedFrom(PreMergeContext.ModelDataCollection[branch].FilteredView, mergeEntryElement.Identifier.Id, mergeEntryDictionary);
                    foreach (var derivedMergeEntry in ownedMergeEntries)
                    {
                        // Self references - like two different hits with different refids that derive to same merge entry
                        // can also cause problems!
                        var edge = new Edge(entry.Value, derivedMergeEntry);
                        graph.AddEdge(edge);
                    }
                }
                PreMergeContext.ElementsHandled++;
                PreMergeContext.ReportProgress(progress);
            }

            return graph;
        }

        private IEnumerable<MergeEntry> GetDerivedFrom(IModelView modelView, string uniqueId, IDictionary<string, MergeEntry> mergeEntries)
        {
            var ownedIds = modelView.GetOwned(uniqueId);
            foreach (var ownedId in ownedIds)
            {
                var ownedMergeEntry = mergeEntries.FindByGuid(ownedId.Id);

                if (ownedMergeEntry != null)
                {
                    yield return ownedMergeEntry;
                }
            }
        }

        private bool ReapplyMergeRuleForEntry(MergeEntry mergeEntry, ICollection<InformationEntry> renderInformation, IMergeRuleService mergeRuleService)
        {
            // The previous global info is captured so the return value can report whether
            // reapplying changed it.
            var oldGlobalMergeInfo = mergeEntry.GetGlobalMergeInfo();
            // Conflicts are cleared so that reapplying the rules starts from a clean state for
            // this entry.
            mergeEntry.Conflicts.Clear();
            var mergeRule = mergeRuleService.MergeRule;

            // Merge rule which is default defined with respect to diff state.
            MergeState newInfo = mergeRule.Merge(PreMergeContext, mergeEntry, renderInformation);
            // An undefined result from the rule is treated as a refusal.
            if (newInfo == MergeState.Unknown)
            {
                newInfo = MergeState.UseBase;
            }

            // Property merge rule (if properties deviate while the object changed in the chosen branch, use the other branch).
            bool changed = false;
            foreach (var propMergeEntry in mergeEntry.PropertyMergeEntries.Values)
            {
                var propertyMergeInfo = mergeRule.MergeProperty(PreMergeContext, propMergeEntry, mergeEntry, renderInformation);
                if (propertyMergeInfo != MergeState.Unknown)
                {
                    // A property state is stored only when it differs from the entry's state. Any
                    // such difference marks the entry as changed.
                    if (newInfo != propertyMergeInfo)
                    {
                        changed = true;
                        propMergeEntry.MergeInfo = propertyMergeInfo;
                    }
                }
            }

            // If any property deviates from the entry-level state and the element is Changed in
            // the chosen branch, the entry switches to using the other branch.
            if (changed && mergeEntry.DiffState[newInfo.CorrespondingBranch()] == DiffState.Modified)
            {
                newInfo = newInfo.CorrespondingBranch().Other().CorrespondingUsage();
            }

            mergeEntry.MergeInfo = newInfo;
            // Returns true when the global merge info changed or any property deviated. Only these
            // entries are handed on to the dependency resolver.
            return oldGlobalMergeInfo != mergeEntry.GetGlobalMergeInfo() || changed;
        }

        #endregion

        public IEnumerable<MergeEntry> UseFromBranch(ICollection<Identifier> elements, HashSet<MergeEntry> refusedEntries, Branch branch, bool recursive, IReadOnlyCollection<Identifier> whitelist = null)
        {
            // ToList keeps the resolver from being enumerated twice, once by MergeModifiedEntries
            // and once by the caller.
            var mergeEntries = _dependencyResolver.UseFromBranch(PreMergeContext, elements, branch, recursive, whitelist, true).ToList();
            MergeModifiedEntries(mergeEntries, refusedEntries);
            return mergeEntries;
        }
    }
}
