/*
 * Diff rule for IMyRemoveVariableValueAction. It registers the same two property names as the
 * structural-feature variant, RemoveAt and IsRemoveDuplicates, but lists RemoveAt first.
 */
using Microsoft.Extensions.Logging;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;

internal class RemoveVariableValueActionDiffRule : AbstractDiffRule<IMyRemoveVariableValueAction>
{
    public RemoveVariableValueActionDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyRemoveVariableValueAction.RemoveAt), myModelObject => myModelObject.RemoveAt);
        AddPropertyDiff(nameof(IMyRemoveVariableValueAction.IsRemoveDuplicates), myModelObject => myModelObject.IsRemoveDuplicates);
    }
}
