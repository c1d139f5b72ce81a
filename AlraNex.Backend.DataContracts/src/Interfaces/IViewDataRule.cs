using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Backend.DataContracts.Interfaces
{
    /// <summary>
    /// Represents a rule that will generate additional elements to be included in TreeVm generation.
    /// </summary>
    public interface IViewDataRule
    {
        /// <summary>
        /// Evaluated for a single entry at a time, with the whole pre-merge graph and the entry
        /// lookup available as context.
        /// </summary>
        IEnumerable<MergeEntry> AlsoInclude(MergeGraph preMergeGraph, MergeEntry entry, IDictionary<string, MergeEntry> mergeEntriesList);
    }
}
