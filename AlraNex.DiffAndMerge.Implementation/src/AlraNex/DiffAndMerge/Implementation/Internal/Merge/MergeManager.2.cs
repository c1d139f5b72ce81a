/*
 * Runs a three-way model merge in stages that share one context object. PreMerge turns every diff
 * entry into a merge entry, builds an ownership graph over them and runs the rule service on each
 * entry. Entries whose decision changed then feed a loop that pushes usage decisions onto owners
 * and onto elements linked by vital, dependent or missing references until a pass changes nothing,
 * and BulkMerger gets the result. ReapplyMergeRules, UseFromBranch and MergeModifiedEntries rerun
 * parts of this on the graph PreMerge stored in the context, the manual path writing UserOverride
 * instead of MergeInfo. Merge then saves the merged model and closes the connection.
 */
namespace AlraNex.DiffAndMerge.Implementation.Internal.Merge
{
    using AlraNex.DiffAndMerge.DataContracts;
    using AlraNex.DiffAndMerge.DataContracts.Context;
    using AlraNex.DiffAndMerge.DataContracts.Model;
    using AlraNex.DiffAndMerge.DataContracts.Service;
    using AlraNex.DiffAndMerge.DataContracts.Utils;
    using AlraNex.DiffAndMerge.Implementation.Rules.Merge;
    using MelteBex.DataModels.MyUml.Uml2.Classes;
    using MelteBex.WeltaTro;
    using MelteBex.WeltaTro.Common;
    using MelteBex.WeltaTro.Contracts;
    using MelteBex.WeltaTro.Facade.MyUml;
    using MelteBex.WeltaTro.Facade.MyUml.Extensions;
    using Microsoft.Extensions.Logging;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading.Tasks.Dataflow;

    /// <inheritdoc />
    public sealed class MergeManager : IMergeService
    {
        /// <summary>
        /// Three log categories: this class's own, plus the named "SystemLogger" and
        /// "PerformanceLogger"; the performance logger gets "Step,milliseconds" lines such as
        /// "Write,1234".
        /// </summary>
        private readonly ILogger logger;
        private readonly ILogger systemLogger;
        private readonly ILogger performanceLogger;

        /// <summary>
        /// The constructor is private, so this is the only way to get a manager; every call creates
        /// a new one with its own loggers.
        /// </summary>
        public static MergeManager GetInstance(ILoggerFactory loggerFactory)
        {
            return new MergeManager(loggerFactory);
        }

        private MergeManager(ILoggerFactory loggerFactory)
        {
            this.logger = loggerFactory.CreateLogger<MergeManager>();
            this.systemLogger = loggerFactory.CreateLogger("SystemLogger");
            this.performanceLogger = loggerFactory.CreateLogger("PerformanceLogger");
        }

        /// <inheritdoc />
        public bool Merge(MergeContext context, ModelData modelData, IProgress<DiffAndMergeProgress> progress)
        {
            // The counters are reset before saving so a previous stage's numbers are not shown
            // while the repository starts up.
            try
            {
                var sw = Stopwatch.StartNew();
                context.ElementsHandled = 0;
                // ElementCount starts at 1 rather than 0, giving 0 of 1 until the first save
                // callback supplies the real total.
                context.ElementCount = 1;
                this.logger.LogInformation("Writing merged model...");
                context.CurrentInfo = "Writing merged model...";
                // Captured by the callback below so the total is logged only once, from the first
                // progress report.
                var firstSave = true;
                var saveOptions = new SaveOptions
                {
                    OnSaveProgress = (info, handled, total) =>
                    {
                        if (firstSave)
                        {
                            this.systemLogger.LogInformation("Writing/Updating/Deleting {0} elements.", total);
                            firstSave = false;
                        }

                        // Each callback overwrites both counters with the repository's own
                        // figures, so progress follows the save exactly.
                        context.ElementCount = total;
                        context.ElementsHandled = handled;
                        context.ReportProgress(progress);
                    }
                };

                // Writes the current revision of the merged factory's model view against the base
                // id, using the writer from the same model data.
                modelData.Repository.Save(modelData.BaseId, modelData.Factory.ModelView.CurrentRevision, modelData.Writer, saveOptions);
                this.performanceLogger.LogInformation("Write,{0}", sw.ElapsedMilliseconds);
            }
            catch (Exception e)
            {
                // On failure the handled count is set to the total so the progress shows as
                // finished. The error path passes true in the third flag of ReportProgress,
                // success passes it in the first and cancel in the second.
                context.ElementsHandled = context.ElementCount;
                context.InformationBackend.Add(new InformationEntry(InformationState.Error, "Unexpected error", e.ToString(), e));
                context.CurrentInfo = "Unexpected error happened in merge.";
                this.logger.LogError(e, "Unexpected error happened in Merge.");
                context.ReportProgress(progress, false, false, true);
                // Rethrown so the caller still sees the failure after the context and progress
                // have been updated.
                throw;
            }
            finally
            {
                // Runs on success and failure alike; both calls are null-conditional, so model
                // data without a connection is allowed.
                modelData.Connection?.Close();
                modelData.Connection?.Dispose();
            }

            // Reached only when Save returned normally, so a true return always means a completed
            // save; failures come out as exceptions instead.
            this.logger.LogInformation("Merge ended.");
            context.CurrentInfo = "Merge finished.";
            context.IsCompleted = true;
            context.ReportProgress(progress, true, false, false);

            return true;
        }

        /// <inheritdoc />
        public IPreMergeContext ReapplyMergeRules(IPreMergeContext context, IProgress<DiffAndMergeProgress> progress)
        {
            // Rules can be reapplied only to a context whose previous run has finished.
            if (!context.IsCompleted)
            {
                throw new ApplicationException("Pre Merge not finished yet.");
            }

            PreMergeContext ctx;
            // A concrete PreMergeContext is reused and marked incomplete during the run; any other
            // implementation is wrapped in a new one that shares the same graph, so vertices are
            // updated in place either way.
            if (context is PreMergeContext premergeContext)
            {
                ctx = premergeContext;
                ctx.IsCompleted = false;
            }
            else
            {
                ctx = new PreMergeContext(context, context.MergeRuleService)
                {
                    MergeGraph = context.MergeGraph
                };
            }

            // ApplyMergeRules advances ElementsHandled once per entry, so the total is the vertex
            // count, e.g. 250 vertices give 250 steps.
            ctx.ElementCount = context.MergeGraph.VertexCount;
            ctx.ElementsHandled = 0;
            ctx.CurrentInfo = $"Initializing reapply of rules for {ctx.ElementCount} elements.";

            // Every vertex is run through the rules again, not just the changed ones, and the
            // changed ones then go through the automatic propagation loop.
            this.ApplyMergeRules(context.MergeRuleService, progress, ctx, context.MergeGraph.Vertices);

            ctx.IsCompleted = true;
            ctx.CurrentInfo = "Reapply of rules completed.";
            ctx.ReportProgress(progress, true, false, false);
            return ctx;
        }

