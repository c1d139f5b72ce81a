using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Service;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;

namespace AlraNex.DiffAndMerge.DataContracts.Context
{
    /// <summary />
    public interface IPreMergeContext : IDiffContext
    {
        /// <summary />
        IMergeRuleService MergeRuleService { get; }


        /// <summary />
        MergeGraph MergeGraph { get; set; }
    }
}
