/*
 * Contract for view data built from merge results: caches of changed elements and diagrams, tree
 * view model generation, and element-to-diagram relations in both directions. The completion of
 * caching and of tree generation can each be queried separately. Caches can be built with progress
 * reporting or cleared, and cached merge entries can be reset.
 */
using System;
using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using MelteBex.DataModels.WeltaTro.MetaData;
using System.Collections.Generic;
using AlraNex.Backend.DataContracts.Models.ViewModels;

namespace AlraNex.Backend.DataContracts.Interfaces
{
    public interface IViewDataService
    {
        bool IsCachingComplete();
        bool IsTreeGenerationComplete();
        /// <summary>
        /// Its graph and dictionary parameters match those of IViewDataRule.AlsoInclude, and the
        /// rules are passed alongside them.
        /// </summary>
        MergeGraph GenerateGraphForElements<TViewmodel>(
            HashSet<MergeEntry> startElements,
            ICollection<IViewDataRule> rules, MergeGraph preMergeGraph,
            IDictionary<string, MergeEntry> mergeEntriesList)
            where TViewmodel : class;
        void ResetCachedMergeEntries();
        void GenerateTreeVms(HashSet<MergeEntry> elements, IProgress<DiffAndMergeProgress> progressAction);
        void GetChangedElements(IProgress<DiffAndMergeProgress> progressAction);
        void GetChangedDiagrams(IProgress<DiffAndMergeProgress> progressAction);
        /// <summary>
        /// Unlike the progress-reporting overload, this one takes given vertices and returns
        /// entries.
        /// </summary>
        IEnumerable<MergeEntry> GetChangedElements(IEnumerable<MergeEntry> vertices);
        Dictionary<string, List<Identifier>> GetDiagramsWithElement();
        Dictionary<MergeEntry, HashSet<Identifier>> GetElementsOnDiagram();
        void BuildCaches(IProgress<DiffAndMergeProgress> progress);
        void ClearCaches();
    }
}
