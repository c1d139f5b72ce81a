/*
 * Sets up the diff rule for IMyReadStructuralFeatureAction. Only its Result property is registered
 * for comparison, read through a getter lambda.
 */
using Microsoft.Extensions.Logging;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;

internal class ReadStructuralFeatureActionDiffRule : AbstractDiffRule<IMyReadStructuralFeatureAction>
{
    public ReadStructuralFeatureActionDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyReadStructuralFeatureAction.Result), myModelObject => myModelObject.Result);
    }
}
