/*
 * Holds the shared context and session access for view managers, leaves the graph, tree, change
 * and cache operations abstract for subclasses, and supplies helpers that grow a merge graph.
 * EnrichGraphWithRule adds rule-selected neighbours of given entries, while
 * EnrichGraphWithPackages adds each vertex's parent chain from the pre-merge graph's vertex
 * dictionary. Completion flags live in the session under fixed string keys rather than in fields,
 * so any code using the same session helper sees the same values.
 */
using Microsoft.Extensions.DependencyInjection;

using AlraNex.Backend.DataContracts.Interfaces;

using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;

using MelteBex.DataModels.WeltaTro.MetaData;

namespace AlraNex.Backend.Implementation.Manager
{
    public abstract class AbstractViewManager : IViewDataService
    {
        #region Constructors
        public AbstractViewManager(Context context, IServiceProvider serviceProvider)
        {
            _context = context;
            // GetRequiredService throws if no ISessionHelper is registered, so construction fails
            // early instead of on the first flag access.
            _sessionHelper = serviceProvider.GetRequiredService<ISessionHelper>();
        }
        #endregion Constructors
        #region State
        protected readonly Context _context;
        protected readonly ISessionHelper _sessionHelper;
        #endregion State


        #region Methods
        #region IViewDataService
        public abstract MergeGraph GenerateGraphForElements<TViewmodel>(HashSet<MergeEntry> startElements, ICollection<IViewDataRule> rules,
            MergeGraph preMergeGraph, IDictionary<string, MergeEntry> mergeEntriesList)
            where TViewmodel : class;

        public abstract void ResetCachedMergeEntries();

        public abstract void GenerateTreeVms(HashSet<MergeEntry> elements, IProgress<DiffAndMergeProgress> progressAction);

        public abstract void GetChangedElements(IProgress<DiffAndMergeProgress> progressAction);

        public abstract void GetChangedDiagrams(IProgress<DiffAndMergeProgress> progressAction);

        public abstract IEnumerable<MergeEntry> GetChangedElements(IEnumerable<MergeEntry> vertices);

        public abstract Dictionary<MergeEntry, HashSet<Identifier>> GetElementsOnDiagram();

        public abstract Dictionary<string, List<Identifier>> GetDiagramsWithElement();

        public abstract void BuildCaches(IProgress<DiffAndMergeProgress> progress);

        public abstract void ClearCaches();
        #endregion

        /// <summary>
        /// Returns the related entries the rule produced for the given entries, or an empty set
        /// with the graph untouched when there is no pre-merge graph.
        /// </summary>
        protected HashSet<MergeEntry> EnrichGraphWithRule(MergeGraph graph,
            IViewDataRule rule,
            HashSet<MergeEntry> entries,
            MergeGraph? preMergeGraph,
            IDictionary<string, MergeEntry> mergeEntriesList)
        {
            if (preMergeGraph == null) return [];

            var newlyBuiltEdges = entries.SelectMany(rootVertex =>
            {
                var include = new HashSet<MergeEntry>(rule.AlsoInclude(preMergeGraph, rootVertex, mergeEntriesList));
                var current = new HashSet<MergeEntry>(include);
                // Intersecting and then removing leaves only rule results outside the input set;
                // with entries {A, B} and rule output {B, C}, include becomes {C} and yields the
                // pair (A, C).
                current.IntersectWith(entries);
                include.ExceptWith(current);
                // Keeps an entry only if it is mapped or modified on the contribution or target
                // branch.
                return include.Where(a => a.DiffState[Branch.Contribution] != DiffState.Unmapped
                                          || a.DiffState[Branch.Target] != DiffState.Unmapped
                                          || a.IsBranchModified(Branch.Contribution)
                                          || a.IsBranchModified(Branch.Target))
                    .Select(a => (rootVertex, a));
            }).Distinct().ToList();
            // The ContainsVertex check runs per pair as the loop advances, so once C is added
            // through A, a later (B, C) pair adds no edge; the returned set still contains C.
            foreach (var edge in newlyBuiltEdges.Where(a => !graph.ContainsVertex(a.a)))
            {
                graph.AddVertex(edge.Item2);
                graph.AddEdge(new Edge(edge.Item1, edge.Item2));
            }

            return new HashSet<MergeEntry>(newlyBuiltEdges.Select(a => a.Item2));
        }

