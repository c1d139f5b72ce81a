using System;
using System.Collections.Generic;
using MelteBex.DataModels.WeltaTro.MetaData;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;

namespace AlraNex.DiffAndMerge.Implementation.Internal.Merge
{
    /// <summary>
    /// Base class for merge resolvers, which implements most of the merge behavior.
    /// This can be overridden for merge behavior fine tuning
    /// </summary>
    public class MergeResolverBase
    {
        /// <summary>
        /// Dictionary of the merge graph identified by the string form guid
        /// </summary>
        protected IDictionary<string, MergeEntry> _vertexDictionary;
        /// <summary>
        /// Cache of the meta model
        /// </summary>
        protected ModelDataCollection _modelDataCollection;
        /// <summary>
        /// Reference to the merge graph
        /// </summary>
        protected MergeGraph _mergeGraph;

        /// <summary>
        /// This method selects non conflicting elements to be merged from a branch.
        /// </summary>
        /// <param name="preMergeContext">The context containing information about the merge as well as data about merged meta models.</param>
        /// <param name="elements">The elements that should be merged from the other branch.</param>
        /// <param name="branch">The branch from which to merge</param>
        /// <param name="recursive">When set to true also elements depending on the selected ones are merged.</param>
        /// <param name="whitelist">The list of elements that are allowed to be merged. These will be merged recursively 
        /// if recursive is set to true.</param>
        /// <param name="userMode"> If true, only "safe" merges are resolved automatically.</param>
        /// <returns>MergeEntries that are resolved by this operation.</returns>
        public virtual IEnumerable<MergeEntry> UseFromBranch(IPreMergeContext preMergeContext, ICollection<Identifier> elements, Branch branch, bool recursive, IReadOnlyCollection<Identifier> whitelist = null, bool userMode = true)
        {
            // Each call overwrites these fields with the given context's state. The helpers below
            // read them, so they must be set before the related-element search.
            _vertexDictionary = preMergeContext.MergeGraph.VertexDictionary;
            _modelDataCollection = preMergeContext.ModelDataCollection;
            _mergeGraph = preMergeContext.MergeGraph;

            HashSet<Identifier> resultingElements;

            if (recursive)
            {
                // Dependents are all vertices reachable along out-edges, followed transitively.
                // Selected identifiers that are missing from the graph add nothing.
                var additionalElements = AccessRelatedElements(elements);
                resultingElements = new HashSet<Identifier>(elements);
                resultingElements.UnionWith(additionalElements);
            }
            else
            {
                resultingElements = new HashSet<Identifier>(elements);
            }

            if (whitelist != null)
            {
                // The whitelist is applied after expansion, so it also filters the originally
                // selected elements. An empty whitelist leaves nothing to merge; null applies no
                // filter.
                resultingElements.IntersectWith(whitelist);
            }

            var mergedEntries = new HashSet<MergeEntry>();

            foreach (var element in resultingElements)
            {
                var guid = (string)element;
                MergeEntry mergeEntry;
                // Identifiers without a vertex in the graph are skipped and not returned.
                if (!_vertexDictionary.TryGetValue(guid, out mergeEntry)) continue;
                if (userMode)
                {
                    mergeEntry.UserOverride = branch.CorrespondingUsage();
                }
                else
                {
                    // Outside user mode the choice is stored as merge info, and any earlier user
                    // override is cleared.
                    mergeEntry.UserOverride = MergeState.Unknown;
                    mergeEntry.MergeInfo = branch.CorrespondingUsage();
                }
                // This must follow the assignment above, because property entries are reset from
                // UserOverride. Outside user mode they receive MergeState.Unknown.
                UpdatePropertyMergeEntries(mergeEntry);

                mergedEntries.Add(mergeEntry);
            }
            return mergedEntries;
        }

        /// <summary>
        /// Finds the dependencies for a collection of elements
        /// </summary>
        /// <param name="elements">Elements for which to perform the search</param>
        /// <returns>The collection of dependency</returns>
        private HashSet<Identifier> AccessRelatedElements(IEnumerable<Identifier> elements)
        {
            var result = new HashSet<Identifier>();
            foreach (var identifier in elements)
            {
                if (!_vertexDictionary.ContainsKey((string)identifier)) continue;
                var mergeEntry = _vertexDictionary[(string)identifier];
                // Each starting element gets a fresh set, so dependents shared by several starting
                // elements are walked again. A starting element appears only if an edge leads back
                // to it.
                var dependents = new HashSet<Identifier>();
                AccessEdge(mergeEntry, dependents);
                result.UnionWith(dependents);
            }
            return result;
        }

        private void AccessEdge(MergeEntry entry, HashSet<Identifier> visited)
        {
            foreach (
                var edge in
                    _mergeGraph.OutEdges(entry))
            {
                // Add returns false for a target already visited, which stops the recursion on
                // cycles.
                if (!visited.Add((Identifier)edge.Target.Guid)) continue;
                AccessEdge(edge.Target, visited);
            }
        }

        /// <summary>
        /// Updates the sub element merge states from the primary merge state.
        /// </summary>
        /// <param name="newElement">The element whose sub element merge state need to be updated.</param>
        protected void UpdatePropertyMergeEntries(MergeEntry newElement)
        {
            foreach (var subItem in newElement.PropertyMergeEntries.Values)
            {
                subItem.Reset(newElement.UserOverride);
            }
        }
    }
}
