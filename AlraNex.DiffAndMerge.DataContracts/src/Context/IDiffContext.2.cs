using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Service;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.DiffAndMerge.DataContracts.Context
{
    /// <summary />
    public interface IDiffContext : IAsyncContext
    {
        /// <summary />
        public List<KeyValuePair<Identifier, Branch>>? MergeDecisionOverrides { get; }

        /// <summary />
        ModelDataCollection? ModelDataCollection { get; }

        /// <summary />
        HashSet<DiffEntry> DiffEntries { get; }

        /// <summary />
        IDiffRuleService DiffRuleService { get; }


        /// <summary />
        ICollection<InformationEntry> Information { get; }

        /// <summary />
        void Clear();
    }
}
