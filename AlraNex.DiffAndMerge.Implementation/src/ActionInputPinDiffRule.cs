/*
 * Diff rule for IMyActionInputPin whose constructor adds one property diff, reading FromAction
 * through its selector lambda.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using Microsoft.Extensions.Logging;

internal class ActionInputPinDiffRule : AbstractDiffRule<IMyActionInputPin>
{
    public ActionInputPinDiffRule(ILoggerFactory logger)
        : base(logger)
    {
        AddPropertyDiff("FromAction", x => x.FromAction);
    }
}
