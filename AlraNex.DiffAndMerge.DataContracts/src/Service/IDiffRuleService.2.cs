using System;
using System.Collections.Generic;

namespace AlraNex.DiffAndMerge.DataContracts.Service
{
    /// <summary />
    public interface IDiffRuleService
    {
        /// <summary />
        IEnumerable<IDiffRule> GetRulesForType(Type type);
    }
}
