/*
 * Exposes one merge rule, with no lookup by type as for diff rules.
 */
namespace AlraNex.DiffAndMerge.DataContracts.Service
{
    public interface IMergeRuleService
    {
        IMergeRule MergeRule { get; }
    }
}
