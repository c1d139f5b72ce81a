/*
 * Diff rule for IMySlot that registers DefiningFeature and Values for comparison and excludes
 * OwningInstance from the diff.
 */
using Microsoft.Extensions.Logging;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;

internal class SlotDiffRule : AbstractDiffRule<IMySlot>
{
    public SlotDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMySlot.DefiningFeature), myModelObject => myModelObject.DefiningFeature);
        // Values is registered with false as a third argument.
        AddPropertyDiff(nameof(IMySlot.Values), myModelObject => myModelObject.Values, false);

        // OwningInstance is excluded with a reason string.
        IgnoreProperty(nameof(IMySlot.OwningInstance), "Hanled by structure");
    }
}
