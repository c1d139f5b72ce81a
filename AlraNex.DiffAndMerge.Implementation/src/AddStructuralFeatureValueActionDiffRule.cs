/*
 * Diff rule for IMyAddStructuralFeatureValueAction that adds property diffs for IsReplaceAll and
 * InsertAt, in that order, and ignores no properties.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using Microsoft.Extensions.Logging;

internal class AddStructuralFeatureValueActionDiffRule : AbstractDiffRule<IMyAddStructuralFeatureValueAction>
{
    public AddStructuralFeatureValueActionDiffRule(ILoggerFactory logger)
        : base(logger)
    {
        AddPropertyDiff("IsReplaceAll", x => x.IsReplaceAll);
        AddPropertyDiff("InsertAt", x => x.InsertAt);
    }
}
