using System;
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;

namespace AlraNex.DiffAndMerge.DataContracts.Service
{
    /// <summary />
    public interface IDiffRule
    {
        /// <summary />
        Type[] ForInterfaces { get; }

        /// <summary />
        DiffEntryItem Diff(DiffEntryItem newEntry, IModelObject baseObj, IModelObject? branchObj,
            ICollection<InformationEntry> information);
    }
}
