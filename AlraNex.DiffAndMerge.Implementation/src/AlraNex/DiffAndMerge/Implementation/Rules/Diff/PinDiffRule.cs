/*
 * Sets up a sealed diff rule for IMyPin that registers only its IsControl member with
 * AddPropertyDiff.
 */
using MelteBex.DataModels.MyUml.Uml2.Activity;
using Microsoft.Extensions.Logging;



namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

internal sealed class PinDiffRule : AbstractDiffRule<IMyPin>
{
    public PinDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        AddPropertyDiff("IsControl", p => p.IsControl);
    }

}
