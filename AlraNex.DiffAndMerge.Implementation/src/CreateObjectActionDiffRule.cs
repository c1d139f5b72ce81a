/*
 * Compares the classifier and the result of a create-object action, both registered in the
 * two-argument form with no ignored properties.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using Microsoft.Extensions.Logging;

class CreateObjectActionDiffRule : AbstractDiffRule <IMyCreateObjectAction>
{
    public CreateObjectActionDiffRule(ILoggerFactory loggerFactory)
        :base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyCreateObjectAction.Classifier), obj => obj.Classifier);
        AddPropertyDiff(nameof(IMyCreateObjectAction.Result), obj => obj.Result);
    }
}
