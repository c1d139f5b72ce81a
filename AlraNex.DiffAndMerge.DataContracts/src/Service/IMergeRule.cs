/*
 * A rule that decides the merge state for a whole merge entry, or for one property entry within
 * its owner entry, and may add to information.
 */
using System.Collections.Generic;

using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.DiffAndMerge.DataContracts.Service
{
    public interface IMergeRule
    {
        MergeState Merge(IPreMergeContext context, MergeEntry entry, ICollection<InformationEntry> information);
        MergeState MergeProperty(IPreMergeContext context, AlraNex.DiffAndMerge.DataContracts.Model.IPropertyMergeEntry entry, AlraNex.DiffAndMerge.DataContracts.Model.MergeEntry ownerEntry, ICollection<InformationEntry> information);
    }
}