        protected void EnrichGraphWithPackages(MergeGraph graph, MergeGraph preMergeGraph)
        {
            // ToArray takes a snapshot because the recursion adds vertices to the graph while this
            // loop runs.
            foreach (var vertex in graph.Vertices.ToArray())
            {
                RecursePackageTree(vertex, graph, preMergeGraph.VertexDictionary);
            }
        }

        /// <summary>
        /// Looks up the parent of the base, contribution and target versions by identifier, adds
        /// the parent with a parent-to-child edge, then recurses only into parents that were newly
        /// added. The edge is added even when the parent was already a vertex; the walk stops at
        /// elements with no parent or a parent missing from entries.
        /// </summary>
        protected void RecursePackageTree(MergeEntry entry, MergeGraph graph, IDictionary<string, MergeEntry> entries)
        {
            var baseEl = (IModelObject?)entry.Elements[Branch.Base];
            var conEl = (IModelObject?)entry.Elements[Branch.Contribution];
            var targetEl = (IModelObject?)entry.Elements[Branch.Target];

            var newVertices = new HashSet<MergeEntry>();

            if (baseEl?.ParentObject != null)
            {
                var e = entries.FindByGuid(baseEl.ParentObject.Identifier.Id);
                if (e != null)
                {
                    // AddVertex returning true marks a first insertion, which prevents revisiting
                    // a parent shared by several children or branches.
                    if (graph.AddVertex(e))
                    {
                        newVertices.Add(e);
                    }

                    graph.AddEdge(new Edge(e, entry));
                }
            }

            if (conEl?.ParentObject != null)
            {
                var e = entries.FindByGuid(conEl.ParentObject.Identifier.Id);
                if (e != null)
                {
                    if (graph.AddVertex(e))
                    {
                        newVertices.Add(e);
                    }

                    graph.AddEdge(new Edge(e, entry));
                }
            }

            if (targetEl?.ParentObject != null)
            {
                var e = entries.FindByGuid(targetEl.ParentObject.Identifier.Id);
                if (e != null)
                {
                    if (graph.AddVertex(e))
                    {
                        newVertices.Add(e);
                    }

                    graph.AddEdge(new Edge(e, entry));
                }
            }

            foreach (var v in newVertices)
            {
                RecursePackageTree(v, graph, entries);
            }
        }

        public bool IsCachingComplete()
        {
            return _sessionHelper.GetSessionObject<bool>("ViewManagerCachingComplete");
        }

        protected void SetIsCachingComplete(bool value)
        {
            _sessionHelper.PutSessionObject("ViewManagerCachingComplete", value);
        }

        public bool IsTreeGenerationComplete()
        {
            return _sessionHelper.GetSessionObject<bool>("ViewManagerTreeGenerationComplete");
        }

        protected void SetIsTreeGenerationComplete(bool value)
        {
            _sessionHelper.PutSessionObject("ViewManagerTreeGenerationComplete", value);
        }

        /// <summary>
        /// Only setters exist here for the changed-elements and changed-diagrams flags; they share
        /// the session mechanism of the flags above.
        /// </summary>
        protected void SetIsChangedElementsComplete(bool value)
        {
            _sessionHelper.PutSessionObject("ViewManagerChangedElementsComplete", value);
        }

        protected void SetIsChangedDiagramsComplete(bool value)
        {
            _sessionHelper.PutSessionObject("ViewManagerChangedDiagramsComplete", value);
        }
        #endregion Methods
    }
}
