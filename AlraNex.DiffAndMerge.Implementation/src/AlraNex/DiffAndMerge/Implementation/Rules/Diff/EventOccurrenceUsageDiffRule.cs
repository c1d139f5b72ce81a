using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    internal sealed class EventOccurrenceUsageDiffRule : AbstractDiffRule<IMyEventOccurrenceUsage>
    {
        public EventOccurrenceUsageDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            // IsReference is skipped as derived, as in AttributeUsageDiffRule, together with the
            // EventOccurrence link.
            IgnoreProperty("IsReference", "We don't diff derived properties");
            IgnoreProperty("EventOccurrence", "We don't diff derived properties");
        }
    }
}
