/*
 * Registers with the inherited AbstractDiffRule the two IMyReadExtentAction properties to compare,
 * Classifier and Result. Each is read from the model object through a lambda passed to
 * AddPropertyDiff.
 */
using Microsoft.Extensions.Logging;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;

internal class ReadExtentActionDiffRule : AbstractDiffRule<IMyReadExtentAction>
{
    public ReadExtentActionDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        // The name comes from nameof, so renaming the interface property keeps the key and the
        // getter in step.
        AddPropertyDiff(nameof(IMyReadExtentAction.Classifier), myModelObject => myModelObject.Classifier);
        AddPropertyDiff(nameof(IMyReadExtentAction.Result), myModelObject => myModelObject.Result);
    }
}