        /// <inheritdoc />
        public void MergeModifiedEntries(IPreMergeContext context, IEnumerable<MergeEntry> entries, HashSet<MergeEntry> refusedEntries)
        {
            // Copied into a new set because PreMergeManualSelected grows its input set with
            // dependent entries, so the caller's collection is left untouched; duplicates collapse
            // here.
            var set = new HashSet<MergeEntry>(entries);
            this.PreMergeManualSelected(context, set, refusedEntries, MergeMode.Manual);
        }

        /// <inheritdoc />
        public void PreMerge(IPreMergeContext context, IMergeRuleService ruleService, IProgress<DiffAndMergeProgress> progress)
        {
            var sw = Stopwatch.StartNew();
            // The diff entries are handled in three passes that each count once per entry:
            // conversion, graph generation and rule application, so 100 diff entries give 300
            // steps.
            var set = context.DiffEntries;
            context.ElementsHandled = 0;
            context.ElementCount = set.Count * 3;
            context.CurrentInfo = $"Initializing pre-merge for {context.ElementCount} elements.";
            try
            {
                // merge all diff entries into merge entries
                var dict = new Dictionary<string, MergeEntry>(set.Count);
                var lockObj = new object();

                // Building a MergeEntry from a DiffEntry runs in parallel, up to one worker per
                // processor.
                var tblock = new TransformBlock<DiffEntry, MergeEntry>(e => new MergeEntry(e), new ExecutionDataflowBlockOptions { MaxDegreeOfParallelism = Environment.ProcessorCount });
                // Only this block touches the dictionary and the counter, and its parallelism of 1
                // keeps them on one thread at a time. A duplicate Guid makes Dictionary.Add throw,
                // which faults the block so the Wait below throws into the catch.
                var ablock = new ActionBlock<MergeEntry>(a =>
                {
                    dict.Add(a.Guid, a);
                    context.ElementsHandled++;
                    context.ReportProgress(progress);
                }, new ExecutionDataflowBlockOptions { MaxDegreeOfParallelism = 1 });
                // PropagateCompletion makes the action block complete once the transform block has
                // completed and passed on all its output.
                tblock.LinkTo(ablock, new DataflowLinkOptions { PropagateCompletion = true });

                foreach (var entry in set)
                {
                    tblock.Post(entry);
                }

                // Complete stops new input, and the Wait blocks until every entry is in the
                // dictionary, which the graph needs before it can be built.
                tblock.Complete();
                ablock.Completion.Wait();

                // generate merge graph
                context.CurrentInfo = "Generating graph...";
                // The graph is stored on the context because the later stages and the other public
                // methods look entries up through its vertex dictionary.
                context.MergeGraph = this.GenerateMergeGraph(context, dict, progress);

                context.CurrentInfo = "Pre-merging elements...";
                // apply merge rules
                this.ApplyMergeRules(ruleService, progress, context, dict.Values);

                this.performanceLogger.LogInformation("PreMerge,{0}", sw.ElapsedMilliseconds);
            }
            catch (Exception e)
            {
                context.Information.Add(new InformationEntry(InformationState.Error, "Unexpected problem", e.ToString(), e));
                this.logger.LogError(e, "Unexpected error happened in pre-merge.");
                context.ReportProgress(progress, false, false, true);
                throw;
            }

            // Cancellation is only reported here, after the work above; a canceled run still
            // reports through the second flag instead of the success flag.
            if (context.IsCanceled)
            {
                context.Information.Add(new InformationEntry(InformationState.Warning, "Canceled.", null, "User canceled pre-merge."));
                context.CurrentInfo = "User canceled.";
                context.ReportProgress(progress, false, true, false);
            }
            else
            {
                context.CurrentInfo = "pre-merge finished.";
                context.ReportProgress(progress, true, false, false);
            }
        }

        /// <summary>
        /// performs the globally defined merge rules on all entries
        /// </summary>
        /// <param name="ruleService">which ruleset to use</param>
        /// <param name="progress">the progress to update</param>
        /// <param name="context">where to store the context</param>
        /// <param name="entries">list of entries to use the rule on</param>
        private void ApplyMergeRules(IMergeRuleService ruleService, IProgress<DiffAndMergeProgress> progress, IPreMergeContext context, IEnumerable<MergeEntry> entries)
        {
            // Only entries whose rule outcome changed seed the propagation below, and they go
            // through in automatic mode with no refused set.
            var changedEntries = new HashSet<MergeEntry>();
            foreach (var entry in entries)
            {
                if (this.ApplyRule(context, entry, context.Information, ruleService))
                {
                    changedEntries.Add(entry);
                }

                context.ElementsHandled++;
                context.ReportProgress(progress);
            }

            this.PreMergeManualSelected(context, changedEntries);
        }

