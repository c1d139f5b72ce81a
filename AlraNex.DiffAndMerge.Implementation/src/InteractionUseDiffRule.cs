/*
 * Tells the base diff rule which IMyInteractionUse properties to compare. Each is handed to
 * AddPropertyDiff with a name from nameof, so the name follows the interface member on rename, and
 * a lambda that reads it.
 */
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;

internal class InteractionUseDiffRule : AbstractDiffRule<IMyInteractionUse>
{
    public InteractionUseDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
        // The two collections pass preserveOrder: false, while the three single references after
        // them keep the default.
        AddPropertyDiff(nameof(IMyInteractionUse.Arguments), x => x.Arguments, preserveOrder: false);
        AddPropertyDiff(nameof(IMyInteractionUse.ActualGates), x => x.ActualGates, preserveOrder: false);
        AddPropertyDiff(nameof(IMyInteractionUse.ReturnValue), x => x.ReturnValue);
        AddPropertyDiff(nameof(IMyInteractionUse.ReturnValueRecipient), x => x.ReturnValueRecipient);
        AddPropertyDiff(nameof(IMyInteractionUse.RefersTo), x => x.RefersTo);
    }
}
