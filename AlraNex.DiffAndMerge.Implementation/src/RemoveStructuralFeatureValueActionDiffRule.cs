/*
 * Diff rule for IMyRemoveStructuralFeatureValueAction. Its constructor registers the
 * IsRemoveDuplicates flag and the RemoveAt reference with AddPropertyDiff.
 */
using Microsoft.Extensions.Logging;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;

internal class RemoveStructuralFeatureValueActionDiffRule : AbstractDiffRule<IMyRemoveStructuralFeatureValueAction>
{
    public RemoveStructuralFeatureValueActionDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        // Each registration keys the property by its nameof string and reads it with a getter
        // lambda.
        AddPropertyDiff(nameof(IMyRemoveStructuralFeatureValueAction.IsRemoveDuplicates), myModelObject => myModelObject.IsRemoveDuplicates);
        AddPropertyDiff(nameof(IMyRemoveStructuralFeatureValueAction.RemoveAt), myModelObject => myModelObject.RemoveAt);
    }
}