        /// <summary>
        /// Pushes decisions from the given entries to related entries until a fixed point, then
        /// bulk-merges. Automatic mode writes MergeInfo; manual mode writes UserOverride and
        /// reports entries it had to flip back into refusedEntries. The initialEntries set is grown
        /// in place.
        /// </summary>
        private void PreMergeManualSelected(IPreMergeContext context, HashSet<MergeEntry> initialEntries, HashSet<MergeEntry> refusedEntries = null, MergeMode mode = MergeMode.Automatic)
        {
            this.logger.LogInformation("Starting PreMerge for {1} elements in mode {0}", initialEntries.Count, mode);
            // Entries in this set have a fixed decision: the change callback below refuses to
            // alter them, and it pins further entries as it changes them.
            var overrideEntries = new HashSet<MergeEntry>();
            if (mode == MergeMode.Manual)
            {
                // reapply merge on all modified entries
                overrideEntries.UnionWith(initialEntries);
            }

            // apply deep merge override from input file
            if (context.MergeDecisionOverrides != null)
            {
                // Keys are grouped by the branch they map to, so all elements forced to one branch
                // go through a single recursive call; overrideMergeDecision false clears
                // UserOverride and sets MergeInfo instead.
                var overrides = context.MergeDecisionOverrides
                    .GroupBy(kvp => kvp.Value, kvp => kvp.Key);
                foreach (var usageOverrideEntry in overrides)
                {
                    var result = this.PreMergeManualInternal(context, usageOverrideEntry.Select(s => s.Id).ToList(), usageOverrideEntry.Key, true, null, false);
                    overrideEntries.UnionWith(result);
                }
            }

            // patch bad merge rules of former versions
            /*
            some versions of the merge rules threw a element away if one branch throws it away and one changes it.
            this section identifies those entries and fixates their merge decision to not remove user modifications.
            */
            if (mode == MergeMode.Automatic)
            {
                // An entry qualifies when it is modified in A or B, exactly one of the two
                // branches marks it Removed (the negated equality is true only then), and it has
                // at least one conflict.
                var entries = initialEntries.Where(e => (e.ModifiedBranches & (Branch.A | Branch.B)) != 0 &&
                                                        !(e.DiffState[Branch.A].HasFlag(DiffState.Removed) == e.DiffState[Branch.B].HasFlag(DiffState.Removed)) &&
                                                        e.Conflicts.Count != 0);
                foreach (var entry in entries)
                {
                    this.logger.LogDebug("Entry '{0}' removed in one, modified in other branch. Fixating merge decision to preserve modification.", entry);
                    overrideEntries.Add(entry);
                }
            }

            // compatibility for user overrides where the usage is unchanged (for deep and for specific merging)
            foreach (var entry in initialEntries)
            {
                // The entry's global state is computed once before its properties are compared
                // with it.
                var mergeInfo = entry.GlobalMergeInfo();
                foreach (var propertyMergeEntry in entry.PropertyMergeEntries)
                {
                    if (propertyMergeEntry.Value.MergeInfo == mergeInfo &&
                        propertyMergeEntry.Value.UserOverride == mergeInfo)
                    {
                        // This is used to identify properties without defined override state
                        // for custom merge rules. Referencing properties should always have
                        // a defined merge state. If for a custom rule the state "unchanged" is
                        // used the merge state is reset to undefined.
                        propertyMergeEntry.Value.UserOverride = MergeState.None;
                    }
                }
            }

            // Tries to make entry a use branch because of entry b and returns true only if a's
            // global state really changed. A maps to AChanged, B to BChanged and Merged to
            // AB_Changed; any other branch leaves the usage None. Pinned entries are never
            // touched.
            var changeCallback = new Func<MergeEntry, MergeEntry, Branch, bool>((a, b, branch) =>
            {
                if (overrideEntries.Contains(a))
                {
                    return false;
                }

                var oldState = MergeState.None;
                var newState = MergeState.None;
                var usage = MergeState.None;
                switch (branch)
                {
                    case Branch.A:
                        usage = MergeState.AChanged;
                        break;
                    case Branch.B:
                        usage = MergeState.BChanged;
                        break;
                    case Branch.Merged:
                        usage = MergeState.AB_Changed;
                        break;
                }

                switch (mode)
                {
                    case MergeMode.Automatic:
                        // In automatic mode a is pinned only when its state changed and b is
                        // modified in exactly the branch the new usage stands for, so later passes
                        // cannot move it back.
                        if (a.MergeInfo != usage)
                        {
                            oldState = a.GlobalMergeInfo();
                            a.MergeInfo = usage;
                            newState = a.GlobalMergeInfo();
                            if (oldState != newState && b.ModifiedBranches == usage.CorrespondingBranch())
                            {
                                overrideEntries.Add(a);
                            }
                        }

                        break;
                    // In manual mode every entry the callback reaches is pinned, even when its
                    // UserOverride already matches.
                    case MergeMode.Manual:
                        overrideEntries.Add(a);
                        if (a.UserOverride != usage)
                        {
                            oldState = a.GlobalMergeInfo();
                            a.UserOverride = usage;
                            newState = a.GlobalMergeInfo();
                        }

                        break;
                }

                // oldState and newState stay None when nothing was written, so an entry already on
                // the wanted usage returns false.
                if (newState != oldState)
                {
                    this.logger.LogInformation("Changed state from '{0}' to '{1}' because of '{2}' (state '{3}')", a.Guid, newState, b.Guid, b.GlobalMergeInfo());
                    return true;
                }

                return false;
            });

            // The loop repeats until a full pass changes nothing; the counter is checked at the
            // end of each pass, so the exception is thrown at the end of the 1001st pass.
            const int maxLoop = 1001;
            var loop = maxLoop;
            bool changed;
            do
            {
                changed = false;
                // Entries reached in this pass are collected separately and added after the
                // foreach, because changing initialEntries while enumerating it would throw.
                var temp = new HashSet<MergeEntry>();
                foreach (var modifiedEntry in initialEntries)
                {
                    // find owner for entries with removed owners
                    var owner = FindOwner(context, modifiedEntry);
                    if (owner != null)
                    {
                        if (!overrideEntries.Contains(owner))
                        {
                            // The owner is moved to the other side of its current merge branch and
                            // pinned, so a revisited owner is flipped once per run.
                            changeCallback(owner, modifiedEntry, owner.GetMergeBranch().Other());
                            overrideEntries.Add(owner);
                        }
                        else if (owner == modifiedEntry)
                        {
                            // When the walk ends at the entry itself, its pin is lifted so the
                            // callback can flip it, it is pinned again, and it is reported as
                            // refused.
                            overrideEntries.Remove(modifiedEntry);
                            changeCallback(owner, modifiedEntry, owner.GetMergeBranch().Other());
                            overrideEntries.Add(owner);

                            refusedEntries?.Add(modifiedEntry);
                        }
                    }

                    // Entries whose global state maps to no branch have no side to push onto
                    // related elements.
                    var otherBranch = modifiedEntry.GlobalMergeInfo().CorrespondingBranch();
                    if (otherBranch == Branch.None)
                    {
                        continue;
                    }

                    // used for handling references which depend on modified or unmodified entries
                    var inReferences = this.DiscoverDependingElements(context.ModelDataCollection[otherBranch].Factory.ModelView, context.ModelDataCollection[otherBranch.Other()].Factory.ModelView, modifiedEntry, true, mode);
                    foreach (var inReference in inReferences)
                    {
                        changed |= this.ApplyDependingElements(context, changeCallback, temp, modifiedEntry, otherBranch, inReference, true, mode);
                    }

                    // test for special case where one branch create a element and other references it
                    if (context.ModelDataCollection[otherBranch].Factory.ModelView.GetObject(modifiedEntry.Guid) == null)
                    {
                        var outReferences = this.DiscoverDependingElements(context.ModelDataCollection[otherBranch.Other()].Factory.ModelView, context.ModelDataCollection[otherBranch].Factory.ModelView, modifiedEntry, false, mode);
                        foreach (var outReference in outReferences)
                        {
                            changed |= this.ApplyDependingElements(context, changeCallback, temp, modifiedEntry, otherBranch, outReference, false, mode);
                        }
                    }
                }

                var oldCount = initialEntries.Count;
                initialEntries.UnionWith(temp);

                // Growth of the set also counts as a change, so entries added by this pass are
                // processed in the next one.
                changed |= initialEntries.Count != oldCount;

                // this means something is bad with the logic. it happend i case a element is removed but should be kept because a reference points to it.
                if (--loop <= 0)
                {
                    this.logger.LogError("Could not come up with a automatic merge decision which satisifies all constraints. Bailing out.");
                    throw new ApplicationException("Stuck in a loop. Giving up.");
                }
            }
            while (changed);

            // Runs once after the loop settles, over all entries reached, keyed by Guid.
            this.ApplyMissingReferenceRule(context, initialEntries.ToDictionary(e => e.Guid));

            // ReSharper disable once PossibleMultipleEnumeration
            var bulkMergeEntries = initialEntries.Where(e => (e.GetMergeBranch() & (Branch.Merged | Branch.A | Branch.B)) != 0).ToList();

            // ReSharper disable once PossibleMultipleEnumeration
            var bulkMergeList = BulkMerger.BulkMerge(this.logger, context.ModelDataCollection, context.MergeGraph, bulkMergeEntries);

            // Each (guid, branch) pair from BulkMerger overwrites the decision of its vertex,
            // UserOverride in manual mode and MergeInfo otherwise; ids not in the graph are
            // skipped.
            foreach (var (guid, branch) in bulkMergeList)
            {
                if (context.MergeGraph.VertexDictionary.TryGetValue(guid.Id, out var mergeEntry))
                {
                    if (mode == MergeMode.Manual)
                    {
                        mergeEntry.UserOverride = branch.CorrespondingUsage();
                    }
                    else
                    {
                        mergeEntry.MergeInfo = branch.CorrespondingUsage();
                    }
                }
            }

            this.logger.LogInformation("PreMerge finished");
        }

