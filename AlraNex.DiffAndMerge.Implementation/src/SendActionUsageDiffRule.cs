/*
 * Configures the send action usage diff rule to exclude all three argument properties, receiver,
 * payload and sender, each with the derived-property reason. The constructor registers no compared
 * property.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class SendActionUsageDiffRule : AbstractDiffRule<IMySendActionUsage>
{
    public SendActionUsageDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        IgnoreProperty(nameof(IMySendActionUsage.ReceiverArgument), "We don't diff derived properties");
        IgnoreProperty(nameof(IMySendActionUsage.PayloadArgument), "We don't diff derived properties");
        IgnoreProperty(nameof(IMySendActionUsage.SenderArgument), "We don't diff derived properties");
    }
}
