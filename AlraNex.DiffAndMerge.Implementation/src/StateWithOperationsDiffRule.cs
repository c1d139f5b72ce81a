/*
 * Diff rule for IMyStateExt that registers Classifier and the three operation properties for Do,
 * Entry and Exit.
 */
using Microsoft.Extensions.Logging;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;

internal class StateWithOperationsDiffRule : AbstractDiffRule<IMyStateExt>
{
    public StateWithOperationsDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyStateExt.Classifier), myModelObject => myModelObject.Classifier);
        // The three operation properties each pass false as a third argument, while Classifier
        // uses the two-argument call.
        AddPropertyDiff(nameof(IMyStateExt.DoOperations), myModelObject => myModelObject.DoOperations, false);
        AddPropertyDiff(nameof(IMyStateExt.EntryOperations), myModelObject => myModelObject.EntryOperations, false);
        AddPropertyDiff(nameof(IMyStateExt.ExitOperations), myModelObject => myModelObject.ExitOperations, false);
    }
}
