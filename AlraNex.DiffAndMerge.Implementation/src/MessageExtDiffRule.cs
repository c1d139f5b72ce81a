/*
 * Has the base diff rule compare extended message data through one property,
 * PropertyAssignedToResult, and nothing else.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using Microsoft.Extensions.Logging;

internal class MessageExtDiffRule : AbstractDiffRule<IMyMessageExt>
{
    public MessageExtDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        AddPropertyDiff("PropertyAssignedToResult", x => x.PropertyAssignedToResult );
    }
}
