/*
 * Diff rule for IMyActivityParameterNode: the constructor passes the logger factory to the base
 * and then adds one property diff, for Parameter.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using Microsoft.Extensions.Logging;

internal class ActivityParameterNodeDiffRule : AbstractDiffRule<IMyActivityParameterNode>
{
    public ActivityParameterNodeDiffRule(ILoggerFactory logger)
        : base(logger)
    {
        AddPropertyDiff("Parameter", x => x.Parameter);
    }
}
