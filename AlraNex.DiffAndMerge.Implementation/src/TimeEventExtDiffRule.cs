/*
 * Configures diffing for IMyTimeEventExt with one registered property, TimeProviderProperty, given
 * to AddPropertyDiff as its name and a getter lambda.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

internal class TimeEventExtDiffRule : AbstractDiffRule<IMyTimeEventExt>
{
    public TimeEventExtDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff("TimeProviderProperty", obj => obj.TimeProviderProperty);
    }
}
