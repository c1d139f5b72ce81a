/*
 * Declares a rule that acts on one merge entry within a pre-merge context.
 */
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Backend.DataContracts.Interfaces;

public interface IMergeUserDecisionRule
{
	void ApplyRule(IPreMergeContext context, MergeEntry entry);
}
