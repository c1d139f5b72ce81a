/*
 * Settles merge decisions for a set of changed model elements so that entries that depend on each
 * other get matching decisions, then applies those decisions in bulk. PreMerge loads the merge
 * graph from the context and fixes some entries as decided. It then makes repeated passes over a
 * growing entry set. In each pass, every entry that has a decision collects its references through
 * GetReferences, and ProcessUnmerged can pull the referenced entries into the same decision
 * through ProcessDecision, recursing along owners. Passes stop once one neither changes a decision
 * nor adds an entry; UpdatePropertyMerges then raises conflicts for missing dependencies and
 * BulkMerger applies the result.
 */
namespace AlraNex.DiffAndMerge.Implementation.Internal.Merge
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using AlraNex.DiffAndMerge.DataContracts;
    using AlraNex.DiffAndMerge.DataContracts.Context;
    using AlraNex.DiffAndMerge.DataContracts.Model;
    using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
    using AlraNex.DiffAndMerge.Implementation.Rules.Merge;
    using MelteBex.WeltaTro.Contracts;
    using MelteBex.WeltaTro.Facade.MyUml.Extensions;
    using Microsoft.Extensions.Logging;
    using Microsoft.Extensions.Logging.Abstractions;

    public class OldDependencyResolver : MergeResolverBase, IDependencyResolver
    {
        /// <summary>
        /// Created from NullLoggerFactory, so every log call in this class is discarded.
        /// </summary>
        private readonly ILogger logger;
        /// <summary>
        /// Context of the current PreMerge call; it stays null until PreMerge runs, and every
        /// helper reads its model views through it.
        /// </summary>
        private IPreMergeContext preMergeContext;
        /// <summary>
        /// Entries whose decision is fixed for this run; ProcessDecision leaves any entry in this
        /// set unchanged. PreMerge replaces it with a fresh set on each call.
        /// </summary>
        private HashSet<MergeEntry> userModified = new HashSet<MergeEntry>();

        public OldDependencyResolver()
        {
            this.logger = NullLoggerFactory.Instance.CreateLogger("OldDependencyResolver");
        }

        /// <summary>
        /// refusedEntries is optional; when given, it receives entries that were their own top-most
        /// parent and had to be decided again. Throws ApplicationException when the passes do not
        /// settle.
        /// </summary>
        public void PreMerge(
            IEnumerable<MergeEntry> modifiedEntries,
            IPreMergeContext preMergeContext,
            PreMergeMode mode,
            HashSet<MergeEntry> refusedEntries = null)
        {
            // The inherited fields are refreshed here because ProcessUnmerged and GetTopMostParent
            // read _vertexDictionary directly.
            this.preMergeContext = preMergeContext;
            this._vertexDictionary = preMergeContext.MergeGraph.VertexDictionary;
            this._modelDataCollection = preMergeContext.ModelDataCollection;
            this._mergeGraph = preMergeContext.MergeGraph;

            // Copying into a set removes duplicate entries and lets the loop below grow the set
            // without touching the caller's sequence.
            var mergeSet = new HashSet<MergeEntry>(modifiedEntries);

            logger.LogInformation("Starting PreMerge for {1} elements in mode {0}", mergeSet.Count, mode);
            // In User mode every passed entry starts out fixed, so ProcessDecision won't change it
            // unless the loop below removes it first; in Automatic mode only the overrides and
            // conflicts below are fixed.
            this.userModified = new HashSet<MergeEntry>();
            if (mode == PreMergeMode.User)
            {
                this.userModified.UnionWith(mergeSet);
            }

            // Perform merge for overrides
            if (this.preMergeContext.MergeDecisionOverrides != null)
            {
                // Overrides map entries to a value; grouping by that value applies each group with
                // one UseFromBranch call, and every entry it returns is fixed.
                foreach (var gr in this.preMergeContext.MergeDecisionOverrides.GroupBy(c => c.Value, c => c.Key))
                {
                    var modifiedByOverride = this.UseFromBranch(this.preMergeContext, gr.ToList(), gr.Key, true, null, false);

                    this.userModified.UnionWith(modifiedByOverride);
                }
            }

            if (mode == PreMergeMode.Automatic)
            {
                // An entry is fixed here when it was modified in left or right, has the New flag
                // on one side only, and already carries conflicts; fixing it keeps the following
                // passes from changing its decision.
                var modifiedInOne = mergeSet.Where(c => (c.ModifiedBranches & (Branch.Left | Branch.Right)) != 0);
                var diffInOne = modifiedInOne.Where(c => (c.DiffState[Branch.Left] & DiffState.New) != (c.DiffState[Branch.Right] & DiffState.New));
                var hasConflicts = diffInOne.Where(c => c.Conflicts.Count != 0);
                foreach (var conflict in hasConflicts)
                {
                    this.logger.LogDebug(
                        "Entry '{0}' removed in one, modified in other branch. Fixating merge decision to preserve modification.",
                        conflict);
                    this.userModified.Add(conflict);
                }
            }

            foreach (var mergedEntry in mergeSet)
            {
                // Property overrides that merely repeat both the property's merge info and the
                // entry's global decision are reset to default, so only overrides that differ from
                // it remain.
                var mergeInfo = mergedEntry.GetGlobalMergeInfo();
                foreach (var propertyMergeEntry in mergedEntry.PropertyMergeEntries)
                {
                    if (propertyMergeEntry.Value.MergeInfo == mergeInfo && propertyMergeEntry.Value.UserOverride == mergeInfo)
                    {
                        propertyMergeEntry.Value.UserOverride = default;
                    }
                }
            }

            // Counts passes; the check after each pass throws once 1001 passes have started, even
            // if that last pass changed nothing, so at most 1000 passes can finish normally.
            var remainingTries = 1001;
            bool wasModified;
            do
            {
                wasModified = false;
                var newMergeDecisions = new HashSet<MergeEntry>();
                foreach (var entry in mergeSet)
                {
                    // GetTopMostParent returns an entry only when the owner chain leads back to an
                    // entry already visited, otherwise null, so this block runs only for such
                    // chains.
                    var parent = this.GetTopMostParent(entry);
                    if (parent != null)
                    {
                        if (!this.userModified.Contains(parent))
                        {
                            // The parent is pushed toward the other side of its current merge
                            // branch; the return value is ignored and the parent is fixed
                            // afterwards either way.
                            this.ProcessDecision(parent, entry, parent.GetMergeBranch().Other(), mode);
                            this.userModified.Add(parent);
                        }
                        else
                        {
                            // Prefer parent entries with a user decision
                            if (parent == entry)
                            {
                                // Removing the entry first is required because ProcessDecision
                                // returns without change for fixed entries; it is re-added right
                                // after and reported through refusedEntries when that set is
                                // supplied.
                                this.userModified.Remove(entry);
                                this.ProcessDecision(parent, entry, parent.GetMergeBranch().Other(), mode);
                                this.userModified.Add(parent);
                                refusedEntries?.Add(entry);
                            }
                        }
                    }

                    // The branch matching the entry's global decision is treated as the result
                    // branch; Unknown means no decision yet, so the entry spreads nothing this
                    // pass.
                    var correspondingBranch = entry.GetGlobalMergeInfo().CorrespondingBranch();
                    if (correspondingBranch != Branch.Unknown)
                    {
                        // Branch of merge entry == decision made, go from there
                        // Example: Decision was made to merge from left to right
                        // correspondingBranch = right
                        // other = left
                        foreach (var referenceState in this.GetReferences(
                                     this.preMergeContext.ModelDataCollection[correspondingBranch].WeltaTroFacade.ModelView,
                                     this.preMergeContext.ModelDataCollection[correspondingBranch.Other()].WeltaTroFacade.ModelView,
                                     entry,
                                     true,
                                     mode))
                        {
                            // Forward step: references of the entry in the result branch, compared
                            // against the other branch's view, each of which may pull its target
                            // into the decision.
                            wasModified |= this.ProcessUnmerged(newMergeDecisions, entry, correspondingBranch, referenceState, true, mode);
                        }

                        // If the entry is absent from the result branch, its references are also
                        // read from the other branch with exists set to false, so entries it
                        // refers to there can be decided too.
                        if (!this.ElementExistsInBranch(correspondingBranch, entry.Guid))
                        {
                            foreach (var reverseReferenceState in this.GetReferences(
                                         this.preMergeContext.ModelDataCollection[correspondingBranch.Other()].WeltaTroFacade.ModelView,
                                         this.preMergeContext.ModelDataCollection[correspondingBranch].WeltaTroFacade.ModelView,
                                         entry,
                                         false,
                                         mode))
                            {
                                wasModified |= this.ProcessUnmerged(newMergeDecisions, entry, correspondingBranch, reverseReferenceState, false, mode);
                            }
                        }
                    }
                }

                // Growth of the set also counts as change, so newly added entries are processed on
                // the next pass even if no decision flipped.
                var old = mergeSet.Count;
                mergeSet.UnionWith(newMergeDecisions);
                wasModified |= mergeSet.Count != old;

                if (--remainingTries <= 0)
                {
                    this.logger.LogError("Could not come up with a automatic merge decision which satisifies all constraints. Bailing out.");
                    throw new ApplicationException("Stuck in a loop. Giving up.");
                }
            }
            while (wasModified);

            // Keys by Guid; ToDictionary throws if two entries in the set share a Guid.
            this.UpdatePropertyMerges(mergeSet.ToDictionary(c => c.Guid));
            // Only entries whose merge branch includes Common, Left or Right are handed to
            // BulkMerger.
            var toMergeElements = mergeSet.Where(c => (c.GetMergeBranch() & (Branch.Common | Branch.Left | Branch.Right)) != 0).ToList();
            var toMergeReferences = BulkMerger.BulkMerge(this.logger, this.preMergeContext.ModelDataCollection, this.preMergeContext.MergeGraph.VertexDictionary, toMergeElements);
            foreach (var mergeReference in toMergeReferences)
            {
                // Each returned reference is written back as a usage on its vertex, into
                // UserOverride in User mode and into MergeInfo otherwise; keys without a vertex
                // are skipped.
                if (this.preMergeContext.MergeGraph.VertexDictionary.TryGetValue(mergeReference.Key.Id, out var entry))
                {
                    if (mode == PreMergeMode.User)
                    {
                        entry.UserOverride = mergeReference.Value.CorrespondingUsage();
                    }
                    else
                    {
                        entry.MergeInfo = mergeReference.Value.CorrespondingUsage();
                    }
                }
            }

            this.logger.LogInformation("PreMerge finished");
        }

        /// <summary>
        /// Sets a decision on parent so that it flows into destinationBranch, caused by child.
        /// Returns true only when parent's global merge info actually changes; a fixed parent is
        /// left alone and yields false.
        /// </summary>
        private bool ProcessDecision(MergeEntry parent, MergeEntry child, Branch destinationBranch, PreMergeMode mode)
        {
            if (this.userModified.Contains(parent))
            {
                return false;
            }

            var oldState = MergeState.DoNotMerge;
            var newState = MergeState.DoNotMerge;
            var mergeInfo = MergeState.DoNotMerge;
            // The state names the source side: flowing into Right means TakeLeft, into Left means
            // TakeRight, into Common means DeleteInConflictBranch; any other branch keeps
            // DoNotMerge.
            switch (destinationBranch)
            {
                case Branch.Right:
                    mergeInfo = MergeState.TakeLeft;
                    break;
                case Branch.Left:
                    mergeInfo = MergeState.TakeRight;
                    break;
                case Branch.Common:
                    mergeInfo = MergeState.DeleteInConflictBranch;
                    break;
            }

            switch (mode)
            {
                case PreMergeMode.Automatic:
                    // Automatic mode writes MergeInfo, but fixes the parent only when its global
                    // decision really changed and the child's modified branches equal the branch
                    // that the new state corresponds to.
                    if (parent.MergeInfo != mergeInfo)
                    {
                        oldState = parent.GetGlobalMergeInfo();
                        parent.MergeInfo = mergeInfo;
                        newState = parent.GetGlobalMergeInfo();

                        // if the states are the same, no change has happened
                        if (oldState != newState && child.ModifiedBranches == mergeInfo.CorrespondingBranch())
                        {
                            this.userModified.Add(parent);
                        }
                    }

                    break;
                // User mode fixes the parent unconditionally, even when UserOverride already holds
                // the state.
                case PreMergeMode.User:
                    this.userModified.Add(parent);
                    if (parent.UserOverride != mergeInfo)
                    {
                        oldState = parent.GetGlobalMergeInfo();
                        parent.UserOverride = mergeInfo;
                        newState = parent.GetGlobalMergeInfo();
                    }

                    break;
            }

            // Both states stay DoNotMerge when nothing was written, so an unchanged decision
            // returns false.
            if (newState != oldState)
            {
                this.logger.LogInformation(
                    $"Changed state from '{parent.Guid}' to '{newState}' because of '{child.Guid}' (state '{child.GetGlobalMergeInfo()}')");
                return true;
            }

            return false;
        }

        private IIntermediateObject GetObject(Branch branch, Identifier identifier)
        {
            return this.preMergeContext.ModelDataCollection[branch].WeltaTroFacade.ModelView.GetObject(identifier);
        }

        /// <summary>
        /// Existence is looked up in that branch's model view; a null object means absent.
        /// </summary>
        private bool ElementExistsInBranch(Branch branch, Identifier identifier)
        {
            return this.GetObject(branch, identifier) != null;
        }

        /// <summary>
        /// Decides whether the target of referenceState must follow mergeEntry into
        /// resultingBranch; resultBranchExistsInCurrent chooses between the forward rules and the
        /// reverse rules. When it decides, the target's decision is set, the target joins
        /// newMergeDecisions, and in the forward case the target's owner is processed recursively.
        /// Returns true when any decision changed.
        /// </summary>
        private bool ProcessUnmerged(
            HashSet<MergeEntry> newMergeDecisions,
            MergeEntry mergeEntry,
            Branch resultingBranch,
            ReferenceDescriptor referenceState,
            bool resultBranchExistsInCurrent,
            PreMergeMode mode)
        {
            var wasModified = false;
            // Targets without a vertex in the merge graph are ignored and yield false.
            if (this._vertexDictionary.TryGetValue(referenceState.TargetId.Id, out var correspondingModification))
            {
                var existsInCorresponding = correspondingModification.GetMergeBranch();
                var existsInCurrent = mergeEntry.GetMergeBranch();
                bool usageDecide;
                if (resultBranchExistsInCurrent)
                {
                    // Base rule: the reference is excluded or missing in the target's branch, it
                    // exists in the result branch, and the target was modified in the result
                    // branch or, for excluded references, is New or Change in its own branch.
                    usageDecide = (referenceState.IsExcluded() || !referenceState.ExistsIn(existsInCorresponding, this.preMergeContext))
                                  && referenceState.ExistsIn(resultingBranch, this.preMergeContext)
                                  && (correspondingModification.ModifiedBranches.HasFlagFast(resultingBranch)
                                      || (referenceState.IsExcluded()
                                          && (correspondingModification.DiffState[existsInCorresponding] == DiffState.New
                                              || correspondingModification.DiffState[existsInCorresponding] == DiffState.Change)));

                    // Dependencies to/from depending elements - don't fixate
                    if (usageDecide && !referenceState.IsStructural() && mergeEntry.HasElementIn(existsInCurrent)
                        && mergeEntry.HasElementIn(existsInCorresponding))
                    {
                        usageDecide = false;
                    }

                    // The same release applies when the target, rather than the entry, has
                    // elements in both branches.
                    if (usageDecide && !referenceState.IsStructural() && correspondingModification.HasElementIn(existsInCurrent)
                        && correspondingModification.HasElementIn(existsInCorresponding))
                    {
                        usageDecide = false;
                    }

                    // Structural references always decide, overriding both releases above.
                    if (!usageDecide && referenceState.IsStructural())
                    {
                        usageDecide = true;
                    }

                    // A single reference also decides when the entry exists in its own branch but
                    // the target has no element in its branch.
                    if (!usageDecide && mergeEntry.HasElementIn(existsInCurrent)
                                     && !correspondingModification.HasElementIn(existsInCorresponding)
                                     && referenceState.IsSingle())
                    {
                        usageDecide = true;
                    }

                    // Prefer "Except left" over "take left" when automatic merging
                    if (mode == PreMergeMode.Automatic && usageDecide && !referenceState.IsStructural() && referenceState.IsExcluded())
                    {
                        // Optional or single excluded references skip the decision when the target
                        // was modified only in its own branch and was not deleted there.
                        if (referenceState.IsOptional() || referenceState.IsSingle())
                        {
                            if (correspondingModification.ModifiedBranches == existsInCorresponding
                                && correspondingModification.DiffState[existsInCorresponding] != DiffState.Deleted)
                            {
                                usageDecide = false;
                            }
                        }
                    }

                    // check whether only connected to elements that already exist in resulting branch, if so - don't decide
                    if (usageDecide && referenceState.IsExcluded())
                    {
                        // Neighbours of the target in the result branch are its outgoing
                        // AllowedInIn targets and incoming AllowedInOut sources. The decision
                        // stands only if each neighbour exists: graph vertices in the branch of
                        // their own decision, others in Base; the first neighbour that fails
                        // cancels it.
                        var resultingModelView = this.preMergeContext.ModelDataCollection[resultingBranch].WeltaTroFacade.ModelView;
                        var outgoing = resultingModelView.GetOutReferences(referenceState.TargetId)
                                                         .Where(c => c.Constraints.HasFlagFast(ReferenceConstraints.AllowedInIn))
                                                         .Select(c => c.Target);
                        var incoming = resultingModelView.GetInReferences(referenceState.TargetId)
                                                         .Where(c => c.Constraints.HasFlagFast(ReferenceConstraints.AllowedInOut))
                                                         .Select(c => c.Source);

                        foreach (var concatenated in outgoing.Concat(incoming))
                        {
                            if (this._vertexDictionary.TryGetValue(concatenated.Id, out var mc))
                            {
                                if (this.ElementExistsInBranch(mc.GetGlobalMergeInfo().CorrespondingBranch(), concatenated))
                                {
                                    continue;
                                }

                                usageDecide = false;
                                break;
                            }

                            if (!this.ElementExistsInBranch(Branch.Base, concatenated))
                            {
                                usageDecide = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Reverse rule: the target exists in the entry's branch but not in the result
                    // branch, or the entry has no element in the result branch at all.
                    usageDecide = this.ElementExistsInBranch(existsInCurrent, referenceState.TargetId)
                                  && !this.ElementExistsInBranch(resultingBranch, referenceState.TargetId);

                    if (!usageDecide && mergeEntry.Elements[resultingBranch] == null)
                    {
                        usageDecide = true;
                    }
                }

                // Entries with no modified branch and no user override never force decisions on
                // others.
                var modifiedLocal = false;

                // Prevent usage override on unchanged elements
                if (usageDecide && mergeEntry.ModifiedBranches == Branch.Unknown && mergeEntry.UserOverride == MergeState.DoNotMerge)
                {
                    this.logger.LogInformation("Prevented usage override for element '{0}' because element was in default state.", mergeEntry.Guid);
                    usageDecide = false;
                }

                if (usageDecide)
                {
                    // The target joins the new decisions even when ProcessDecision changed
                    // nothing, so the next pass follows its references too.
                    modifiedLocal |= this.ProcessDecision(correspondingModification, mergeEntry, resultingBranch, mode);
                    newMergeDecisions.Add(correspondingModification);
                    if (resultBranchExistsInCurrent)
                    {
                        // In the forward case the target's owner in the result branch is processed
                        // next; a missing element or owner is only logged and ends the chain.
                        if (correspondingModification.Elements[resultingBranch] == null)
                        {
                            this.logger.LogError(
                                "Error in merge. Element was null. Branch: {0}, Guid: '{1}'",
                                resultingBranch,
                                correspondingModification.Guid);
                        }
                        else if (correspondingModification.Elements[resultingBranch].ParentObject == null)
                        {
                            this.logger.LogError(
                                "Error in merge. Owner element was null. Branch: {0}, Guid: '{1}'",
                                resultingBranch,
                                correspondingModification.Guid);
                        }
                        else
                        {
                            // The owner is wrapped as a reference with Unknown constraints and
                            // judged by the same forward rules as any other reference.
                            modifiedLocal |= this.ProcessUnmerged(
                                newMergeDecisions,
                                correspondingModification,
                                resultingBranch,
                                ReferenceDescriptor.Create(Identifier.Create(
                                                               correspondingModification.Elements[resultingBranch].ParentObject.Identifier.Id),
                                                           ReferenceConstraints.Unknown),
                                true,
                                mode);
                        }
                    }
                }

                wasModified |= modifiedLocal;
            }

            return wasModified;
        }

        /// <summary>
        /// Flags entries that are neither New nor Change in their merged branch but depend on
        /// closure entries that are New or Change in theirs. Each such entry gets an Error conflict
        /// and a user override taking its own merged branch: TakeRight for Right, TakeLeft for any
        /// other branch.
        /// </summary>
        private void UpdatePropertyMerges(Dictionary<string, MergeEntry> mergeClosure)
        {
            foreach (var entry in mergeClosure.Values)
            {
                // Error creation
                var state = entry.DiffState[entry.MergedBranch];
                if (!state.HasFlag(DiffState.New) && !state.HasFlag(DiffState.Change))
                {
                    foreach (var reference in this.GetReferences(
                                 this.preMergeContext.ModelDataCollection[entry.MergedBranch].WeltaTroFacade.ModelView,
                                 this.preMergeContext.ModelDataCollection[entry.MergedBranch.Other()].WeltaTroFacade.ModelView,
                                 entry,
                                 true,
                                 PreMergeMode.Automatic))
                    {
                        // Only AllowedInIn or NeededInIn references count as dependencies, and
                        // targets outside the closure are not checked.
                        if (reference.Constraints.HasFlag(ReferenceConstraints.AllowedInIn)
                            || reference.Constraints.HasFlag(ReferenceConstraints.NeededInIn))
                        {
                            if (mergeClosure.TryGetValue(reference.TargetId.Id, out var other))
                            {
                                var state2 = other.DiffState[other.MergedBranch];
                                if (state2.HasFlag(DiffState.New) || state2.HasFlag(DiffState.Change))
                                {
                                    // The name in the message comes from the target's object in
                                    // the branch opposite its merged branch.
                                    var ownResolved = this.GetObject(other.MergedBranch.Other(), other.Guid);
                                    var conflictMessage =
                                        $"Element '{ownResolved.TryGetName()}' ID: '{other.Guid}' not present in merge target.";

                                    entry.Conflicts.Add(
                                        new ConflictEntry(
                                            Level.Error,
                                            "Depending element missing",
                                            conflictMessage,
                                            new GenericMergeRule()));

                                    if (entry.MergedBranch == Branch.Right)
                                    {
                                        entry.UserOverride = MergeState.TakeRight;
                                    }
                                    else
                                    {
                                        entry.UserOverride = MergeState.TakeLeft;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the owner chain in the filtered view of each entry's merge branch. Returns the
        /// first entry reached a second time, and null once an owner is missing or has no vertex in
        /// the graph; the seen set stops a cycle from looping forever.
        /// </summary>
        private MergeEntry GetTopMostParent(MergeEntry mergeEntry)
        {
            var seen = new HashSet<MergeEntry>();
            while (mergeEntry != null)
            {
                if (seen.Contains(mergeEntry))
                {
                    return mergeEntry;
                }

                seen.Add(mergeEntry);
                var merged = mergeEntry.GetMergeBranch();
                var parent = this.preMergeContext.ModelDataCollection[merged].FilteredView.GetOwner(mergeEntry.Guid);
                if (parent == null)
                {
                    break;
                }

                if (this._vertexDictionary.TryGetValue(parent.Id, out var v))
                {
                    mergeEntry = v;
                }
                else
                {
                    break;
                }
            }

            // The chain ended without reaching any entry twice.
            return null;
        }

        /// <summary>
        /// Collects the references to follow from entry in currentModelView. With exists true it
        /// returns incoming Indirect, outgoing Parent and outgoing AllowedInIn references;
        /// otherwise incoming Indirect and incoming AllowedInOut ones. The result is grouped by
        /// target and materialized.
        /// </summary>
        private List<ReferenceDescriptor> GetReferences(IModelView currentModelView, IModelView correspondingModelView, MergeEntry entry, bool exists,
                                                        PreMergeMode mode)
        {
            var idString = entry.Guid;
            // Sources that refer to the entry indirectly; such a reference gains NeededInIn when
            // exists is true, the source is missing from correspondingModelView, and the entry was
            // modified with a Moved state.
            var inIn = currentModelView.GetInReferences(idString).Where(c => c.Constraints.HasFlagFast(ReferenceConstraints.Indirect))
                                       .Select(
                                           c => ReferenceDescriptor.Create(
                                               c.Source,
                                               c.Constraints.Reversed()
                                               | (exists
                                                  && correspondingModelView.GetObject(c.Source) == null
                                                  && entry.ModifiedBranches != Branch.Unknown
                                                  && entry.DiffState[entry.ModifiedBranches].HasState(DiffState.Moved)
                                                      ? ReferenceConstraints.NeededInIn
                                                      : ReferenceConstraints.Unknown)));
            // Owners reached through Parent references are tagged Indirect.
            var inOut = currentModelView.GetOutReferences(idString).Where(c => c.Constraints.HasFlagFast(ReferenceConstraints.Parent))
                                        .Select(
                                            c => ReferenceDescriptor.Create(
                                                c.Target,
                                                ReferenceConstraints.Indirect | c.Constraints));

            // Since & binds tighter than |, the mask removes Parent from the reversed constraints
            // only.
            var outIn = currentModelView.GetInReferences(idString).Where(c => c.Constraints.HasFlagFast(ReferenceConstraints.AllowedInOut)).Select(
                c => ReferenceDescriptor.Create(c.Source, ReferenceConstraints.Unknown | c.Constraints.Reversed() & ~ReferenceConstraints.Parent));

            // Outgoing AllowedInIn references keep their constraints without Indirect.
            var outOut = currentModelView.GetOutReferences(idString).Where(c => c.Constraints.HasFlagFast(ReferenceConstraints.AllowedInIn)).Select(
                c => ReferenceDescriptor.Create(c.Target, ReferenceConstraints.Unknown | (c.Constraints & ~ReferenceConstraints.Indirect)));

            // Embedded
            if (mode == PreMergeMode.User)
            {
                // User mode also follows each allowed reference in the opposite direction; because
                // the return uses outIn only when exists is false and outOut only when it is true,
                // each addition applies in one case only.
                outIn = outIn.Concat(
                    currentModelView.GetInReferences(idString).Where(c => c.Constraints.HasFlagFast(ReferenceConstraints.AllowedInIn)).Select(
                        c => ReferenceDescriptor.Create(
                            c.Source,
                            ReferenceConstraints.Unknown | (c.Constraints & ~ReferenceConstraints.Indirect))));

                outOut = outOut.Concat(
                    currentModelView.GetOutReferences(idString).Where(c => c.Constraints.HasFlagFast(ReferenceConstraints.AllowedInOut)).Select(
                        c => ReferenceDescriptor.Create(
                            c.Target,
                            ReferenceConstraints.Unknown | (c.Constraints & ~ReferenceConstraints.Indirect))));
            }

            return exists
                       ? ReferenceDescriptor.GroupByTarget(inIn.Concat(inOut).Concat(outOut)).ToList()
                       : ReferenceDescriptor.GroupByTarget(inIn.Concat(outIn)).ToList();
        }
    }
}