        private void ApplyMissingReferenceRule(IPreMergeContext context, Dictionary<string, MergeEntry> dictionary)
        {
            // For an entry that exists in its merged branch, a related element found through a
            // Missing or MissingDependent reference that is removed or absent in its own merged
            // branch produces a warning conflict and flips the entry to the opposite side.
            // Example: an entry merged from A whose related element is gone gets UserOverride
            // BChanged.
            foreach (var entry in dictionary.Values)
            {
                var state = entry.DiffState[entry.MergedBranch];
                if (!state.HasFlag(DiffState.Removed) && !state.HasFlag(DiffState.Nothing))
                {
                    var inReferences = this.DiscoverDependingElements(context.ModelDataCollection[entry.MergedBranch].Factory.ModelView, context.ModelDataCollection[entry.MergedBranch.Other()].Factory.ModelView, entry, true, MergeMode.Automatic);
                    foreach (var inReference in inReferences.Where(i => i.Constraints.HasFlag(ReferenceConstraints.Missing) || i.Constraints.HasFlag(ReferenceConstraints.MissingDependent)))
                    {
                        if (dictionary.TryGetValue(inReference.TargetIdentifier.Id, out var referenceEntry))
                        {
                            var refState = referenceEntry.DiffState[referenceEntry.MergedBranch];

                            if (refState.HasFlag(DiffState.Removed) || refState.HasFlag(DiffState.Nothing))
                            {
                                // The name comes from the opposite branch's view, where the
                                // related element is still present.
                                var referenceSource = context.ModelDataCollection[referenceEntry.MergedBranch.Other()].Factory.ModelView.GetObject(referenceEntry.Guid);
                                var text = $"Element '{referenceSource.TryGetName()}' ID: '{referenceEntry.Guid}' not present in merge target.";
                                entry.Conflicts.Add(new ConflictEntry(Level.Warning, "Depending element missing", text, new GenericMergeRule()));
                                if (entry.MergedBranch == Branch.A)
                                {
                                    entry.UserOverride = MergeState.BChanged;
                                }
                                else
                                {
                                    entry.UserOverride = MergeState.AChanged;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects related elements with their constraints adjusted for direction. Vital
        /// in-references (reversed) always come first. With inReferences true they are followed by
        /// MissingMetamodeltype out-targets marked Vital and Missing out-targets; with false, by
        /// Dependent in-sources. Manual mode also adds Missing in-sources and Dependent
        /// out-targets.
        /// </summary>
        private List<ReferenceTarget> DiscoverDependingElements(IModelView view, IModelView otherView, MergeEntry entry, bool inReferences, MergeMode mode)
        {
            var guid = entry.Guid;

            // A Vital in-reference also gets MissingDependent when looking at incoming references,
            // its source is absent from the other view, and the entry is Moved in its modified
            // branches.
            IEnumerable<ReferenceTarget> firstIn = view.GetInReferences(guid).Where(r => r.Constraints.HasFlagFast(ReferenceConstraints.Vital)).Select(r => ReferenceTarget.Create(r.Source, MergeEntryExtensions.Reversed(r.Constraints) | (inReferences && otherView.GetObject(r.Source) == null && entry.ModifiedBranches != Branch.None && entry.DiffState[entry.ModifiedBranches].HasFlagFast(DiffState.Moved) ? ReferenceConstraints.MissingDependent : ReferenceConstraints.None)));
            IEnumerable<ReferenceTarget> firstOut = view.GetOutReferences(guid).Where(r => r.Constraints.HasFlagFast(ReferenceConstraints.MissingMetamodeltype)).Select(r => ReferenceTarget.Create(r.Target, ReferenceConstraints.Vital | r.Constraints));

            // Because & binds tighter than |, "None | x & ~y" is just x with y cleared, e.g. the
            // reversed flags with MissingMetamodeltype removed.
            IEnumerable<ReferenceTarget> secondIn = view.GetInReferences(guid).Where(r => r.Constraints.HasFlagFast(ReferenceConstraints.Dependent)).Select(r => ReferenceTarget.Create(r.Source, ReferenceConstraints.None | MergeEntryExtensions.Reversed(r.Constraints) & ~ReferenceConstraints.MissingMetamodeltype));
            IEnumerable<ReferenceTarget> secondOut = view.GetOutReferences(guid).Where(r => r.Constraints.HasFlagFast(ReferenceConstraints.Missing)).Select(r => ReferenceTarget.Create(r.Target, ReferenceConstraints.None | r.Constraints & ~ReferenceConstraints.Vital));

            if (mode == MergeMode.Manual)
            {
                secondIn = secondIn.Concat(view.GetInReferences(guid).Where(r => r.Constraints.HasFlagFast(ReferenceConstraints.Missing)).Select(r => ReferenceTarget.Create(r.Source, ReferenceConstraints.None | r.Constraints & ~ReferenceConstraints.Vital)));
                secondOut = secondOut.Concat(view.GetOutReferences(guid).Where(r => r.Constraints.HasFlagFast(ReferenceConstraints.Dependent)).Select(r => ReferenceTarget.Create(r.Target, ReferenceConstraints.None | r.Constraints & ~ReferenceConstraints.Vital)));
            }

            // The queries are lazy until ToList, so each GetInReferences or GetOutReferences call
            // above runs once here.
            if (inReferences)
            {
                return firstIn.Concat(firstOut).Concat(secondOut).ToList();
            }

            return firstIn.Concat(secondIn).ToList();
        }

        /// <summary>
        /// Follows the entry's owners in the other branch. Any owner with conflicts stops it.
        /// Otherwise the nearest owner, if it is Removed in the given branch, makes the callback
        /// move the entry onto that owner's merged branch; the callback's result is returned.
        /// </summary>
        private static bool ApplyUsageChange(IPreMergeContext context, MergeEntry mergeEntry, Branch branch, Func<MergeEntry, MergeEntry, Branch, bool> callback)
        {
            var otherBranch = branch.Other();
            var owner = FindOwner(context, mergeEntry, otherBranch);
            if (owner.Any(e => e.Conflicts.Any()))
            {
                return false;
            }

            var onlyOwnerInOtherBranch = owner.FirstOrDefault();
            return onlyOwnerInOtherBranch != null && onlyOwnerInOtherBranch.DiffState[branch].HasFlagFast(DiffState.Removed) && callback(mergeEntry, onlyOwnerInOtherBranch, onlyOwnerInOtherBranch.MergedBranch);
        }

        /// <summary>
        /// Lazily yields successive owners in the given branch while each owner's Guid is a graph
        /// vertex. It stops at an entry without an element in that branch, an element without an
        /// owner, or an owner outside the graph.
        /// </summary>
        private static IEnumerable<MergeEntry> FindOwner(IPreMergeContext context, MergeEntry mergeEntry, Branch branch)
        {
            while (true)
            {
                var element = mergeEntry.Elements[branch];
                if (element?.Owner == null)
                {
                    yield break;
                }

                if (context.MergeGraph.VertexDictionary.TryGetValue(element.Owner.Guid, out var owner))
                {
                    yield return owner;
                    mergeEntry = owner;

                    continue;
                }

                break;
            }
        }

        /// <summary>
        /// finds an true owner by following the spine
        /// </summary>
        /// <param name="context">the context</param>
        /// <param name="mergeEntry">the entry to navigate from</param>
        /// <returns>the owner</returns>
        private static MergeEntry FindOwner(IPreMergeContext context, MergeEntry mergeEntry)
        {
            // make sure to break up if we run into infinity loops. no idea how they can be possible. but somehow they are.
            var traceDict = new HashSet<MergeEntry>();
            // Follows owners through the filtered view of each entry's own merge branch. It
            // returns null when the chain reaches an element with no owner or an owner outside the
            // graph. Only a revisit returns an entry: A owned by B owned by A, started at A,
            // visits A and B and then returns A.
            while (mergeEntry != null)
            {
                if (traceDict.Contains(mergeEntry))
                {
                    return mergeEntry;
                }

                traceDict.Add(mergeEntry);

                var mergedBranch = mergeEntry.GetMergeBranch();
                var ownerId = context.ModelDataCollection[mergedBranch].FilteredView.GetOwner(mergeEntry.Guid);
                if (ownerId == null)
                {
                    break;
                }

                if (context.MergeGraph.VertexDictionary.TryGetValue(ownerId.Id, out var mergeOwner))
                {
                    mergeEntry = mergeOwner;
                }
                else
                {
                    mergeEntry = null;
                }
            }

            return null;
        }

        /// <summary>
        /// Decides whether a related element must follow the parent entry's decision for the
        /// branch; if so it runs the callback, records the element in newEntries and, for incoming
        /// references, repeats on the element's owner in that branch.
        /// </summary>
        private bool ApplyDependingElements(IPreMergeContext context, Func<MergeEntry, MergeEntry, Branch, bool> changeCallback, HashSet<MergeEntry> newEntries, MergeEntry parentEntry, Branch branch, ReferenceTarget reference, bool incoming, MergeMode mode)
        {
            // Related elements without a merge entry are outside the merge and are left alone.
            if (!context.MergeGraph.VertexDictionary.TryGetValue(reference.TargetIdentifier.Id, out var entry))
            {
                return false;
            }

            var dependingElementBranch = entry.GetMergeBranch();
            var parentBranch = parentEntry.GetMergeBranch();
            bool found1;
            if (incoming)
            {
                bool found2;
                // For incoming references a candidate needs all of these: a Vital reference or
                // absence from its own merge branch; presence in the target branch; and either a
                // modification in that branch or a Vital reference with Removed or Nothing in its
                // merge branch. Example: a Vital reference, present in B, unmodified in B and
                // Removed in A gives true.
                if (reference.Constraints.HasFlagFast(ReferenceConstraints.Vital) || context.ModelDataCollection[dependingElementBranch].Factory.ModelView.GetObject(reference.TargetIdentifier) == null)
                {
                    bool found3;
                    if (context.ModelDataCollection[branch].Factory.ModelView.GetObject(reference.TargetIdentifier) != null)
                    {
                        bool found4;
                        if (!entry.ModifiedBranches.HasFlagFast(branch))
                        {
                            bool found5;
                            if (reference.Constraints.HasFlagFast(ReferenceConstraints.Vital))
                            {
                                found5 = entry.DiffState[dependingElementBranch] == DiffState.Removed || entry.DiffState[dependingElementBranch] == DiffState.Nothing;
                            }
                            else
                            {
                                found5 = false;
                            }

                            found4 = found5;
                        }
                        else
                        {
                            found4 = true;
                        }

                        found3 = found4;
                    }
                    else
                    {
                        found3 = false;
                    }

                    found2 = found3;
                }
                else
                {
                    found2 = false;
                }

                found1 = found2;
                if (found1)
                {
                    // Unless the reference is MissingDependent, nothing is forced when the parent,
                    // or the related element below, exists in both merge branches.
                    if (!reference.Constraints.HasFlagFast(ReferenceConstraints.MissingDependent) && parentEntry.Elements[parentBranch] != null && parentEntry.Elements[dependingElementBranch] != null)
                    {
                        found1 = false;
                    }
                }

                if (found1)
                {
                    if (!reference.Constraints.HasFlagFast(ReferenceConstraints.MissingDependent) && entry.Elements[parentBranch] != null && entry.Elements[dependingElementBranch] != null)
                    {
                        found1 = false;
                    }
                }

                if (!found1)
                {
                    // MissingDependent always forces the element to follow, whatever the checks
                    // above decided.
                    if (reference.Constraints.HasFlagFast(ReferenceConstraints.MissingDependent))
                    {
                        found1 = true;
                    }
                }

                // A Missing reference also forces it when the parent exists in its branch but the
                // related element is absent from its own.
                if (!found1 && parentEntry.Elements[parentBranch] != null && entry.Elements[dependingElementBranch] == null && reference.Constraints.HasFlagFast(ReferenceConstraints.Missing))
                {
                    found1 = true;
                }

                // Automatic mode leaves a Vital, non-MissingDependent Missing or
                // MissingMetamodeltype dependency alone when the element is modified only in its
                // own merge branch and was not Added there.
                if (mode == MergeMode.Automatic && found1)
                {
                    if (!reference.Constraints.HasFlagFast(ReferenceConstraints.MissingDependent) && reference.Constraints.HasFlagFast(ReferenceConstraints.Vital))
                    {
                        if (reference.Constraints.HasFlagFast(ReferenceConstraints.MissingMetamodeltype) || reference.Constraints.HasFlagFast(ReferenceConstraints.Missing))
                        {
                            if (entry.ModifiedBranches == dependingElementBranch &&
                                entry.DiffState[dependingElementBranch] != DiffState.Added)
                            {
                                found1 = false;
                            }
                        }
                    }
                }

                // For a Vital dependency, every Missing out-target and Dependent in-source of the
                // element in the target branch must exist in its own chosen branch's view, or in
                // the base view if it has no merge entry; any one missing cancels the change.
                if (found1 && reference.Constraints.HasFlagFast(ReferenceConstraints.Vital))
                {
                    var sourceView = context.ModelDataCollection[branch].Factory.ModelView;
                    var ownedRefs = sourceView.GetOutReferences(reference.TargetIdentifier).Where(r => r.Constraints.HasFlagFast(ReferenceConstraints.Missing)).Select(r => r.Target);
                    var inRefs = sourceView.GetInReferences(reference.TargetIdentifier).Where(r => r.Constraints.HasFlagFast(ReferenceConstraints.Dependent)).Select(r => r.Source);

                    foreach (var id in ownedRefs.Concat(inRefs))
                    {
                        if (context.MergeGraph.VertexDictionary.TryGetValue(id.Id, out var refEntry))
                        {
                            if (context.ModelDataCollection[refEntry.GlobalMergeInfo().CorrespondingBranch()].Factory.ModelView.GetObject(id) != null)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            if (context.ModelDataCollection[Branch.Base].Factory.ModelView.GetObject(id) != null)
                            {
                                continue;
                            }
                        }

                        found1 = false;
                        break;
                    }
                }
            }
            else
            {
                // For outgoing references the element follows when it exists in its own merge
                // branch but not in the target branch, or when the parent has no element in that
                // branch.
                found1 = context.ModelDataCollection[dependingElementBranch].Factory.ModelView.GetObject(reference.TargetIdentifier) != null && context.ModelDataCollection[branch].Factory.ModelView.GetObject(reference.TargetIdentifier) == null;

                if (!found1 && parentEntry.Elements[branch] == null)
                {
                    found1 = true;
                }
            }

            var changed = false;
            // A parent that is unmodified and has no user override never pushes its branch onto
            // others, whatever was decided above.
            if (found1 && parentEntry.ModifiedBranches == Branch.None && parentEntry.UserOverride == MergeState.None)
            {
                this.logger.LogInformation("Prevented usage override for element '{0}' because element was in default state.", parentEntry.Guid);
                found1 = false;
            }

            if (found1)
            {
                // The element is added to newEntries even when the callback refuses or changes
                // nothing.
                changed |= changeCallback(entry, parentEntry, branch);
                newEntries.Add(entry);

                // apply merge override recursive
                if (incoming)
                {
                    if (entry.Elements[branch] == null)
                    {
                        logger.LogError("Error in merge. Element was null. Branch: {0}, Guid: '{1}'", branch, entry.Guid);
                    }
                    else if (entry.Elements[branch].Owner == null)
                    {
                        logger.LogError("Error in merge. Owner element was null. Branch: {0}, Guid: '{1}'", branch, entry.Guid);
                    }
                    else
                    {
                        // The recursive call uses no constraints, so the owner follows only when
                        // it is missing from its own merge branch view but present in the target
                        // branch.
                        changed |= this.ApplyDependingElements(context, changeCallback, newEntries, entry, branch, ReferenceTarget.Create(Identifier.Create(entry.Elements[branch].Owner.Guid), ReferenceConstraints.None), true, mode);
                    }
                }
            }

            return changed;
        }

        /// <summary>
        /// Generates a customized merge graph stating only the adjacency between elements of the diff result
        /// </summary>
        /// <param name="context">The pre-merge context</param>
        /// <param name="dictionary">Dictionary with guids and merge entries with undiscovered graph edges</param>
        /// <param name="progress">The progress to be reported</param>
        /// <returns>A merge graph for the described models</returns>
        private MergeGraph GenerateMergeGraph(IPreMergeContext context, IDictionary<string, MergeEntry> dictionary, IProgress<DiffAndMergeProgress> progress)
        {
            // Every merge entry becomes a vertex first, so edges can refer to any of them.
            var graph = new MergeGraph();
            graph.AddVertexRange(dictionary.Values);

            context.CurrentInfo = "Generating merge graph for elements";
            foreach (var element in dictionary)
            {
                // For each branch the entry has an element in and that has model data, an edge
                // runs from the entry to each element it owns in that branch's filtered view. Each
                // entry advances progress once, the second of PreMerge's three passes.
                foreach (var element2 in element.Value.Elements)
                {
                    if (element2.Value != null && context.ModelDataCollection[element2.Key] != null)
                    {
                        var edges = this.GetOwnersAndParents(context.ModelDataCollection[element2.Key].FilteredView, element2.Value.Guid, dictionary);

                        foreach (var edge in edges)
                        {
                            var newEdge = new Edge(element.Value, edge);
                            graph.AddEdge(newEdge);
                        }
                    }
                }

                context.ElementsHandled++;
                context.ReportProgress(progress);
            }

            return graph;
        }

        /// <summary>
        /// Yields, lazily, the merge entries of the elements the view lists as owned by guid,
        /// skipping ones with no entry in dict.
        /// </summary>
        private IEnumerable<MergeEntry> GetOwnersAndParents(IModelView relativeView, string guid, IDictionary<string, MergeEntry> dict)
        {
            using var owners = relativeView.GetOwned(guid).GetEnumerator();

            while (owners.MoveNext())
            {
                var mergeEntry = dict.FindByGuid(owners.Current.Id);
                if (mergeEntry != null)
                {
                    yield return mergeEntry;
                }
            }
        }

        /// <summary>
        /// Applies merge rules to modified entry
        /// </summary>
        /// <param name="context">The current pre-merge context</param>
        /// <param name="modifiedEntry">Entry to work on</param>
        /// <param name="info">List of all information and problem to be found in the provided merge entry</param>
        /// <param name="modifiedEntryMergeRulesService">Merge rule service to be used on entry</param>
        /// <returns>True if the merge decision of the entry changed or property specific states were used</returns>
        private bool ApplyRule(IPreMergeContext context, MergeEntry modifiedEntry, ICollection<InformationEntry> info, IMergeRuleService modifiedEntryMergeRulesService)
        {
            // cache the merge state before the rule is applied to compare it lated to the result
            var mergeInfoState = modifiedEntry.GlobalMergeInfo();
            // Conflicts are cleared so they reflect only this run of the rules.
            modifiedEntry.Conflicts.Clear();

            // apply global merge rule
            var globalRule = modifiedEntryMergeRulesService.MergeRule;
            var mergeState = globalRule.Merge(context, modifiedEntry, info);

            // A global rule with no opinion defaults to AChanged.
            if (mergeState == MergeState.None)
            {
                mergeState = MergeState.AChanged;
            }

            var localStateUsed = false;
            foreach (var propertyMergeEntry in modifiedEntry.PropertyMergeEntries.Values)
            {
                // apply attribute specific merge rule
                var state = globalRule.MergeProperty(context, propertyMergeEntry, modifiedEntry, info);
                if (state == MergeState.None)
                {
                    // don't change merge state in other case the merge rule could override the override merge rule
                    continue;
                }

                // overwrite state if needed
                if (mergeState != state)
                {
                    localStateUsed = true;
                    propertyMergeEntry.MergeInfo = state;
                }
            }

            if (localStateUsed)
            {
                // validate local changes such that local unchanged is only used when the element could be not changes in the wanted merge branch.
                var modifiedBranches = modifiedEntry.DiffState[mergeState.CorrespondingBranch()];
                // When property states are in use and the entry has DiffState Nothing in the
                // chosen branch, the entry switches to the usage of the other branch. Example:
                // BChanged with Nothing in B becomes the usage of B's other branch.
                if (modifiedBranches == DiffState.Nothing)
                {
                    mergeState = mergeState.CorrespondingBranch().Other().CorrespondingUsage();
                }
            }

            modifiedEntry.MergeInfo = mergeState;

            // if the merge info changed we have a change and need to start over
            return mergeInfoState != modifiedEntry.GlobalMergeInfo() || localStateUsed;
        }

        /// <summary>
        /// Decides for which state (changed, unchanged), the properties of an entry are to be merged
        /// </summary>
        /// <param name="entry">The entry</param>
        /// <param name="prioritizedState">Current merge state of entry</param>
        /// <param name="ruleState">Merge state description wanted by the merge rule</param>
        /// <param name="entryConflicts">A list with possible conflicts which occurred during determination of the state</param>
        /// <returns>The resulting state the properties are to be merged with</returns>
        private MergeState SpecifyState(MergeEntry entry, MergeState prioritizedState, MergeState ruleState, ICollection<InformationEntry> entryConflicts)
        {
            // Combines a rule's state with the state so far. Conflict is sticky. AChanged,
            // BChanged and AB_Changed clash with each other, giving Conflict plus an error entry;
            // Unchanged replaces any non-conflict state. Example: AChanged then BChanged gives
            // Conflict. Any other rule state leaves it unchanged.
            switch (ruleState)
            {
                case MergeState.Conflict:
                    prioritizedState = MergeState.Conflict;
                    break;
                case MergeState.AChanged:
                    if (prioritizedState == MergeState.BChanged || prioritizedState == MergeState.AB_Changed)
                    {
                        prioritizedState = MergeState.Conflict;
                        entryConflicts.Add(new InformationEntry(InformationState.Error, "Rule Conflict", entry, "Two rules have conflicting results."));
                    }
                    else if (prioritizedState != MergeState.Conflict)
                    {
                        prioritizedState = ruleState;
                    }

                    break;
                case MergeState.BChanged:
                    if (prioritizedState == MergeState.AChanged || prioritizedState == MergeState.AB_Changed)
                    {
                        prioritizedState = MergeState.Conflict;
                        entryConflicts.Add(new InformationEntry(InformationState.Error, "Rule Conflict", entry, "Two rules have conflicting results."));
                    }
                    else if (prioritizedState != MergeState.Conflict)
                    {
                        prioritizedState = ruleState;
                    }

                    break;
                case MergeState.AB_Changed:
                    if (prioritizedState == MergeState.AChanged || prioritizedState == MergeState.BChanged)
                    {
                        prioritizedState = MergeState.Conflict;
                        entryConflicts.Add(new InformationEntry(InformationState.Error, "Rule Conflict", entry, "Two rules have conflicting results."));
                    }
                    else if (prioritizedState != MergeState.Conflict)
                    {
                        prioritizedState = ruleState;
                    }

                    break;
                case MergeState.Unchanged:
                    if (prioritizedState != MergeState.Conflict)
                    {
                        prioritizedState = ruleState;
                    }

                    break;
            }

            return prioritizedState;
        }

        /// <summary>
        /// Adds all elements which are neccessary for a successful merge to the given list of elements
        /// </summary>
        /// <param name="context">The pre-merge context</param>
        /// <param name="guids">List of elements which can only be merged together</param>
        /// <returns>List of all necessary elements</returns>
        private HashSet<string> ExtendDependentGuids(IPreMergeContext context, IEnumerable<string> guids)
        {
            // Returns every descendant of the given ids through the graph's owner-to-owned edges;
            // the ids themselves are not added, and ids that are not vertices are skipped.
            var dependentGuids = new HashSet<string>();

            // add child elements
            foreach (var id in guids)
            {
                if (context.MergeGraph.VertexDictionary.ContainsKey(id))
                {
                    var element = context.MergeGraph.VertexDictionary[id];
                    var newGuids = new HashSet<string>();
                    this.AddChildElements(context, element, newGuids);
                    dependentGuids.UnionWith(newGuids);
                }
            }

            return dependentGuids;
        }

        /// <summary>
        /// Adds the child elements of the given element to a hashset of strings containing elements vital for a successful merge
        /// </summary>
        /// <param name="context">The pre-merge context</param>
        /// <param name="entry">The changed merge entry which needs the child elements</param>
        /// <param name="guids">Hashset containing guids of elements vital for a successful merge</param>
        private void AddChildElements(IPreMergeContext context, MergeEntry entry, HashSet<string> guids)
        {
            // add child elements to hashset
            foreach (var edge in context.MergeGraph.OutEdges(entry))
            {
                // HashSet.Add returns false for a Guid already collected, so shared children and
                // ownership cycles end the recursion; the depth follows the depth of the ownership
                // tree.
                if (guids.Add(edge.Target.Guid))
                {
                    this.AddChildElements(context, edge.Target, guids);
                }
            }
        }

        /// <summary>
        /// Uses the changes from the specified branch on the specified elements
        /// </summary>
        /// <param name="context">The pre-merge context</param>
        /// <param name="elements">The guids of the elements to use changes from</param>
        /// <param name="refusedEntries">Used to return a hashset of entries which could not be used, because of overwriting user changes in other branch</param>
        /// <param name="branch">Branch from which to take the changes</param>
        /// <param name="recursive">True for deep merging, false for specific merging</param>
        /// <param name="whitelist">An optional list of elements which may be overwritten by the given changes, default is null</param>
        public IEnumerable<MergeEntry> UseFromBranch(IPreMergeContext context, ICollection<string> elements, HashSet<MergeEntry> refusedEntries, Branch branch, bool recursive, IReadOnlyCollection<string> whitelist = null)
        {
            // The listed entries get UserOverride for the branch and then go through manual
            // propagation. Only these entries are returned, not the ones propagation adds to its
            // own copy.
            var overrideEntries = this.PreMergeManualInternal(context, elements, branch, recursive, whitelist, true).ToList();
            this.MergeModifiedEntries(context, overrideEntries, refusedEntries);
            return overrideEntries;
        }

        private IEnumerable<MergeEntry> PreMergeManualInternal(IPreMergeContext context, ICollection<string> elements, Branch branch, bool recursive, IReadOnlyCollection<string> whitelist = null, bool overrideMergeDecision = true)
        {
            HashSet<string> collection;
            if (recursive)
            {
                // Recursive mode adds all descendants of the requested elements.
                var newElements = this.ExtendDependentGuids(context, elements);
                collection = new HashSet<string>(elements);
                collection.UnionWith(newElements);
            }
            else
            {
                collection = new HashSet<string>(elements);
            }

            // check whitelist
            if (whitelist != null)
            {
                // The whitelist is applied after the extension, so it can drop requested ids as
                // well as added descendants.
                collection.IntersectWith(whitelist);
            }

            var changedEntries = new HashSet<MergeEntry>();

            // change entries
            foreach (var guid in collection)
            {
                if (context.MergeGraph.VertexDictionary.TryGetValue(guid, out var current))
                {
                    // true sets the user override; false clears it and sets MergeInfo instead, as
                    // the input-file overrides need.
                    if (overrideMergeDecision)
                    {
                        current.UserOverride = branch.CorrespondingUsage();
                    }
                    else
                    {
                        // deletes user specific changes
                        current.UserOverride = MergeState.None;
                        current.MergeInfo = branch.CorrespondingUsage();
                    }

                    // Property states are reset after the new override is set, so they take that
                    // value, which is None on the MergeInfo path.
                    this.ResetProperties(current);
                    changedEntries.Add(current);
                }
            }

            return changedEntries;
        }

        private void ResetProperties(MergeEntry entry)
        {
            // delete all property specific changes
            foreach (var propertyMergeEntry in entry.PropertyMergeEntries.Values)
            {
                propertyMergeEntry.Reset(entry.UserOverride);
            }
        }

        /// <summary>
        /// Automatic writes MergeInfo and pins only entries whose state flipped toward the
        /// modifying branch; Manual writes UserOverride and pins every entry it touches.
        /// </summary>
        private enum MergeMode
        {
            Automatic = 0,
            Manual = 1
        }

        /// <summary>
        /// Pairs a related element's identifier with constraints already adjusted for the direction
        /// from the entry being examined; both values are fixed once created.
        /// </summary>
        private class ReferenceTarget
        {
            public static ReferenceTarget Create(Identifier id, ReferenceConstraints constraints)
            {
                return new ReferenceTarget(id, constraints);
            }

            private ReferenceTarget(Identifier id, ReferenceConstraints constraints)
            {
                this.TargetIdentifier = id;
                this.Constraints = constraints;
            }

            public Identifier TargetIdentifier { get; private set; }

            public ReferenceConstraints Constraints { get; private set; }
        }
    }
}
