/*
 * Builds filtered views of the changed elements and diagrams of the active merge for impact
 * analysis, and computes the tree whitelist that decides which merge entries stay in the trees.
 * Query calls take the changed view models from the Context, narrow them by key, hide
 * graphical-only changes on request, mark reviewed items, hand filtering to
 * ImpactedElementsQueryHelper, then sort and page the result. GetTreeWhitelist merges the element
 * and diagram results, adds the in-edge sources of matched entries, counts visible changes per
 * branch over the owned-element tree, and caches the result in the Context under a key built from
 * the queries. GetSubElements runs both queries and merges represented, keyed and visible entries
 * into one list with one entry per GUID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.DataContracts.Utils;
using AlraNex.Backend.Implementation.Controllers;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.Backend.DataContracts.Models;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Backend.Implementation.Manager
{
	public class FilterQueryManager
	{
		private readonly Context _context;
		/// <summary>
		/// Guards only GetTreeWhitelist, so that reading the cached whitelist, computing it and
		/// storing it happen as one step when calls overlap.
		/// </summary>
		private readonly object _filterLock = new();
		private SessionFileManager _sessionFileManager;

		#region Constructor

		public FilterQueryManager(Context context)
		{
			this._context = context;
			// The session file manager is read once here, so later queries use the instance the
			// context held at construction.
			this._sessionFileManager = context.SessionFileManager;
		}

		#endregion

		/// <summary>
		/// <para>
		/// The general compare method for impact analysis. The given query gets a query string which addresses all changed elements.
		/// All changed elements matching the query get returned.
		/// </para>
		/// </summary>
		/// <returns>It returns a set with GUIDs of <see cref="MergeEntry"/>s.</returns>
		public HashSet<string> GetQueriedElements(ImpactedElementsQuery elementsQuery)
		{
			// Only the matched GUIDs are kept; visible, represented and paginated data of the
			// result are dropped.
			return this.GetImpactedElementsBySearchQuery(elementsQuery, true).MatchedEntries;
		}

		/// <summary>
		/// <para>
		/// The general compare method for impact analysis. The given query gets a query string which addresses all changed diagrams.
		/// All changed diagrams matching the query get returned.
		/// </para>
		/// </summary>
		/// <returns>It returns a set with GUIDs of <see cref="MergeEntry"/>s.</returns>
		public HashSet<string> GetQueriedDiagrams(ImpactedElementsQuery diagramsQuery, ImpactedDiagramsMode diagramMode = ImpactedDiagramsMode.Default)
		{
			// Same as GetQueriedElements, but over changed diagrams, so the diagram mode can
			// switch to highlight-only filtering.
			return this.GetImpactedDiagramsBySearchQuery(diagramsQuery, true, diagramMode).MatchedEntries;
		}

		/// <summary>
		/// Returns true if the element should get excluded out of the trees.
		/// </summary>
		public bool IsExcludedFromTrees(MergeEntry mergeEntry, TreeFilterDataEntry treeWhitelist)
		{
			// Any one of the three tests is enough to hide the entry; a null whitelist never hides
			// by itself.
			return IsExcludedByWhitelist(mergeEntry, treeWhitelist)
			       || IsStereotypeApplication(mergeEntry)
			       || ShouldHideInBranchA(mergeEntry);
		}

		private bool ShouldHideInBranchA(MergeEntry mergeEntry)
		{
			// With the single-branch view on, entries whose state in branch A carries the B flag
			// are hidden.
			return _context.ShowOnlyBranchA && mergeEntry.DiffState[Branch.A].HasFlag(DiffState.B);
		}

		private bool IsStereotypeApplication(MergeEntry mergeEntry)
		{
			return mergeEntry.Elements.Values.Any(m => m is IStereotypeApplication);
		}

		private bool IsExcludedByWhitelist(MergeEntry mergeEntry, TreeFilterDataEntry treeWhitelist)
		{
			// A null filter or a null Whitelist gives null, which is not false, so only a present
			// whitelist lacking the GUID excludes the entry.
			return treeWhitelist?.Whitelist?.Contains(mergeEntry.Guid) == false;
		}

		/// <summary>
		/// <para>
		/// The general compare method for impact analysis. The given queries get each a query string.
		/// The union of the items of both queries will be displayed.
		/// </para>
		/// <para>
		/// The result of the last calculation is cached in the <see cref="Context"/> and reused as long as the queries don't change.
		/// </para>
		/// </summary>
		/// <returns>It returns a filter data object to filter each element in the tree with performance in mind.</returns>
		public TreeFilterDataEntry GetTreeWhitelist(ImpactedElementsQuery elementsQuery, ImpactedElementsQuery diagramsQuery)
		{
			// Null queries become empty ones, and the modes are written onto the caller's objects,
			// which later steps also change (Keys, IncludeAllChildElements).
			elementsQuery ??= new ImpactedElementsQuery();
			diagramsQuery ??= new ImpactedElementsQuery();
			elementsQuery.Mode = QueryMode.Elements;
			diagramsQuery.Mode = QueryMode.Diagrams;
			lock (_filterLock)
			{
				var mergeContext = this._context.GetActivePreMergeContext();
				var processedQuery = elementsQuery.QueryString?.TrimEnd() ?? "";
				var processedDiagramQuery = diagramsQuery.QueryString?.TrimEnd() ?? "";
				// The cache key is built from the two trimmed query strings and their display flags.
				// Trailing whitespace therefore gives the same key and returns the cached whitelist.
				var filterId = GuidGenerator.GetGuid(
					elementsQuery.DisplayFlags.HideGraphicalChanges + "|" + elementsQuery.DisplayFlags.OnlyMatchingChildElements + "|" + processedQuery,
					diagramsQuery.DisplayFlags.HideGraphicalChanges + "|" + diagramsQuery.DisplayFlags.OnlyMatchingChildElements + "|" + processedDiagramQuery);
				// A cache hit returns the stored entry itself, so callers share one instance until
				// the key changes.
				var cachedTreeFilter = this._context.GetTreeWhitelist();
				if (cachedTreeFilter?.FilterId == filterId)
					return cachedTreeFilter;
				// A query counts as empty only if its text is blank and graphical changes are not
				// hidden, since hiding them filters the tree on its own.
				var emptyQuery = string.IsNullOrEmpty(processedQuery) && !elementsQuery.DisplayFlags.HideGraphicalChanges;
				var emptyDiagramQuery = string.IsNullOrEmpty(processedDiagramQuery) && !diagramsQuery.DisplayFlags.HideGraphicalChanges;
				var unchangedTree = emptyQuery && emptyDiagramQuery;

				var guidWhitelist = new HashSet<string>();
				// Set after the cache key is built; the key already holds
				// OnlyMatchingChildElements, from which this flag is derived.
				elementsQuery.DisplayFlags.IncludeAllChildElements = !elementsQuery.DisplayFlags.OnlyMatchingChildElements;
				diagramsQuery.DisplayFlags.IncludeAllChildElements = !diagramsQuery.DisplayFlags.OnlyMatchingChildElements;
				if (unchangedTree)
				{
					// With no filter every vertex of the merge graph is whitelisted; with no
					// active merge context the whitelist stays empty.
					if (mergeContext is not null)
						guidWhitelist.UnionWith(mergeContext.MergeGraph.Vertices.Select(m => m.Guid));
				}
				else
				{
					// Empty keys make the query run over all changed entries, not over a key
					// subset left from an earlier call.
					elementsQuery.Keys = [];
					var cachedQueryResult = this.GetImpactedElementsBySearchQuery(elementsQuery, true);
					guidWhitelist.UnionWith(cachedQueryResult.ElementsInTree);
					diagramsQuery.Keys = [];
					var cachedDiagramQueryResult = this.GetImpactedDiagramsBySearchQuery(diagramsQuery, true);
					guidWhitelist.UnionWith(cachedDiagramQueryResult.ElementsInTree);

					if (mergeContext is not null)
					{
						// Sources are gathered in a separate set because adding to guidWhitelist
						// while enumerating it would throw; they are merged after the loop.
						var unmatchedGuidsInTree = new HashSet<string>();
						foreach (var label in guidWhitelist)
							AddChildrenRecursively(label, mergeContext.MergeGraph, guidWhitelist, unmatchedGuidsInTree);
						guidWhitelist.UnionWith(unmatchedGuidsInTree);
					}
				}

				Dictionary<string, TinyKeyValueList<ulong>> fullWhitelist;

				// Without a merge context there is no model to count over, so each GUID gets an
				// empty count list.
				if(mergeContext is not null)
					fullWhitelist = GetTinyWhitelistDictionary(mergeContext,guidWhitelist,Branch.A, Branch.B);
				else
					fullWhitelist = guidWhitelist.ToDictionary(m=>m, m=>new TinyKeyValueList<ulong>(0));

				var result = new TreeFilterDataEntry(filterId, fullWhitelist, elementsQuery, diagramsQuery);
				this._context.SetTreeWhitelist(result);
				return result;
			}
		}

		/// <summary>
		/// Creates one count list per whitelisted GUID with room for each branch, then walks each
		/// branch's filtered model from its roots and fills the counts.
		/// </summary>
		private Dictionary<string, TinyKeyValueList<ulong>> GetTinyWhitelistDictionary(IPreMergeContext mergeContext, IReadOnlyCollection<string> whitelist, params Branch[] branches)
		{
			var merge = mergeContext.MergeGraph;
			var result = whitelist.ToDictionary(m => m, m=>new TinyKeyValueList<ulong>(branches.Length));

			foreach (var branch in branches)
			{
				// The base model is needed in every pass to find children that exist in base but
				// were removed in the branch.
				var baseModel = mergeContext.ModelDataCollection[Branch.Base].FilteredView;
				var targetModel = mergeContext.ModelDataCollection[branch].FilteredView;
				var roots = targetModel.GetRootIdentifiers();
				foreach (var id in roots)
				{
					// Roots that have no vertex in the merge graph are skipped.
					if (merge.VertexDictionary.TryGetValue(id.Id, out var rootVertex))
						GetTinyWhitelistDictionary(baseModel, targetModel, rootVertex, whitelist, branch, mergeContext.MergeGraph,result);
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the number of changes visible under this vertex in the given branch and stores
		/// it in result; a vertex outside the whitelist counts 0 and its subtree is not visited.
		/// </summary>
		private ulong GetTinyWhitelistDictionary(IModelView baseModel, IModelView targetModel, MergeEntry vertex, IReadOnlyCollection<string> whitelist, Branch branch,MergeGraph graph, Dictionary<string,TinyKeyValueList<ulong>> result)
		{
			var owned = 0UL;
			var containsConnectorEnd = false;
			var myElement = vertex.Elements[branch];
			// This return also protects the writes below, because result only holds whitelisted
			// GUIDs.
			if(!whitelist.Contains(vertex.Guid))
				return 0;
			if (myElement is not null)
			{
				// Base children minus current children leaves the children removed in this branch;
				// a vertex with no base element has none.
				var baseOwned = new HashSet<Identifier>();
				if (vertex.Elements[Branch.Base] is not null)
					baseOwned = new HashSet<Identifier>(baseModel.GetOwned(vertex.Guid));
				var before = targetModel.GetOwned(vertex.Guid).ToList();
				baseOwned.ExceptWith(before);

				foreach (var id in before)
				{
					if (graph.VertexDictionary.TryGetValue(id.Id, out var child))
					{
						// Counts of owned children add up recursively; a connector-end child is
						// noted so the sum can be capped below.
						var i = GetTinyWhitelistDictionary(baseModel, targetModel, child, whitelist, branch,graph, result);
						if(child.Elements[branch] is IMyConnectorEnd)
							containsConnectorEnd = true;
						owned += i;
					}
				}

				// A removed child has no subtree in the target model, so a whitelisted one counts
				// exactly 1 for itself and its parent.
				foreach (var id in baseOwned)
				{
					if (whitelist.Contains(id.Id) && graph.VertexDictionary[id.Id] != null)
					{
						result[id.Id][branch] = 1;
						owned++;
					}
				}
			}

			// Example: a changed vertex with two changed leaf children and one whitelisted removed
			// child sums 2 + 1 + 1 = 4; if one child is a connector end the sum becomes 1.
			var self = (ulong)(vertex.DiffState[branch].IsOneOf(DiffState.A |DiffState.C)||vertex.IsBranchModified(branch)?1:0);
			var sum = owned + self;
			if(containsConnectorEnd)
				sum = Math.Min(sum, 1);
			result[vertex.Guid][branch] = sum;
			return sum;
		}

		/// <summary>
		/// Follows incoming edges backwards and collects each source not already whitelisted;
		/// result.Add returning false stops revisits, so cycles end.
		/// </summary>
		private void AddChildrenRecursively(string guid, MergeGraph merge, ISet<string> whitelist, HashSet<string> result)
		{
			foreach (var edge in merge.InEdges(guid))
			{
				var source = edge.Source;
				if (source != null && !whitelist.Contains(source.Guid) && result.Add(source.Guid))
					AddChildrenRecursively(source.Guid, merge, whitelist, result);
			}
		}

		public QueryResult GetImpactedElementsBySearchQuery(ImpactedElementsQuery query, bool determineVisibles = false)
		{
			// Null or empty Keys keep all changed elements; if the context has none, the null list
			// makes the query return an empty result.
			var changedEntries = this._context.GetChangedElements()?.Where(x => query.Keys == null || query.Keys.Count == 0 || query.Keys.Contains(x.Guid)).ToList();
			return this.GetImpactedElementsBySearchQuery(query, changedEntries, determineVisibles);
		}

		public QueryResult GetImpactedDiagramsBySearchQuery(ImpactedElementsQuery query, bool determineVisibles = false, ImpactedDiagramsMode diagramsMode = ImpactedDiagramsMode.Default)
		{
			// Diagrams are filtered to IChangeVm first, then narrowed by key the same way as
			// elements.
			var changedEntries = this._context.GetChangedDiagrams()?.OfType<IChangeVm>().Where(x => query.Keys == null || query.Keys.Count == 0 || query.Keys.Contains(x.Guid)).ToList();
			return this.GetImpactedElementsBySearchQuery(query, changedEntries, determineVisibles, diagramsMode);
		}

		private QueryResult GetImpactedElementsBySearchQuery(ImpactedElementsQuery query, List<IChangeVm> changes, bool determineVisibles = false, ImpactedDiagramsMode diagramsMode = ImpactedDiagramsMode.Default)
		{
			var session = this._sessionFileManager.GetActiveSessionContext();
			var mergeContext = this._context.GetActivePreMergeContext();

			var queryResult = new QueryResult();

			// An empty QueryResult is returned for a missing query or missing changes, so its sets
			// are whatever QueryResult starts with.
			if (query is null || changes is null)
				return queryResult;

			// Highlight-only applies to diagram queries alone; element queries ignore the diagram
			// mode.
			var showHighlightingOnly = query.Mode == QueryMode.Diagrams && diagramsMode == ImpactedDiagramsMode.HighlightOnly;
			// A copy is filtered so OriginalEntries keeps the full unfiltered list.
			var filteredChanges = new List<IChangeVm>(changes);

			if (query.DisplayFlags.HideGraphicalChanges)
				filteredChanges.RemoveAll(x => x.OnlyGraphicalChanges);

			// The Reviewed flag is written onto the shared view models from the active session,
			// and cleared when no session exists.
			var reviewed = session?.ReviewedElements ?? [];
			foreach (var change in filteredChanges)
				change.Reviewed = reviewed.Contains(change.Guid);

			queryResult.OriginalEntries = changes;
			// The helper returns the changed entries and fills the visible, matched, represented
			// and in-tree sets through out parameters.
			queryResult.ChangedEntries = ImpactedElementsQueryHelper.FilterChangedElementsByQuery(mergeContext,
				filteredChanges, query, showHighlightingOnly, reviewed, determineVisibles,
				out queryResult.VisibleEntries, out queryResult.MatchedEntries,
				out queryResult.RepresentedEntries, out queryResult.ElementsInTree);

			queryResult.ChangedEntries.Sort(new ChangeVmSort(query.Sort));

			// Example: Index 20 and ItemsPerPage 10 give entries 20 to 29; ItemsPerPage 0 means no
			// page limit.
			queryResult.PaginatedEntries = queryResult.ChangedEntries.Skip(query.Index)
				.Take(query.ItemsPerPage == 0 ? int.MaxValue : query.ItemsPerPage).ToList();
			// MatchesQuery is refreshed only on the entries of the current page.
			queryResult.PaginatedEntries.ForEach(x => x.MatchesQuery = queryResult.MatchedEntries.Contains(x.Guid));

			return queryResult;
		}

		public List<IChangeVm> GetSubElements(ImpactedElementsQuery query)
		{
			var mergeEntriesDictionary = this._context.GetMergeEntriesList();
			// An active pre-merge context is required here, since its graph is read without a null
			// check.
			var mergeGraph = this._context.GetActivePreMergeContext().MergeGraph;
			var diagramsWithElement = this._context.GetDiagramsWithElement();
			var visibleChanges = new List<IChangeVm>();
			var queryForDiagrams = GetImpactedDiagramsBySearchQuery(query, true);
			var queryForElements = GetImpactedElementsBySearchQuery(query, true);
			// queryResultCombined is the same object as queryForDiagrams, so the element matches
			// added here also reach the first adder.
			queryForDiagrams.UnionMatchesWith(queryForElements);
			var queryResultCombined = queryForDiagrams;
			// The three adders run in this order; each removes an earlier entry with the same GUID
			// before adding, so the last adder to touch a GUID decides its entry.
			AddMissingRepresentedElements(queryForDiagrams, mergeEntriesDictionary, mergeGraph, diagramsWithElement,
				visibleChanges);
			AddMissingMatchedElements(query, queryResultCombined, mergeEntriesDictionary, mergeGraph, diagramsWithElement,
				visibleChanges);
			AddVisibleElementsFromNonMatchedDiagrams(query, queryResultCombined, mergeEntriesDictionary, mergeGraph, diagramsWithElement,
				visibleChanges);
			return visibleChanges;
		}

		private static void AddMissingRepresentedElements(QueryResult queryResult, IDictionary<string, MergeEntry> mergeEntriesDictionary, MergeGraph mergeGraph,
			Dictionary<string, List<Identifier>> diagramsWithElement, List<IChangeVm> visibleChanges)
		{
			foreach (var representedEntry in queryResult.RepresentedEntries)
			{
				// Only represented entries not already in the changed list and with a non-null
				// merge entry are added.
				if (!queryResult.ChangedEntries.Any(change => change.Guid == representedEntry) &&
				    mergeEntriesDictionary.TryGetValue(representedEntry, out var mergeEntry))
				{
					if (mergeEntry == null)
						continue;
					var entryToAdd = new ChangedElementsVm(mergeEntry, mergeGraph, diagramsWithElement);
					visibleChanges.RemoveAll(x => x.Guid == entryToAdd.Guid);
					visibleChanges.Add(entryToAdd);
				}
			}
		}

		private static void AddMissingMatchedElements(ImpactedElementsQuery query, QueryResult queryResult, IDictionary<string, MergeEntry> mergeEntriesDictionary,
			MergeGraph mergeGraph, Dictionary<string, List<Identifier>> diagramsWithElement, List<IChangeVm> visibleChanges)
		{
			//added it to support verification features like batch setting review changes, which ist not supported because GetImpactedElementsBySearchQuery is not recursive
			// and theerfore this action worked on only displayed elements.
			if (query.Keys == null)
				return;
			foreach (var key in query.Keys)
			{
				// If the single query Key matched, every key in Keys is added, with MatchesQuery
				// showing whether that key itself matched.
				if (queryResult.MatchedEntries.Contains(key) || queryResult.MatchedEntries.Contains(query.Key))
				{
					if (!mergeEntriesDictionary.TryGetValue(key, out var mergeEntry) || mergeEntry == null)
						continue;
					var entryToAdd = new ChangedElementsVm(mergeEntry, mergeGraph, diagramsWithElement);
					entryToAdd.MatchesQuery = (queryResult.MatchedEntries.Contains(entryToAdd.Guid));
					visibleChanges.RemoveAll(x => x.Guid == entryToAdd.Guid);
					visibleChanges.Add(entryToAdd);
				}
			}
		}

		private static void AddVisibleElementsFromNonMatchedDiagrams(ImpactedElementsQuery query, QueryResult queryResult,
			IDictionary<string, MergeEntry> mergeEntriesDictionary, MergeGraph mergeGraph,
			Dictionary<string, List<Identifier>> diagramsWithElement, List<IChangeVm> visibleChanges)
		{
			//adds the diagrams elements which are not highlighted but visible in viewport
			foreach (var visibleEntry in queryResult.VisibleEntries)
			{
				if (mergeEntriesDictionary.TryGetValue(visibleEntry, out var mergeEntry))
				{
					if (mergeEntry == null)
						continue;
					// A visible entry is kept only if one of its graph edges, or failing that one
					// of its graph nodes, shows a matched model element, or the query Key matched.
					var hasGraphicalElement = mergeEntry.Elements.Values.OfType<IMyGraphEdge>().Any(x => (x.Element != null &&
						(queryResult.MatchedEntries.Contains(x.Element.Identifier.Id) || queryResult.MatchedEntries.Contains(query.Key))));
					if (!hasGraphicalElement)
					{
						hasGraphicalElement = mergeEntry.Elements.Values.OfType<IMyGraphNode>().Any(x => (x.Element != null &&
							(queryResult.MatchedEntries.Contains(x.Element.Identifier.Id) || queryResult.MatchedEntries.Contains(query.Key))));
						if (!hasGraphicalElement)
							continue;
					}

					var entryToAdd = new ChangedElementsVm(mergeEntry, mergeGraph, diagramsWithElement);
					// The new view model inherits MatchesQuery from an entry with the same GUID
					// added by an earlier adder, so replacing it keeps the highlight state.
					var notHighlighedEntry = visibleChanges.Find(x => x.Guid == entryToAdd.Guid);
					if (notHighlighedEntry is not null)
						entryToAdd.MatchesQuery = notHighlighedEntry.MatchesQuery;
					visibleChanges.RemoveAll(x => x.Guid == entryToAdd.Guid);
					visibleChanges.Add(entryToAdd);
				}
			}
		}
	}
}
