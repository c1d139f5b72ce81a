using System;
using System.Collections.Generic;
using System.Linq;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.Implementation.UserSessions;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
#if OTHER_VERSION // namespace AlraNex.DiffAndMerge.DataContracts.Utils is kept out of the build (055 csproj)
using AlraNex.DiffAndMerge.DataContracts.Utils;
#endif
using Microsoft.Extensions.Logging;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;

namespace AlraNex.Backend.Implementation.Manager
{
	/// <summary>
	/// Base class for ViewManagers that handles paging.
	/// </summary>
	public abstract class AbstractViewManager : IViewDataService
	{
		private readonly ILogger logger_;

		/// <summary>
		/// DiffAndMerge context
		/// </summary>
		protected readonly Context context;
		/// <summary>
		/// Session storage
		/// </summary>
		protected readonly SessionHelper sessionHelper;

		/// <summary>
		/// Generate a MergeGraph that represents the VMs to display
		/// </summary>
		/// <typeparam name="TViewmodel">The expected viewmodel type</typeparam>
		/// <param name="startElements">The elements used to start the graph generation</param>
		/// <param name="rules">The rules used to add elements to the graph</param>
		/// <param name="preMergeGraph">The graph representing the pre merge state (contains all elements)</param>
		/// <param name="mergeEntriesList">Dictionary of all merge entries GUIDs with their values.</param>
		/// <returns>A MergeGraph whose vertices represent the VMs</returns>
		public abstract MergeGraph GenerateGraphForElements<TViewmodel>(HashSet<MergeEntry> startElements, ICollection<IViewDataRule> rules, MergeGraph preMergeGraph, IDictionary<string, MergeEntry> mergeEntriesList) where TViewmodel : class;

		/// <summary>
		/// Reset any cached elements
		/// </summary>
		public abstract void ResetCachedMergeEntries();

		/// <summary>
		/// Generate a graph for a specified set of elements based on a set of rules
		/// </summary>
		/// <param name="elements"> The entries to represent as VMs</param>
		/// <param name="progressAction">Progress for long lasting operation</param>
		/// <returns>Status of the operation</returns>
		public abstract bool GenerateTreeVms(HashSet<MergeEntry> elements, IProgress<DiffAndMergeProgress> progressAction);

		/// <summary>
		/// Gets all diagrams that changed in any branch
		/// </summary>
		/// <param name="progressAction">Progress for long lasting operation</param>
		/// <returns>Returns true if it successfully finishes</returns>
		public abstract bool GetChangedDiagrams(IProgress<DiffAndMergeProgress> progressAction);

		/// <summary>
		/// Gets all elements that changed in any branch, and their owners up to the root
		/// </summary>
		/// <param name="progressAction">Progress for long lasting operation</param>
		/// <returns>Returns true if it successfully finishes</returns>
		public abstract bool GetChangedElements(IProgress<DiffAndMergeProgress> progressAction);
		public abstract IEnumerable<MergeEntry> GetChangedElements(Dictionary<string, Dictionary<string, DiffState>> changedOwnedElements, IPreMergeContext preMergeContext);

		/// <summary>
		/// Gets all elements that are displayed on a diagram and the GUIDs of the diagrams that display them
		/// </summary>
		/// <returns>Dictionary of elements and the GUIDs of the diagrams that display them</returns>
		public abstract Dictionary<MergeEntry, HashSet<string>> GetElementsOnDiagram();

		/// <summary>
		/// Gets the GUIDs of all merge entries that are present on a diagram
		/// </summary>
		/// <returns>List of GUIDs for merge entries.</returns>
		public abstract Dictionary<string, List<string>> GetDiagramsWithElement();

		/// <summary>
		/// Constructor for the IViewManager, sets the logger and context
		/// </summary>
		/// <param name="context">The DiffAndMerge context</param>
		public AbstractViewManager(Context context)
		{
			// The session helper is taken from the context here, so the completion flags below
			// belong to the context's session.
			this.context = context;
			this.sessionHelper = context.SessionHelper;
			this.logger_ = context.CreateLogger<AbstractViewManager>();
		}

