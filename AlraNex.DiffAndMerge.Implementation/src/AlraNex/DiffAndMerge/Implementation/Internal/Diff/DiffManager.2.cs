/*
 * Computes a three-way difference between the Base, Revision and Other models and stores one
 * DiffEntry per affected identifier in the diff context. Diff calls ComputeDiffPhase2, which first
 * gathers candidate identifiers from repository diffs. ProcessDiffs then runs the rule-based
 * per-element Diff in parallel for four branch pairings. Next, a loop keeps marking untouched
 * neighbours of changed owning or owned elements as OwnerInDiff until a pass changes nothing.
 * Results are kept in one shared concurrent dictionary per pairing and finally bundled with owner
 * strings into entries, with progress counted so that ElementsHandled ends at ElementCount.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Exceptions;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Service;
using AlraNex.DiffAndMerge.Implementation.Internal.Merge;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Factory;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using Microsoft.Extensions.Logging;
using System.Collections.Immutable;
using System.Diagnostics;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Utils;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml;
using MelteBex.WeltaTro.Facades;

namespace AlraNex.DiffAndMerge.Implementation.Internal.Diff
{
    public sealed partial class DiffManager : IDiffService
    {
        private readonly ILogger _logger;
        /// <summary>
        /// _systemLogger receives count summaries and _performanceLogger receives
        /// "Diff,&lt;milliseconds&gt;" timing lines.
        /// </summary>
        private readonly ILogger _systemLogger;
        private readonly ILogger _performanceLogger;
        /// <summary>
        /// Private, so instances come only from GetInstance.
        /// </summary>
        private DiffManager(ILoggerFactory loggerFactory)
        {
            _logger = loggerFactory.CreateLogger<MergeManager>();
            _systemLogger = loggerFactory.CreateLogger("SystemLogger");
            _performanceLogger = loggerFactory.CreateLogger("PerformanceLogger");
        }

        /// <summary>
        /// Returns a new instance on every call, each with its own loggers.
        /// </summary>
        public static DiffManager GetInstance(ILoggerFactory loggerFactory)
        {
            return new DiffManager(loggerFactory);
        }

        /// <summary>
        /// compares two branches and computes the entries which are different
        /// the result entries are stored in diffContext
        /// </summary>
        /// <param name="context">the diff context providing input and output</param>
        /// <param name="progress">a progress object that provides information about current status of this action</param>
        public void Diff(IDiffContext context, IProgress<DiffAndMergeProgress> progress)
        {
            try
            {
                // Times only the compute phase up to the performance log line; the closing log and
                // progress report are outside the measurement.
                Stopwatch watch = Stopwatch.StartNew();

                _logger.LogInformation("Starting diff on {0} potential elements.", context.ElementCount);
                // Counters start at zero here; ComputeDiffPhase2 later sets ElementCount and
                // resets ElementsHandled again.
                context.CurrentInfo = "Creating Diff.";
                context.ElementsHandled = 0;

                // Only Revision and Other are requested, so propagation can mark entries in those
                // branches. Base entries stay exactly as the rules produced them.
                HashSet<DiffEntry> diffEntries = ComputeDiffPhase2(context, Branch.Revision | Branch.Other, progress);
                // Clearing before the union replaces the previous result, so running Diff twice on
                // one context does not accumulate entries.
                context.DiffEntries.Clear();
                context.DiffEntries.UnionWith(diffEntries);

                // An empty result means no candidate identifier resolved to a named element in any
                // pairing. This is recorded only as a warning, and the success path below still
                // runs.
                if (diffEntries.Count <= 0)
                {
                    context.Information.Add(new InformationEntry(InformationState.Warning, "No Elements.",
                        context.ModelDataCollection[Branch.Base],
                        "No Elements found. Empty Model used or invalid data provided."));
                }
                
                _performanceLogger.LogInformation("Diff,{0}", watch.ElapsedMilliseconds);
            }
            catch (Exception e)
            {
                // The error is stored in the context before rethrowing, so callers can read it
                // from Information even after catching the exception.
                context.Information.Add(new InformationEntry(InformationState.Error, "Unexpected Error", e.ToString(), e));

                _logger.LogError(e, "Unexpected error happened in Diff.");
                // This failure report sets only the last flag, whereas the success report below
                // sets only the first.
                context.ReportProgress(progress, false, false, true);
                // A bare throw keeps the original stack trace.
                throw;
            }

            // after successfully running diff:
            _systemLogger.LogInformation("Processed {0} diff entries (actual number of differences might be lower).",
                context.DiffEntries.Count);
            // Reached only when no exception escaped the try block.
            context.CurrentInfo = "Diff Finished.";
            context.ReportProgress(progress, true, false, false);
        }

        /// <summary>
        /// Walks the ownership tree breadth-first, starting from the root identifiers. Callers here
        /// union the result into a HashSet, so an identifier reached through several parents is
        /// counted once.
        /// </summary>
        private IEnumerable<Identifier> ForEachGuidInModel(IModelView model)
        {
            var guidsToDo = new Queue<Identifier>(model.GetRootIdentifiers());

            while (guidsToDo.Count > 0)
            {
                Identifier identifier = guidsToDo.Dequeue();
                // Yielding before enqueuing children means the walk is lazy: GetOwned is queried
                // only as the caller enumerates.
                yield return identifier;

                foreach (Identifier child in model.GetOwned(identifier))
                {
                    guidsToDo.Enqueue(child);
                }
            }
        }

        /// <summary>
        /// Compare models diff-style: To provide insight how changes affected behavior based on elements appearing in diagrams differenced,
        /// the whole models are concatenated into one diff. It is not necessary to provide a merge view.
        /// </summary>
        /// <param name="context">Diff Context providing input and output values.</param>
        /// <param name="requested">which branches shall be considered?</param>
        /// <returns>List of differences per element.</returns>
        private HashSet<DiffEntry> ComputeDiffPhase2(IDiffContext context, Branch requested, IProgress<DiffAndMergeProgress> progress)
        {
            HashSet<DiffEntry> diffEntries = new HashSet<DiffEntry>();
            ModelDataCollection data = context.ModelDataCollection;
            Branch[] _allBranches = { Branch.Base, Branch.Revision, Branch.Other };
            // Each tuple is (left, right, result key). Base against itself gives baseline entries,
            // Revision and Other are each compared with Base, and Revision against Other is stored
            // under the combined key. The tuple order also fixes the slot order inside each
            // DiffEntry.
            Tuple<Branch, Branch, Branch>[] myDiffs =
            {
                Tuple.Create(Branch.Base, Branch.Base, Branch.Base),
                Tuple.Create(Branch.Base, Branch.Revision, Branch.Revision),
                Tuple.Create(Branch.Base, Branch.Other, Branch.Other),
                Tuple.Create(Branch.Revision, Branch.Other, Branch.Revision | Branch.Other)
            };
            // Holds every identifier visible in a filtered view plus the filter identifiers
            // themselves. It is used below to restrict the candidates.
            HashSet<Identifier> setOfAllGuidsInAllModelsBefore = new HashSet<Identifier>();
            HashSet<Identifier> setOfAllGuidsInAllModels = new HashSet<Identifier>();
            foreach (Tuple<Branch, Branch, Branch> diffConfig in myDiffs)
            {
                // The right-hand branch's repository reports which identifiers differ between the
                // two filtered views.
                HashSet<Identifier> differences = data[diffConfig.Item2].Repository.Diff(data[diffConfig.Item1].FilteredView,
                    data[diffConfig.Item2].FilteredView,
                    ReferenceConstraints.Owner | ReferenceConstraints.SourceRequired,
                    ReferenceConstraints.Owned | ReferenceConstraints.TargetRequired);

                _systemLogger.LogInformation("Number of differences between '{0}' and '{1}': {2}",
                    diffConfig.Item1, diffConfig.Item2, differences.Count);
                setOfAllGuidsInAllModels.UnionWith(differences);

                // For a filtered branch, filter identifiers always become candidates even when
                // unchanged. Everything reachable in its filtered view is also remembered for the
                // intersection below.
                if (data[diffConfig.Item2].IsFiltered)
                {
                    setOfAllGuidsInAllModels.UnionWith(data[diffConfig.Item2].Filters);

                    setOfAllGuidsInAllModelsBefore.UnionWith(ForEachGuidInModel(data[diffConfig.Item2].FilteredView));
                    setOfAllGuidsInAllModelsBefore.UnionWith(data[diffConfig.Item2].Filters);
                }
            }
            // The intersection applies only when some branch is filtered. Without filters this set
            // stays empty, and intersecting with it would discard every candidate.
            if (setOfAllGuidsInAllModelsBefore.Count > 0)
            {
                setOfAllGuidsInAllModels.IntersectWith(setOfAllGuidsInAllModelsBefore);
            }

            // ElementCount is five shares of the candidate count: four ProcessDiffs passes each
            // count every candidate once, and the final loop counts them once more. For example,
            // 10 candidates give 5 × 10 = 50.
            context.ElementCount = (myDiffs.Length + 1) * setOfAllGuidsInAllModels.Count;
            context.ElementsHandled = 0;

            // One concurrent dictionary per result key, because ProcessDiffs writes to them from
            // parallel threads.
            TinyKeyValueList<ConcurrentDictionary<Identifier, DiffEntryItem>> wholeModelDiffs =
                new TinyKeyValueList<ConcurrentDictionary<Identifier, DiffEntryItem>>(myDiffs.Length);
            foreach (Tuple<Branch, Branch, Branch> guidDifference in myDiffs)
            {
                wholeModelDiffs[guidDifference.Item3] = new ConcurrentDictionary<Identifier, DiffEntryItem>();
            }

            // A single lock object is shared by all four passes to guard the non-atomic
            // ElementsHandled increment.
            object locker = new object();

            // The passes run one after another, each parallel internally. Afterwards every
            // dictionary holds an entry for each candidate, which the indexer lookups below rely
            // on.
            foreach (Tuple<Branch, Branch, Branch> diffConfig in myDiffs)
            {
                ProcessDiffs(context, data, diffConfig.Item1, diffConfig.Item2, diffConfig.Item3, setOfAllGuidsInAllModels,
                    wholeModelDiffs, locker);
            }

            TinyKeyValueList<Dictionary<Identifier, List<string>>> owners = new TinyKeyValueList<Dictionary<Identifier, List<string>>>(_allBranches.Length);

            foreach (Branch forBranch in _allBranches)
            {
                owners[forBranch] = new Dictionary<Identifier, List<string>>();
            }

            // Repeats until a pass makes no change. Each change gives OwnerInDiff to an entry that
            // had none of the checked flags, and such an entry no longer qualifies, so the number
            // of changes is bounded by the number of entries.
            do
            {
                int changesOccurred = 0;       //helper entry: check if any changes were made; if none were made, we can break (and do as less runs as possible

                foreach (Branch model in data.Branches)
                {
                    if ((model & requested) != 0)
                    {
                        IModelView view = data[model].FilteredView;
                        // Neighbours are read from both this view and the Other() view, so an
                        // ownership link present on only one side still counts.
                        IModelView otherview = data[model.Other()].FilteredView;

                        foreach (Identifier identifier in setOfAllGuidsInAllModels)
                        {
                            DiffEntryItem me = wholeModelDiffs[model][identifier];
                            // Entries without an element, such as deleted or absent ones, are
                            // skipped, as are entries already marked. The non-short-circuit & is
                            // harmless here because both operands are plain booleans.
                            if (me.Element != null & !me.DiffState.HasFlagFast(DiffState.OwnerInDiff))
                            {
                                // Neighbours are owners (sources of in-references with the Owner
                                // constraint) and owned elements (targets of out-references with
                                // the Owned constraint), taken from both views and deduplicated.
                                List<Identifier> references = view
                                    .GetInReferences(identifier).Where(a => a.Constraints.HasFlagFast(ReferenceConstraints.Owner)).Select(a => a.Source)
                                    .Concat(
                                        view.GetOutReferences(identifier).Where(a => a.Constraints.HasFlagFast(ReferenceConstraints.Owned)).Select(a => a.Target))
                                    .Concat(
                                        otherview.GetInReferences(identifier).Where(a => a.Constraints.HasFlagFast(ReferenceConstraints.Owner)).Select(a => a.Source))
                                    .Concat(otherview.GetOutReferences(identifier).Where(a => a.Constraints.HasFlagFast(ReferenceConstraints.Owned)).Select(a => a.Target))
                                    .Distinct().ToList();
                                foreach (var reference in references)
                                {
                                    var referencingGuid = reference;
                                    DiffEntryItem other;
                                    // A neighbour outside the candidate set has no entry and
                                    // cannot trigger a mark in this branch.
                                    if (wholeModelDiffs[model].TryGetValue(referencingGuid, out other))
                                    {
                                        var refObj = view.GetObject(identifier);
                                        // A sequence connector whose operation_guid tag names this
                                        // neighbour is not marked because of that neighbour.
                                        if (refObj != null && refObj.MetaInfo.GetInfoTag("Connector_Type") == "Sequence" && refObj.Tags.Any(t => t.Name == "operation_guid" && t.Value == referencingGuid.Id))
                                        {
                                            continue;
                                        }

                                        // Neighbours that are groups never propagate a mark to
                                        // this element.
                                        if (!Grouping.IsGroup(other.Element))
                                        {
                                            // A mark is set only when the neighbour is changed,
                                            // added, moved or already OwnerInDiff, and this
                                            // element carries none of those flags nor Deleted.
                                            // Graph edges and nodes are never marked, and deleted
                                            // neighbours are handled by the cross-branch loop
                                            // below.
                                            if ((other.DiffState & (DiffState.OwnerInDiff | DiffState.Changed | DiffState.Added | DiffState.Owner)) != 0 // don't propagate deletions 
                                                && ((me.DiffState & (DiffState.OwnerInDiff | DiffState.Changed | DiffState.Added | DiffState.Deleted | DiffState.Owner)) == 0)
                                                && !(me.Element is IMyGraphEdge)
                                                && !(me.Element is IMyGraphNode))
                                            {
                                                // me is not refreshed within this pass, so other
                                                // neighbours may write the same mark again and raise
                                                // changesOccurred. The next pass skips the element
                                                // because it now has OwnerInDiff.
                                                wholeModelDiffs[model][identifier] = me.WithDiffState(DiffState.OwnerInDiff);
                                                ++changesOccurred;
                                            }
                                        }
                                    }

                                    // Deletions propagate per branch: if the neighbour is deleted
                                    // in any requested branch, this element is marked in that
                                    // branch.
                                    foreach (Branch way in data.Branches)
                                    {
                                        if (requested.HasFlagFast(way) && wholeModelDiffs[way].TryGetValue(referencingGuid, out other))
                                        {
                                            // The Base lookup cannot miss, because an entry in
                                            // wholeModelDiffs[way] means the neighbour is a
                                            // candidate, and every dictionary covers all
                                            // candidates. Group status is judged on the Base
                                            // element.
                                            if (!Grouping.IsGroup(wholeModelDiffs[Branch.Base][referencingGuid].Element) && other.DiffState.HasFlagFast(DiffState.Deleted))
                                            {
                                                DiffEntryItem otherMe = wholeModelDiffs[way][identifier];
                                                // The flag test uses the entry in the branch named
                                                // by way, while the edge and node test uses the
                                                // element from the outer branch.
                                                if ((otherMe.DiffState & (DiffState.OwnerInDiff | DiffState.Changed | DiffState.Added | DiffState.Deleted | DiffState.Owner)) == 0
                                                    && !(me.Element is IMyGraphEdge) 
                                                    && !(me.Element is IMyGraphNode))
                                                {
                                                    wholeModelDiffs[way][identifier] = otherMe.WithDiffState(DiffState.OwnerInDiff);
                                                    ++changesOccurred;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // A full pass without changes means the marking has settled.
                if (changesOccurred == 0)
                {
                    break;
                }
            } while (true);

            foreach (Identifier guidToDo in setOfAllGuidsInAllModels)
            {
                // Slots follow the order of myDiffs: Base, Revision, Other, then Revision|Other.
                DiffEntryItem[] entries = new DiffEntryItem[myDiffs.Length];
                bool hadAnEntry = false;
                for (var configIndex = 0; configIndex < myDiffs.Length; configIndex++)
                {
                    Branch k = myDiffs[configIndex].Item3;
                    entries[configIndex] = wholeModelDiffs[k][guidToDo];
                    // An element is null in every slot when the identifier is not a named element
                    // on any right-hand side or is deleted there. Such identifiers produce no
                    // entry.
                    if (entries[configIndex].Element != null)
                    {
                        hadAnEntry = true;
                    }
                }

                // Owner strings from all three branches are merged, duplicates dropped, and
                // first-seen order kept.
                List<string> branchesForOwners = new List<string>();
                foreach (Branch ownerBranch in _allBranches)
                {
                    var newOwners = DiffOwners(owners, data[ownerBranch], ownerBranch, guidToDo);

                    foreach (string owner in newOwners)
                    {
                        if (!branchesForOwners.Contains(owner))
                        {
                            branchesForOwners.Add(owner);
                        }
                    }
                }

                if (hadAnEntry)
                {
                    diffEntries.Add(new DiffEntry(entries, branchesForOwners));
                }

                // Each candidate is counted here whether or not it produced an entry, which
                // completes the fifth share of ElementCount.
                context.ElementsHandled++;
                context.ReportProgress(progress, false, false, false);
            }
            
            return diffEntries;
        }

        /// <summary>
        /// Gets or creates the owner list for the identifier in that branch's dictionary and
        /// appends the owner only if it is not already present.
        /// </summary>
        private void addOwner(TinyKeyValueList<Dictionary<Identifier, List<string>>> diff, Branch brn, Identifier identifier, string owner)
        {
            List<string> owners;
            if (!diff[brn].TryGetValue(identifier, out owners))
            {
                owners = new List<string>();
                diff[brn].Add(identifier, owners);
            }

            if (!owners.Contains(owner))
            {
                owners.Add(owner);
            }
        }


        /// <summary>
        /// Computes one DiffEntryItem per candidate for a single pairing and stores it under
        /// diffBranch.
        /// </summary>
        private void ProcessDiffs(IDiffContext context,
            ModelDataCollection data, Branch leftBranch, Branch rightBranch, Branch diffBranch,
            HashSet<Identifier> guidDifference,
            TinyKeyValueList<ConcurrentDictionary<Identifier, DiffEntryItem>> wholeModelDiffs,
            object locker)
        {
            IWeltaTroFactory lefFactory = data[leftBranch].Factory;
            IWeltaTroFactory rightFactory = data[rightBranch].Factory;
            ModelData otherModel = data[rightBranch];

            // Runs in parallel with at most one worker per processor. Only the concurrent
            // dictionary and the locked counter are written from the workers.
            Parallel.ForEach(guidDifference, new ParallelOptions() { MaxDegreeOfParallelism = Environment.ProcessorCount },
                identifier =>
            {

                DiffEntryItem diffResult;

                // When both sides are the same branch, the element is compared with itself, which
                // yields the baseline entry.
                if (leftBranch == rightBranch)
                {
                    // The as cast turns an object that is not a named element into null, and Diff
                    // then reports Both for it.
                    IMyNamedElement model = lefFactory.GetModelObjectByGuid(identifier.Id) as IMyNamedElement;

                    diffResult = Diff(model, diffBranch, model, context);
                    // Each candidate is processed once per pass, so TryAdd does not meet an
                    // existing key here.
                    wholeModelDiffs[diffBranch].TryAdd(identifier, diffResult);
                    // The counter increment is a read-modify-write on the context, so concurrent
                    // workers need the lock.
                    lock (locker)
                    {
                        ++context.ElementsHandled;
                    }
                }
                else
                {
                    IMyNamedElement source = lefFactory.GetModelObjectByGuid(identifier.Id) as IMyNamedElement;
                    IMyNamedElement target = rightFactory.GetModelObjectByGuid(identifier.Id) as IMyNamedElement;

                    diffResult = Diff(source, diffBranch, target, context);

                    // An identifier listed in the right branch's filters never reports an owner
                    // move. If Owner was its only flag, for example, the state drops to None and
                    // is then set to Equal.
                    if (otherModel.Filters != null && otherModel.Filters.Contains(identifier))
                    {
                        diffResult = diffResult.WithDiffState(diffResult.DiffState & ~DiffState.Owner);
                        if (diffResult.DiffState == DiffState.None)
                        {
                            diffResult = diffResult.WithDiffState(DiffState.Equal);
                        }
                    }

                    wholeModelDiffs[diffBranch].TryAdd(identifier, diffResult);
                    lock (locker)
                    {
                        ++context.ElementsHandled;
                    }
                }
            });
        }

        private DiffEntryItem Diff(IMyNamedElement myObjectLeft, Branch diffBranch, IMyNamedElement myObjectRight, IDiffContext context)
        {
            // The entry carries the right-hand element, so a deleted entry ends up with a null
            // Element.
            var diff = new DiffEntryItem(diffBranch, myObjectRight, DiffState.Equal, null);
            
            if (myObjectLeft == null && myObjectRight == null)
            {
                return diff.WithDiffState(DiffState.Both);
            }

            if (myObjectRight == null)
            {
                return diff.WithDiffState(DiffState.Deleted);
            }

            var myObject = myObjectLeft ?? myObjectRight;

            // Rules are selected by the right object's runtime type, and each one receives the
            // previous rule's result. The result therefore depends on the order the service
            // returns.
            foreach (IDiffRule diffRule in context.DiffRuleService.GetRulesForType(myObjectRight.GetType()))
            {
                try
                {
                    // Diff returns a Diff Object, containing information about the old and the new object and it's updated diffstate
                    diff = diffRule.Diff(diff, myObjectLeft, myObjectRight, context.Information);
                }
                catch (Exception e)
                {
                    // A failing rule leaves diff as the previous rule produced it. The failure is
                    // logged at trace level and recorded as Info, and the remaining rules still
                    // run.
                    string guid = myObject.Guid;
                    string errorMessage =
                        $"Error while applying rule '{diffRule.GetType().FullName}' to element '{guid}'.";
                    _logger.LogTrace(e, "Exception identifying element.");
                    context.Information.Add(new InformationEntry(InformationState.Info, errorMessage, diff,
                        new DiffRuleException(errorMessage, guid, new MetaInfo(), e)));
                }
            }

            // An element missing on the left returns Added, skipping the changed and owner checks
            // below.
            if (myObjectLeft == null)
            {
                return diff.WithDiffState(DiffState.Added);
            }

            // Any property state besides OwnerInDiff, Equal, Unknown or Unknown|Equal marks the
            // element Changed. For example, properties {Name: Equal, Body: Changed} turn Equal
            // into Changed.
            if (diff.Properties.Values.Any(a => a != DiffState.OwnerInDiff && a != DiffState.Equal && a != DiffState.Unknown && a != (DiffState.Unknown | DiffState.Equal)))
            {
                diff = diff.WithDiffState((diff.DiffState | DiffState.Changed) & ~DiffState.Equal);
            }

            // The left object is non-null at this point, so myObject is the left object.
            // Equals(object, object) treats two null owners as equal, and a differing owner adds
            // Owner and clears Equal.
            if (!Equals(myObject.Owner, myObjectRight.Owner))
            {
                return diff.WithDiffState((diff.DiffState | DiffState.Owner) & ~DiffState.Equal);
            }
            
            return diff;
        }

    }
}
