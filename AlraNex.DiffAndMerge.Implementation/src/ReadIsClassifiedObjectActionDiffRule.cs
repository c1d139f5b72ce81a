/*
 * Builds the diff rule for IMyReadIsClassifiedObjectAction by registering four properties in its
 * constructor: Classifier, IsDirect, Object and Result. Each registration pairs the property name
 * with a getter lambda.
 */
using Microsoft.Extensions.Logging;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;

internal class ReadIsClassifiedObjectActionDiffRule : AbstractDiffRule<IMyReadIsClassifiedObjectAction>
{
    public ReadIsClassifiedObjectActionDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyReadIsClassifiedObjectAction.Classifier), myModelObject => myModelObject.Classifier);
        // The IsDirect flag uses the same two-argument AddPropertyDiff call as the other
        // properties.
        AddPropertyDiff(nameof(IMyReadIsClassifiedObjectAction.IsDirect), myModelObject => myModelObject.IsDirect);
        AddPropertyDiff(nameof(IMyReadIsClassifiedObjectAction.Object), myModelObject => myModelObject.Object);
        AddPropertyDiff(nameof(IMyReadIsClassifiedObjectAction.Result), myModelObject => myModelObject.Result);
    }
}