		/// <summary>
		/// Adds further elements to the VM graph based on a specified rule
		/// </summary>
		/// <param name="graph">> The graph of all elements in the merge model</param>
		/// <param name="rule">The rule which should be applied to the elements</param>
		/// <param name="entries">Entries for which the rule should be applied</param>
		/// <param name="preMergeGraph">The graph representing the pre merge state (contains all elements)</param>
		/// <param name="mergeEntriesList">Dictionary of all merge entries GUIDs with their values.</param>
		/// <returns>The added entries</returns>
		protected HashSet<MergeEntry> EnrichGraphWithRule(MergeGraph graph, IViewDataRule rule, HashSet<MergeEntry> entries, MergeGraph preMergeGraph, IDictionary<string, MergeEntry> mergeEntriesList)
		{
			// Without a pre-merge graph no rule can be evaluated, so nothing is added and an empty
			// set is returned.
			if (preMergeGraph == null) return new HashSet<MergeEntry>();
			// Distinct drops duplicate (source, added) pairs when the rule returns the same
			// element more than once, for example through two paths.
			List<(MergeEntry, MergeEntry)> pairs = entries
				.SelectMany(a =>
				{
					// The rule sees the whole pre-merge graph, so it can reach elements that are
					// not yet in the view graph; entries already being processed are removed so
					// that they never become their own additions.
					HashSet<MergeEntry> included = new HashSet<MergeEntry>(rule.AlsoInclude(preMergeGraph, a, mergeEntriesList));
					included.ExceptWith(entries);
					// Only entries that differ from base in fork or join, or are marked modified
					// in either branch, are pulled in; unchanged related elements stay out of the
					// view.
					return included
						.Where(b => b.DiffState[Branch.A] != DiffState.Unmodified || b.DiffState[Branch.B] != DiffState.Unmodified || b.IsBranchModified(Branch.A) || b.IsBranchModified(Branch.B))
						.Select(b => (a, b));
				})
				.Distinct()
				.ToList();
			// When several sources lead to the same new entry, only the first pair adds the vertex
			// and its edge; later pairs are skipped because the vertex already exists by then.
			foreach ((MergeEntry, MergeEntry) pair in pairs.Where(a => !graph.ContainsVertex(a.Item2)))
			{
				graph.AddVertex(pair.Item2);
				graph.AddEdge(new Edge(pair.Item1, pair.Item2));
			}

			// The result holds every qualifying entry, including those already present in the
			// graph before this call, so callers can feed it back as the next start set.
			return new HashSet<MergeEntry>(pairs.Select(a => a.Item2));
		}

		/// <summary>
		/// Makes sure to include package elements up to the root package independently of their diff state.
		/// </summary>
		/// <param name="graph">The graph that represents the elements for the trees.</param>
		/// <param name="preMergeGraph">The pre merge graph which contains the original structure as in all branches.</param>
		protected void EnrichGraphWithPackages(MergeGraph graph, MergeGraph preMergeGraph)
		{
			// The vertices are copied first because RecursePackageTree adds owners to the graph
			// while this loop runs, and changing the live vertex collection during enumeration
			// would fail.
			MergeEntry[] graphMergeEntries = graph.Vertices.ToArray();
			foreach (MergeEntry entry in graphMergeEntries)
			{
				RecursePackageTree(entry, graph, preMergeGraph.VertexDictionary);
			}
		}

		/// <summary>
		/// Recursively adds ownedMembers, encapsulating
		/// packages and namespaces from pre-merge model for an entry, the package up to the root package.
		/// </summary>
		/// <param name="entry">entry to continue going up until root package.</param>
		/// <param name="graph">The graph that represents the elements for the trees.</param>
		/// <param name="entries">The dictionary with all entries</param>
		protected void RecursePackageTree(MergeEntry entry, MergeGraph graph, IDictionary<string, MergeEntry> entries)
		{
			// Any of the three branch elements may be null, for example when the element was added
			// or deleted in one branch, hence the null-conditional checks below.
			MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement baseElement = entry.Elements[Branch.Base] as MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement;
			MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement forkElement = entry.Elements[Branch.A] as MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement;
			MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement joinElement = entry.Elements[Branch.B] as MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement;

			// Collects only owners this call newly added, so each owner is recursed into once;
			// owners already in the graph are assumed to have been walked, which stops the
			// recursion at shared ancestors.
			HashSet<MergeEntry> newEntries = new();
			// go upstream in the package tree.
			if (baseElement?.Owner is not null)
			{
				MergeEntry ownerEntry = entries.FindByGuid(baseElement.Owner.Guid);
				// An owner with no merge entry ends the climb on this branch; the edge is skipped
				// rather than pointing at a missing vertex.
				if (ownerEntry != null)
				{
					// AddVertex reports whether the owner was new; the edge is added in both cases
					// so an entry already in the graph still gets linked to this child.
					if (graph.AddVertex(ownerEntry))
					{
						newEntries.Add(ownerEntry);
					}

					graph.AddEdge(new Edge(ownerEntry, entry));
				}
			}

			if (forkElement?.Owner is not null)
			{
				MergeEntry ownerEntry = entries.FindByGuid(forkElement.Owner.Guid);
				if (ownerEntry != null)
				{
					if (graph.AddVertex(ownerEntry))
					{
						newEntries.Add(ownerEntry);
					}

					graph.AddEdge(new Edge(ownerEntry, entry));
				}
			}

			if (joinElement?.Owner is not null)
			{
				MergeEntry ownerEntry = entries.FindByGuid(joinElement.Owner.Guid);
				if (ownerEntry != null)
				{
					if (graph.AddVertex(ownerEntry))
					{
						newEntries.Add(ownerEntry);
					}

					graph.AddEdge(new Edge(ownerEntry, entry));
				}
			}

			// Recursion depth equals the nesting depth of the package tree, one level per owner.
			foreach (MergeEntry newEntry in newEntries)
			{
				RecursePackageTree(newEntry, graph, entries);
			}
		}

