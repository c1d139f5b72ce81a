using System.Collections.Generic;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Backend.Implementation.Manager.ViewDataRule;

/// <summary>
/// Shows every start element as it is: adds no related entries and excludes none.
/// </summary>
public class EverythingViewRule : IViewDataRule
{
    public IEnumerable<MergeEntry> AlsoInclude(MergeGraph preMergeGraph, MergeEntry entry, IDictionary<string, MergeEntry> mergeEntriesList) => [];

    public bool Exclude(MergeEntry entry) => false;
}
