/*
 * Has the base diff rule compare a message end by its Message property alone.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using Microsoft.Extensions.Logging;

internal class MessageEndDiffRule : AbstractDiffRule<IMyMessageEnd>
{
    public MessageEndDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        AddPropertyDiff("Message", x => x.Message );
    }
}