		/// <summary>
		/// Gets bool value indicating if caching is complete
		/// </summary>
		/// <returns>true if caching is done. false otherwise.</returns>
		public bool IsCachingComplete()
		{
			// A flag that was never stored reads as the session helper's value for an absent key;
			// callers should set it explicitly before relying on it.
			return sessionHelper.GetSessionObject<bool>("ViewManagerCachingComplete");
		}

		/// <summary>
		/// Sets a bool value indicating if caching is complete
		/// </summary>
		/// <param name="value">true if complete. false if not.</param>
		protected void SetIsCachingComplete(bool value)
		{
			// Stored per session, so separate sessions track their own caching progress
			// independently.
			sessionHelper.PutSessionObject("ViewManagerCachingComplete", value);
		}

		/// <summary>
		/// Gets a bool value indicating if tree generation is complete
		/// </summary>
		/// <returns>true if tree generation is done. false otherwise.</returns>
		public bool IsTreeGenerationComplete()
		{
			return sessionHelper.GetSessionObject<bool>("ViewManagerTreeGenerationComplete");
		}

		/// <summary>
		/// Sets a bool value indicating if tree generation is complete
		/// </summary>
		/// <param name="value">true if complete. false if not</param>
		protected void SetIsTreeGenerationComplete(bool value)
		{
			sessionHelper.PutSessionObject("ViewManagerTreeGenerationComplete", value);
		}

		/// <summary>
		/// Gets a bool value indicating if retrieving elements changed compared to pre merge is complete
		/// </summary>
		/// <returns>true if retrieving is done. false otherwise</returns>
		public bool IsChangedElementsComplete()
		{
			return sessionHelper.GetSessionObject<bool>("ViewManagerChangedElementsComplete");
		}

		/// <summary>
		/// Sets a bool value indicating if retrieving elements changed compared to pre merge is complete
		/// </summary>
		/// <param name="value">true if complete. false if not</param>
		protected void SetIsChangedElementsComplete(bool value)
		{
			sessionHelper.PutSessionObject("ViewManagerChangedElementsComplete", value);
		}

		/// <summary>
		/// Gets a bool value indicating if retrieving diagrams changed compared to pre merge is complete
		/// </summary>
		/// <returns>true if retrieving is done. false otherwise</returns>
		public bool IsChangedDiagramsComplete()
		{
			return sessionHelper.GetSessionObject<bool>("ViewManagerChangedDiagramsComplete");
		}

		/// <summary>
		/// Sets a bool value indicating if retrieving diagrams changed compared to pre merge is complete
		/// </summary>
		/// <param name="value">true if complete. false if not</param>
		protected void SetIsChangedDiagramsComplete(bool value)
		{
			sessionHelper.PutSessionObject("ViewManagerChangedDiagramsComplete", value);
		}

		/// <summary>
		/// Build any needed caches
		/// </summary>
		/// <param name="progress">Progress reporting for building cache</param>
		/// <returns>Returns true if it successfully finishes</returns>
		public abstract bool BuildCaches(IProgress<DiffAndMergeProgress> progress);

		/// <summary>
		/// Clear any caches
		/// </summary>
		public abstract void ClearCaches();
	}
}
