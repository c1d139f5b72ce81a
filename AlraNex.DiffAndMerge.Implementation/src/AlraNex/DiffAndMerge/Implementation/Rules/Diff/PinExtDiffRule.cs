/*
 * Sets up a sealed diff rule for IMyPinExt that registers DefaultValue and Parameter with
 * AddPropertyDiff.
 */
using MelteBex.DataModels.MyUml.Uml2.Activity;
using Microsoft.Extensions.Logging;



namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

internal sealed class PinExtDiffRule : AbstractDiffRule<IMyPinExt>
{
    public PinExtDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        AddPropertyDiff("DefaultValue", p => p.DefaultValue);
        AddPropertyDiff("Parameter", p => p.Parameter);
    }

}
