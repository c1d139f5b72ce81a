/*
 * Diff rule for IMyActivity that adds property diffs for the IsReadOnly and IsSingleExecution
 * flags once the base constructor has received the logger factory.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using Microsoft.Extensions.Logging;

internal class ActivityDiffRule : AbstractDiffRule<IMyActivity>
{
    public ActivityDiffRule(ILoggerFactory logger)
        : base(logger)
    {
        AddPropertyDiff("IsReadOnly", x => x.IsReadOnly);
        AddPropertyDiff("IsSingleExecution", x => x.IsSingleExecution);
    }
}
