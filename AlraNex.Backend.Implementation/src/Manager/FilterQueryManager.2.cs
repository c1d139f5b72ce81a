/*
 * Filters and queries the changed elements and diagrams of the active merge session. It builds and
 * caches a tree whitelist that gives each tree entry a visibility count per branch. Search queries
 * run through ImpactedElementsQueryHelper and are then sorted and paginated. It also collects the
 * sub-elements to show for a query. All state comes from the shared Context and its
 * SessionFileManager. Whitelist creation runs under a private lock, and the result is stored back
 * into the Context, so a repeated identical query returns the cached entry.
 */
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Utils;
using AlraNex.Backend.Implementation.Controllers;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.WeltaTro.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlraNex.Backend.Implementation.Manager
{
    public class FilterQueryManager
    {
        /// <summary>
        /// Bit mask ANDed with an entry's DiffState for one branch in
        /// BubbleUpDetermineDefaultVisbility; any overlapping bit makes the entry count itself as
        /// visible.
        /// </summary>
        private const int FilterDiffStates = 28;

        private readonly Context mw;
        private SessionFileManager mx;
        /// <summary>
        /// Lock object for GetTreeWhitelist, so the cache lookup, the build and the store into the
        /// Context happen as one step.
        /// </summary>
        private readonly object mv = new object();

        public FilterQueryManager(Context context)
        {
            mw = context;
            mx = context.SessionFileManager;
        }

        /// <summary>
        /// Runs the element query with visibility determination and keeps only the set of matched
        /// guids, dropping the sorted and paginated lists.
        /// </summary>
        public HashSet<string> GetQueriedElements(ImpactedElementsQuery elementsQuery)
        {
            var mQueryResult = GetImpactedElementsBySearchQuery(elementsQuery, true);
            return mQueryResult.MatchedEntries;
        }

        public HashSet<string> GetQueriedDiagrams(ImpactedElementsQuery diagramsQuery, ImpactedDiagramsMode diagramMode = ImpactedDiagramsMode.ShowDiagramsOnly)
        {
            var mQueryResult = GetImpactedDiagramsBySearchQuery(diagramsQuery, true, diagramMode);
            return mQueryResult.MatchedEntries;
        }


        /// <summary>
        /// An entry is excluded if a whitelist exists and lacks its guid, if any of its branch
        /// elements is a connector end, or in branch-A-only mode. A null whitelist or null
        /// Whitelist makes the first test yield null rather than false, so that clause never
        /// excludes.
        /// </summary>
        public bool IsExcludedFromTrees(MergeEntry mergeEntry, TreeFilterDataEntry treeWhitelist)
        {
            return
                treeWhitelist?.Whitelist?.Contains(mergeEntry.Guid) == false ||
                IsFilteredForNonSharedElements(mergeEntry) ||
                IsExcludedFromTreesOnlyBranchAChange(mergeEntry);
        }

        private bool IsExcludedFromTreesOnlyBranchAChange(MergeEntry mergeEntry)
        {
            // Only applies when the context shows branch A alone; entries whose element does not
            // exist in branch A are hidden then.
            return mw.ShowOnlyBranchA && mergeEntry.DiffState[Branch.A].HasFlag(DiffState.Nonexistence);
        }

        private bool IsFilteredForNonSharedElements(MergeEntry mergeEntry)
        {
            // Checks the elements of every branch, so one connector end in any branch is enough to
            // exclude the entry.
            return mergeEntry.Elements.Values.Any(mme => mme is IMyConnectorEnd);
        }

        /// <summary>
        /// Null queries are replaced with defaults and their Mode is forced. The passed query
        /// objects are changed in place: Mode, IncludeAllChildElements and, when a search runs,
        /// Keys.
        /// </summary>
        public TreeFilterDataEntry GetTreeWhitelist(ImpactedElementsQuery elementsQuery, ImpactedElementsQuery diagramsQuery)
        {
            elementsQuery ??= new();
            diagramsQuery ??= new();
            elementsQuery.Mode = QueryMode.Element;
            diagramsQuery.Mode = QueryMode.Diagram;


            lock (mv)
            {
                var mPreMergeContext = mw.GetActivePreMergeContext();


                // Null query strings become empty, and trailing whitespace is dropped before the
                // cache key is built.
                string mTrimedQueryElementsString = elementsQuery.QueryString?.TrimEnd() ?? "";
                string mTrimedQueryDiagramsString = diagramsQuery.QueryString?.TrimEnd() ?? "";
                // The cache key is taken from the trimmed query strings and their display flags, so
                // queries differing only in trailing whitespace reuse the cached entry.
                string mNewGuid = GuidGenerator.GetGuid(
                    elementsQuery.DisplayFlags.HideGraphicalChanges + "|" + elementsQuery.DisplayFlags.OnlyMatchingChildElements + "|" + mTrimedQueryElementsString,
                    diagramsQuery.DisplayFlags.HideGraphicalChanges + "|" + diagramsQuery.DisplayFlags.OnlyMatchingChildElements + "|" + mTrimedQueryDiagramsString);
                var mTreeFilterDataEntry = mw.GetTreeWhitelist();
                // On a cache hit the stored entry is returned as is, and nothing below runs.
                if (mTreeFilterDataEntry?.FilterId == mNewGuid)
                {
                    return mTreeFilterDataEntry;
                }

                // A side counts as having no search only if its text is empty and graphical
                // changes are not hidden; OnlyMatchingChildElements alone does not make it a
                // search.
                bool mNoSearchQueryElements = string.IsNullOrEmpty(mTrimedQueryElementsString) && !elementsQuery.DisplayFlags.HideGraphicalChanges;
                bool mNoSearchQueryDiagrams = string.IsNullOrEmpty(mTrimedQueryDiagramsString) && !diagramsQuery.DisplayFlags.HideGraphicalChanges;
                bool mNoQueryElementsAndDiagrams = mNoSearchQueryElements && mNoSearchQueryDiagrams;

                HashSet<string> mElementsInTree = new();

                // The helper reads IncludeAllChildElements, so it is derived from
                // OnlyMatchingChildElements before the queries run.
                elementsQuery.DisplayFlags.IncludeAllChildElements = !elementsQuery.DisplayFlags.OnlyMatchingChildElements;
                diagramsQuery.DisplayFlags.IncludeAllChildElements = !diagramsQuery.DisplayFlags.OnlyMatchingChildElements;
                Dictionary<string, TinyKeyValueList<ulong>> mWhitelist;


                // With no search on either side, every merge graph vertex goes into the tree.
                // Without a pre-merge context the set stays empty.
                if (mNoQueryElementsAndDiagrams)
                {
                    if (mPreMergeContext != null)
                    {
                        mElementsInTree.UnionWith(mPreMergeContext.MergeGraph.Vertices.Select(v => v.Guid));
                    }
                }
                else
                {
                    // Keys is reset to an empty list, which the key filter in the search methods
                    // treats as "search all changed entries".
                    elementsQuery.Keys = new List<string>();
                    var mQueryResult = GetImpactedElementsBySearchQuery(elementsQuery, true);
                    mElementsInTree.UnionWith(mQueryResult.ElementsInTree);
                    diagramsQuery.Keys = new List<string>();
                    var mResultDiagrams = GetImpactedDiagramsBySearchQuery(diagramsQuery, true);
                    mElementsInTree.UnionWith(mResultDiagrams.ElementsInTree);
                    if (mPreMergeContext != null)
                    {
                        HashSet<string> mUpstreamNeededToBuildTrees = new();
                        // For every entry already in the tree, sources of incoming graph edges are
                        // collected transitively, so the tree can connect them; they are added
                        // only after the loop, so the set is not changed while it is enumerated.
                        foreach (string mImportant in mElementsInTree)
                        {
                            AddUpstreamNeededToBuildTrees(mImportant, mPreMergeContext.MergeGraph, mElementsInTree, mUpstreamNeededToBuildTrees);
                        }

                        mElementsInTree.UnionWith(mUpstreamNeededToBuildTrees);
                    }
                }

                if (mPreMergeContext != null)
                {
                    // Visibility is computed for branches A and B only; Base serves as the
                    // comparison view inside CreateWhitelist.
                    mWhitelist = CreateWhitelist(mPreMergeContext, mElementsInTree, Branch.A, Branch.B);
                }
                else
                {
                    // Without a pre-merge context, each tree guid gets a TinyKeyValueList built
                    // with 0, and no per-branch visibility is computed.
                    mWhitelist = mElementsInTree.ToDictionary(s => s, _ => new TinyKeyValueList<ulong>(0));
                }

                var mEntry = new TreeFilterDataEntry(mNewGuid, mWhitelist, elementsQuery, diagramsQuery);
                // Storing the entry under its key is what lets the next call with the same trimmed
                // strings and flags return at the cache check.
                mw.SetTreeWhitelist(mEntry);
                return mEntry;
            }
        }

        /// <summary>
        /// The result holds exactly the guids in mElementsInTree. For each branch, every root of
        /// the branch's filtered view that has a merge graph vertex starts a recursive visibility
        /// pass against the Base filtered view. Guids that no pass reaches keep their initial
        /// lists.
        /// </summary>
        private Dictionary<string, TinyKeyValueList<ulong>> CreateWhitelist(IPreMergeContext mContext, IReadOnlyCollection<string> mElementsInTree, params Branch[] branches)
        {
            var result = mElementsInTree.ToDictionary(s => s, _ => new TinyKeyValueList<ulong>(branches.Length));
            var mergeGraph = mContext.MergeGraph;

            foreach (var mBranch in branches)
            {
                IModelView oldv = mContext.ModelDataCollection[Branch.Base].FilteredView;
                IModelView newv = mContext.ModelDataCollection[mBranch].FilteredView;

                foreach (var mRootNode in newv.GetRootIdentifiers())
                {
                    // Roots without a merge graph vertex are skipped, along with their whole
                    // subtree.
                    if (mergeGraph.VertexDictionary.TryGetValue(mRootNode.Id, out MergeEntry mRootMergeEntry))
                    {
                        BubbleUpDetermineDefaultVisbility(oldv, newv, mRootMergeEntry, mElementsInTree, mBranch, mContext.MergeGraph, result);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Post-order recursion. An entry's visibility is the sum of its owned children's results,
        /// plus 1 for each owned element that was removed relative to Base and is in the tree, plus
        /// 1 for itself if flagged or modified. Example: a modified entry with children of
        /// visibility 1 and 2 and one removed child in the tree gives 1+2+1+1 = 5; if one child is
        /// a connector end, it becomes 1.
        /// </summary>
        private ulong BubbleUpDetermineDefaultVisbility(IModelView oldView, IModelView newView, MergeEntry mergeEntry, IReadOnlyCollection<string> elementsInTree, Branch branch, MergeGraph mergeGraph, Dictionary<string, TinyKeyValueList<ulong>> whitelist)
        {
            ulong overallVisibility = 0;
            bool containsConnectorEnd = false;

            IMyNamedElement mme = mergeEntry.Elements[branch] as IMyNamedElement;

            // Entries outside the tree contribute 0, are not written to the whitelist and their
            // owned elements are not visited.
            if (!elementsInTree.Contains(mergeEntry.Guid)) {
                return 0;
            }
            // If the branch element is missing or not an IMyNamedElement, children are not walked
            // and only the entry's own visibility counts.
            if (mme != null)
            {
                HashSet<Identifier> mmeOld = new();
                // With no Base element there is nothing to compare, so no owned element counts as
                // removed.
                if (mergeEntry.Elements[Branch.Base] != null) {
                    mmeOld = new(oldView.GetOwned(mergeEntry.Guid));
                }
                var mmeNew = newView.GetOwned(mergeEntry.Guid).ToList();
                mmeOld.ExceptWith(mmeNew); //EA / Mms tracks deletes. In case of removal, old might have elements which do not belong to the new model state anymore

                foreach (Identifier mGuid in mmeNew)
                {
                    // Owned identifiers without a merge graph vertex are ignored.
                    if (mergeGraph.VertexDictionary.TryGetValue(mGuid.Id, out MergeEntry? mEntry))
                    {
                        var mVisibilityOfChild = BubbleUpDetermineDefaultVisbility(oldView, newView, mEntry, elementsInTree, branch, mergeGraph, whitelist);
                        var mElement = mEntry.Elements[branch];
                        if (mElement is IMyConnectorEnd)
                        {
                            containsConnectorEnd = true;
                        }
                        overallVisibility += mVisibilityOfChild;
                    }
                }


                foreach (Identifier mGuid in mmeOld)
                {
                    // Removed children are not recursed into; each one in the tree is set to 1
                    // directly and adds 1 to the parent.
                    if (elementsInTree.Contains(mGuid.Id))
                    {
                        MergeEntry mEntry = mergeGraph.VertexDictionary[mGuid.Id];
                        if (mEntry != null)
                        {
                            // Indexing cannot miss here, because the whitelist was created with a
                            // key for every guid in elementsInTree.
                            whitelist[mGuid.Id][branch] = 1;
                            overallVisibility++;
                        }
                    }
                }
            }

            // Self visibility is 1 if the branch DiffState shares a bit with FilterDiffStates or
            // the entry is modified in this branch, otherwise 0.
            ulong selfVisibility = (ulong)(((int)mergeEntry.DiffState[branch] & FilterDiffStates) != 0 || mergeEntry.IsBranchModified(branch) ? 1 : 0);
            ulong resultingVisibility = overallVisibility + selfVisibility;
            // An entry owning a connector end is capped at 1, however many visible descendants it
            // has.
            if (containsConnectorEnd) {
                resultingVisibility = Math.Min(resultingVisibility, 1);
            }
            // The key exists because entries outside elementsInTree returned earlier.
            whitelist[mergeEntry.Guid][branch] = resultingVisibility;
            return resultingVisibility;
        }

        /// <summary>
        /// Depth-first walk up incoming edges. Null sources and sources already in the tree are
        /// skipped, and refReachable.Add doubles as the visited set, so cycles and shared ancestors
        /// are handled once. Recursion depth grows with the length of the ancestor chain.
        /// </summary>
        private void AddUpstreamNeededToBuildTrees(string guid, MergeGraph graph, ISet<string> inTrees, HashSet<string> refReachable)
        {
            var incomingEdges = graph.InEdges(guid);

            foreach (var edge in incomingEdges)
            {
                var source = edge.Source;

                if (source == null)
                {
                    continue;
                }

                if (inTrees.Contains(source.Guid))
                {
                    continue;
                }

                if (!refReachable.Add(source.Guid))
                {
                    continue;
                }

                AddUpstreamNeededToBuildTrees(source.Guid, graph, inTrees, refReachable);
            }
        }

        /// <summary>
        /// A null or empty Keys searches every changed element; otherwise only entries whose guid
        /// is listed. If the context returns no changed elements, the list is null and an empty
        /// QueryResult comes back.
        /// </summary>
        public QueryResult GetImpactedElementsBySearchQuery(ImpactedElementsQuery query, bool determineVisibles = false)
        {
            var entriesToSearch = mw
                .GetChangedElements()?
                .Where(c => query.Keys == null || query.Keys.Count == 0 || query.Keys.Contains(c.Guid))
                .ToList();

            return EvaluateChangedEntryQueryMatches(query, entriesToSearch, determineVisibles, ImpactedDiagramsMode.ShowDiagramsOnly);
        }

        /// <summary>
        /// Same key filtering as for elements, but over changed diagrams, and the caller's diagram
        /// mode is passed on.
        /// </summary>
        public QueryResult GetImpactedDiagramsBySearchQuery(ImpactedElementsQuery query, bool determineVisibles = false, ImpactedDiagramsMode diagramsMode = ImpactedDiagramsMode.ShowDiagramsOnly)
        {
            var entriesToSearch = mw
                .GetChangedDiagrams()?
                .Where(c => query.Keys == null || query.Keys.Count == 0 || query.Keys.Contains(c.Guid))
                .ToList();

            return EvaluateChangedEntryQueryMatches(query, entriesToSearch, determineVisibles, diagramsMode);
        }

        private QueryResult EvaluateChangedEntryQueryMatches(ImpactedElementsQuery query, List<IChangeVm> entriesToSearch, bool determineVisibles = false, ImpactedDiagramsMode diagramsMode = ImpactedDiagramsMode.ShowDiagramsOnly)
        {
            var mSessionFile = mx.GetActiveSessionContext();
            var mPreMergeContext = mw.GetActivePreMergeContext();

            QueryResult mQueryResult = new QueryResult();
            if (query == null || entriesToSearch == null)
            {
                return mQueryResult;
            }

            // Sub-elements are queried only for diagram queries in
            // ShowDiagramsWithImpactedElements mode.
            bool mQueryForSubElements = query.Mode == QueryMode.Diagram && diagramsMode == ImpactedDiagramsMode.ShowDiagramsWithImpactedElements;
            // A copy, so dropping graphical-only changes does not alter the list kept as
            // OriginalEntries.
            List<IChangeVm> mSubEntriesToSearch = new List<IChangeVm>(entriesToSearch);
            if (query.DisplayFlags.HideGraphicalChanges)
            {
                mSubEntriesToSearch.RemoveAll(f => f.OnlyGraphicalChanges);
            }

            // Without an active session, no entry counts as reviewed.
            var mReviewedElements = mSessionFile?.ReviewedElements ?? new HashSet<string>();

            foreach (var mSubEntry in mSubEntriesToSearch)
            {
                // The Reviewed flag is written onto the view models themselves; graphical-only
                // entries removed above keep whatever flag they had.
                mSubEntry.Reviewed = mReviewedElements.Contains(mSubEntry.Guid);
            }

            mQueryResult.OriginalEntries = entriesToSearch;
            // The helper returns the changed entries and fills the visible, matched, represented
            // and in-tree guid sets through out parameters.
            mQueryResult.ChangedEntries = ImpactedElementsQueryHelper.FilterChangedElementsByQuery(
                mPreMergeContext,
                mSubEntriesToSearch,
                query,
                mQueryForSubElements,
                mReviewedElements,
                determineVisibles,
                out mQueryResult.VisibleEntries,
                out mQueryResult.MatchedEntries,
                out mQueryResult.RepresentedEntries,
                out mQueryResult.ElementsInTree);

            // Sorting happens before pagination, so page boundaries follow the requested order.
            mQueryResult.ChangedEntries.Sort(new ChangeVmSort(query.Sort));

            // Example: Index 20 with ItemsPerPage 10 yields entries 20 to 29; ItemsPerPage 0
            // yields every entry from Index on.
            mQueryResult.PaginatedEntries = mQueryResult.ChangedEntries
                .Skip(query.Index)
                .Take(query.ItemsPerPage == 0 ? int.MaxValue : query.ItemsPerPage)
                .ToList();

            // Only the entries on the current page get MatchesQuery set.
            mQueryResult.PaginatedEntries.ForEach(f => f.MatchesQuery = mQueryResult.MatchedEntries.Contains(f.Guid));

            return mQueryResult;
        }

        /**
         * fills in all direct sub-elements of results that match the quey
         * using ChangedDiagramsVms for this is more suitable as it also recognizes graphical changes
         * VM: ViewModel
         */
        public List<IChangeVm> GetSubElements(ImpactedElementsQuery query)
        {
            var mMergeEntryLookup = mw.GetMergeEntriesList();
            var mPreMergeContext = mw.GetActivePreMergeContext();
            var allDiagrams = mw.GetDiagramsWithElement();

            var mSubElementsList = new List<IChangeVm>();

            var mQueryResultDiagrams = GetImpactedDiagramsBySearchQuery(query, true);

            var mQueryResultElements = GetImpactedElementsBySearchQuery(query, true);

            // The element results are merged into the diagram result in place, so mCombinedResults
            // and mQueryResultDiagrams are one object.
            mQueryResultDiagrams.UnionMatchesWith(mQueryResultElements);
            var mCombinedResults = mQueryResultDiagrams;

            // Order matters: each step removes any view model with the same guid before adding its
            // own, so later steps replace earlier ones. The last step carries over the
            // MatchesQuery value of the entry it replaces.
            AddIndirectlyContainedSubEntries(mQueryResultDiagrams, mMergeEntryLookup, mPreMergeContext, allDiagrams, mSubElementsList);
            AddOwnedElementsAndDiagramsByGuid(query, mCombinedResults, mMergeEntryLookup, mPreMergeContext, allDiagrams, mSubElementsList);
            AddOtherVisibleElementsInQueriedDiagrams(query, mCombinedResults, mMergeEntryLookup, mPreMergeContext, allDiagrams, mSubElementsList);

            return mSubElementsList;
        }

        private void AddIndirectlyContainedSubEntries(QueryResult mQueryResultDiagrams, IDictionary<string, MergeEntry> mMergeEntryLookup, IPreMergeContext? mPreMergeContext, Dictionary<string, List<string>> allDiagrams, List<IChangeVm> mSubElementsList)
        {
            // Represented entries that are not themselves in the changed list are added, so they
            // can be shown as changed.
            foreach (var mMerged in mQueryResultDiagrams.RepresentedEntries)
            {
                if (mQueryResultDiagrams.ChangedEntries.Any(c => c.Guid == mMerged))
                {
                    continue; // already part of the search result list, no need to look for it elsewhere to reveal it as changed
                }

                if (!mMergeEntryLookup.TryGetValue(mMerged, out var mMergeEntry) || mMergeEntry == null)
                {
                    continue; // nothing can be found for this Guid
                }

                var mNewVm = new ChangedElementsVm(mMergeEntry, mPreMergeContext, allDiagrams);
                // Removing before adding keeps at most one view model per guid in the list.
                mSubElementsList.RemoveAll(c => c.Guid == mNewVm.Guid);
                mSubElementsList.Add(mNewVm);
            }
        }

        /**
         * for this we need the Merge Entry as HavingModelElementCollection contains the guids of stereotype and own values
         */
        private void AddOwnedElementsAndDiagramsByGuid(ImpactedElementsQuery query, QueryResult mQueryResultElements, IDictionary<string, MergeEntry> mMergeEntryLookup, IPreMergeContext? mPreMergeContext, Dictionary<string, List<string>> allDiagrams, List<IChangeVm> mSubElementsList)
        {
            // A null Keys adds nothing, and an empty list adds nothing either.
            if (query.Keys == null)
            {
                return;
            }

            foreach (var mQueryResult in query.Keys)
            {
                // A key is kept if it matched itself or if query.Key is among the matches.
                if (!mQueryResultElements.MatchedEntries.Contains(mQueryResult) && !mQueryResultElements.MatchedEntries.Contains(query.Key))
                {
                    continue;
                }

                if (!mMergeEntryLookup.TryGetValue(mQueryResult, out var mMergeEntry) || mMergeEntry == null)
                {
                    continue; // nothing can be found for this Guid
                }

                var mNewVm = new ChangedElementsVm(mMergeEntry, mPreMergeContext, allDiagrams);
                // MatchesQuery is recomputed here, so a key kept only because query.Key matched is
                // marked as not matching.
                mNewVm.MatchesQuery = mQueryResultElements.MatchedEntries.Contains(mNewVm.Guid);
                mSubElementsList.RemoveAll(c => c.Guid == mNewVm.Guid);
                mSubElementsList.Add(mNewVm);
            }
        }

        /**
         * this part finds all elements in a diagram that are relevant to display
         * though they don't contain matches for the the provided queries
         * all Elements within a Diagram that are a Node or Edge are considered relevant
         */
        private void AddOtherVisibleElementsInQueriedDiagrams(ImpactedElementsQuery query, QueryResult mQueryResultElements, IDictionary<string, MergeEntry> mMergeEntryLookup, IPreMergeContext? mPreMergeContext, Dictionary<string, List<string>> allDiagrams, List<IChangeVm> mSubElementsList)
        {
            foreach (var mCurrentElement in mQueryResultElements.VisibleEntries)
            {
                // A visible entry is kept only if one of its graph edges or graph nodes refers to
                // a model element that matched, or if query.Key matched. Entries with neither are
                // skipped.
                if (mMergeEntryLookup.TryGetValue(mCurrentElement, out var mMergeEntry) && mMergeEntry != null)
                {
                    //we don't want to show all diagrammed elements
                    //if they can't be shown as part of a diagram, we don't want to
                    if (!mMergeEntry.Elements.Values.OfType<IMyGraphEdge>().Any(x => x.Element != null && (mQueryResultElements.MatchedEntries.Contains(x.Element.Guid) || mQueryResultElements.MatchedEntries.Contains(query.Key))))
                    {
                        if (!mMergeEntry.Elements.Values.OfType<IMyGraphNode>().Any(x => x.Element != null && (mQueryResultElements.MatchedEntries.Contains(x.Element.Guid) || mQueryResultElements.MatchedEntries.Contains(query.Key))))
                        {
                            continue;
                        }
                    }

                    var mNewVm = new ChangedElementsVm(mMergeEntry, mPreMergeContext, allDiagrams);
                    // If an earlier step already added this guid, its MatchesQuery value is copied
                    // before the old view model is replaced.
                    var mVmToMigrateDiagram = mSubElementsList.Find(c => c.Guid == mNewVm.Guid);
                    if (mVmToMigrateDiagram != null)
                    {
                        mNewVm.MatchesQuery = mVmToMigrateDiagram.MatchesQuery;
                    }

                    mSubElementsList.RemoveAll(c => c.Guid == mNewVm.Guid);
                    mSubElementsList.Add(mNewVm);
                }
            }
        }
    }
}
