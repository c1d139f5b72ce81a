/*
 * Diff rule for IMySignalEvent whose constructor registers only the Signal property for
 * comparison.
 */
using Microsoft.Extensions.Logging;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

internal class SignalEventDiffRule : AbstractDiffRule<IMySignalEvent>
{
    public SignalEventDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMySignalEvent.Signal), myModelObject => myModelObject.Signal);
    }
}
