using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.DiffAndMerge.DataContracts.Service
{
    /// <summary />
    public interface IMergeRule
    {
        /// <summary />
        MergeState Merge(IPreMergeContext context, MergeEntry entry, ICollection<InformationEntry> information);

        /// <summary />
        MergeState MergeProperty(IPreMergeContext context, IPropertyMergeEntry entry, MergeEntry ownerEntry,
            ICollection<InformationEntry> information);
    }
}
