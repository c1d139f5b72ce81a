/*
 * Looks up diff rules by type and lists the rules currently active.
 */
using System;
using System.Collections.Generic;

namespace AlraNex.DiffAndMerge.DataContracts.Service
{
    public interface IDiffRuleService
    {
        IEnumerable<IDiffRule> GetRulesForType(Type type);
        IEnumerable<IDiffRule> ActiveRules { get; }
    }
}
