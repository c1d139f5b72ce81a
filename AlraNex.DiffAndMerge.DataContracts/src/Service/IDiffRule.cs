/*
 * A rule for the interface named by ForInterface that compares a base object with a branch object,
 * returns a DiffEntryItem, may add to information, and lists compared and ignored properties.
 */
using System;
using System.Collections.Generic;

using MelteBex.DataModels.WeltaTro.MetaData;
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.DiffAndMerge.DataContracts.Service
{
    public interface IDiffRule
    {
        Type ForInterface { get; }
        DiffEntryItem Diff(DiffEntryItem newEntry, IModelObject baseObj, IModelObject branchObj, ICollection<InformationEntry> information);

        IEnumerable<IProperty> IgnoredProperties { get; }
        IEnumerable<IProperty> DiffProperties { get; }
    }
}
