/*
 * Registers which properties of a message the base diff rule compares between base and branch; the
 * constructor is all of its logic, and only Arguments is registered with false as a third
 * argument.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using Microsoft.Extensions.Logging;

internal class MessageDiffRule : AbstractDiffRule<IMyMessage>
{
    public MessageDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        AddPropertyDiff("Interaction", x => x.Interaction );

        AddPropertyDiff("SendEvent", x => x.SendEvent );

        AddPropertyDiff("ReceiveEvent", x => x.ReceiveEvent );

        AddPropertyDiff("MessageSort", x => x.MessageSort );

        AddPropertyDiff("Arguments", x => x.Arguments, false );

        AddPropertyDiff("Connector", x => x.Connector );

        AddPropertyDiff("Signature", x => x.Signature );
    }
}
