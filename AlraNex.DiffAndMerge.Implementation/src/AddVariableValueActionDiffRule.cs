/*
 * Diff rule for IMyAddVariableValueAction that adds the same two property names as the structural
 * feature variant, InsertAt and IsReplaceAll, in reverse order.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using Microsoft.Extensions.Logging;

internal class AddVariableValueActionDiffRule : AbstractDiffRule<IMyAddVariableValueAction>
{
    public AddVariableValueActionDiffRule(ILoggerFactory logger)
        : base(logger)
    {
        AddPropertyDiff("InsertAt", x => x.InsertAt);
        AddPropertyDiff("IsReplaceAll", x => x.IsReplaceAll);
    }
}
